/*
 * Reads and writes ColorTheme in two JSON shapes: a bare string holding only the theme name, or an
 * object with name, type, backgrounds, font family and five color entries. Each color entry is
 * itself either a string, read as SingleColorItem, or an object, handed to the serializer as
 * ShadesColorItem. Write picks the string shape whenever IsOnlyName holds, so a name-only theme is
 * written as the same bare string that Read accepts.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer.Internal;

internal class ColorThemeJsonConverter : JsonConverter<ColorTheme>
{
    public override ColorTheme? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // A string token becomes a theme through the implicit string conversion. So "darkOled"
        // gives a ColorTheme whose Name is "darkOled", with every other property at its default.
        if (reader.TokenType == JsonTokenType.String)
            return reader.GetString();
        var colorTheme = new ColorTheme();

        // Tokens that are neither a string nor an object, such as a number, return null.
        if (reader.TokenType == JsonTokenType.StartObject)
        {
            while (reader.Read())
            {
                if (reader.TokenType == JsonTokenType.EndObject)
                    break;

                if (reader.TokenType == JsonTokenType.PropertyName)
                {
                    var propertyName = reader.GetString();
                    reader.Read();

                    // Unknown properties are skipped whole, and properties left out keep their
                    // defaults, so Type stays at the enum's default value.
                    switch (propertyName)
                    {
                        case "name":
                            colorTheme.Name = reader.GetString();
                            break;
                        case "type":
                            colorTheme.Type = JsonSerializer.Deserialize<ColorThemeType>(ref reader, options);
                            break;
                        case "backgroundMain":
                            colorTheme.BackgroundMain = reader.GetString();
                            break;
                        case "backgroundPanels":
                            colorTheme.BackgroundPanels = reader.GetString();
                            break;
                        case "primary":
                            colorTheme.Primary = ReadColorItem(ref reader, options);
                            break;
                        case "secondary":
                            colorTheme.Secondary = ReadColorItem(ref reader, options);
                            break;
                        case "neutral":
                            colorTheme.Neutral = ReadColorItem(ref reader, options);
                            break;
                        case "error":
                            colorTheme.Error = ReadColorItem(ref reader, options);
                            break;
                        case "warning":
                            colorTheme.Warning = ReadColorItem(ref reader, options);
                            break;
                        case "fontFamily":
                            colorTheme.FontFamily = reader.GetString();
                            break;
                        default:
                            reader.Skip();
                            break;
                    }
                }
            }

            return colorTheme;
        }

        return null;
    }

    private ColorThemeItem? ReadColorItem(ref Utf8JsonReader reader, JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.String)
            return new SingleColorItem { Color = reader.GetString() };

        // Shade objects are bound by the serializer with the caller's options, so their property
        // names must match the naming those options expect.
        if (reader.TokenType == JsonTokenType.StartObject)
            return JsonSerializer.Deserialize<ShadesColorItem>(ref reader, options);

        // Any other token, JSON null included, leaves that color unset.
        return null;
    }

    public override void Write(Utf8JsonWriter writer, ColorTheme value, JsonSerializerOptions options)
    {
        if (IsOnlyName(value))
        {
            writer.WriteStringValue(value.Name);
            return;
        }

        // In the object shape every string property is written, with null ones written as JSON
        // null. Color entries that are null are left out entirely.
        writer.WriteStartObject();

        writer.WriteString("name", value.Name);
        // The enum is written by member name, so ColorThemeType.dark becomes "dark".
        writer.WriteString("type", value.Type.ToString());
        writer.WriteString("backgroundMain", value.BackgroundMain);
        writer.WriteString("backgroundPanels", value.BackgroundPanels);

        WriteColorItem(writer, "primary", value.Primary, options);
        WriteColorItem(writer, "secondary", value.Secondary, options);
        WriteColorItem(writer, "neutral", value.Neutral, options);
        WriteColorItem(writer, "error", value.Error, options);
        WriteColorItem(writer, "warning", value.Warning, options);

        writer.WriteString("fontFamily", value.FontFamily);

        writer.WriteEndObject();
    }

    private void WriteColorItem(Utf8JsonWriter writer, string propertyName, ColorThemeItem? item,
        JsonSerializerOptions options)
    {
        // Only these two subclasses produce output; a null item or any other subclass adds no
        // property at all.
        if (item is SingleColorItem singleColor)
        {
            writer.WriteString(propertyName, singleColor.Color);
        }
        else if (item is ShadesColorItem shadesColor)
        {
            writer.WritePropertyName(propertyName);
            JsonSerializer.Serialize(writer, shadesColor, options);
        }
    }

    /// <summary>
    /// Type is not among the checks, so a theme with only Name and Type set is written as the bare
    /// name. Read then gives it back with the default Type.
    /// </summary>
    private bool IsOnlyName(ColorTheme value) =>
        value.Primary == null &&
        value.BackgroundMain == null &&
        value.BackgroundPanels == null &&
        value.Secondary == null &&
        value.Neutral == null &&
        value.Error == null &&
        value.Warning == null &&
        value.FontFamily == null;
}
