/*
 * Turns a JSON object into an ActionInfo by walking its properties with the reader. "type" and
 * "parameters" go to the serializer with the caller's options, and "target" goes to a hand-written
 * reader that accepts either a string or an object. The converter only reads.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer.Internal;

internal class ActionInfoJsonConverter : JsonConverter<ActionInfo>
{
    public override ActionInfo? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        ActionType? type = null;
        List<ActionParameter>? parameters = null;
        ActionTarget? target = null;

        // Any token other than StartObject gives null, and no ActionInfo is built.
        if (reader.TokenType == JsonTokenType.StartObject)
        {
            while (reader.Read())
            {
                if (reader.TokenType == JsonTokenType.EndObject)
                    break;

                if (reader.TokenType == JsonTokenType.PropertyName)
                {
                    var propertyName = reader.GetString();
                    // Moves from the property name onto its value, so each branch below starts on
                    // the value and must consume all of it; otherwise the loop would read nested
                    // tokens as properties of this object.
                    reader.Read();

                    // Unknown properties are skipped whole, nested objects and arrays included.
                    switch (propertyName)
                    {
                        case "type":
                            type = JsonSerializer.Deserialize<ActionType>(ref reader, options);
                            break;
                        case "parameters":
                            parameters = JsonSerializer.Deserialize<List<ActionParameter>>(ref reader, options);
                            break;
                        case "target":
                            target = ReadActionTarget(ref reader);
                            break;
                        default:
                            reader.Skip();
                            break;
                    }
                }
            }

            // Checked after the loop so "type" may appear anywhere in the object; parameters and
            // target stay null when left out.
            if (type == null)
                throw new JsonException("Missing required property 'type' in ActionInfo");

            return new ActionInfo
            {
                Type = type.Value,
                Parameters = parameters,
                Target = target
            };
        }

        return null;
    }

    /// <summary>
    /// A bare string becomes a target with only Target set, and an object is read field by field.
    /// Any other token, JSON null included, yields null.
    /// </summary>
    private ActionTarget? ReadActionTarget(ref Utf8JsonReader reader) =>
        reader.TokenType switch
        {
            JsonTokenType.StartObject => ReadTargetObject(ref reader),
            JsonTokenType.String => new ActionTarget { Target = reader.GetString() },
            _ => null
        };

    private ActionTarget ReadTargetObject(ref Utf8JsonReader reader)
    {
        int? pageNumber = null;
        string? selector = null;
        
        while (reader.Read())
        {
            if (reader.TokenType == JsonTokenType.EndObject)
                break;

            if (reader.TokenType == JsonTokenType.PropertyName)
            {
                var propertyName = reader.GetString();
                reader.Read();

                switch (propertyName)
                {
                    // Page numbers are accepted as JSON numbers or as numeric strings: 3 and "3"
                    // both give 3. The value "three" fails the TryParse guard, falls to default
                    // and is skipped, leaving PageNumber null.
                    case "pageNumber" when reader.TokenType == JsonTokenType.Number:
                        pageNumber = reader.GetInt32();
                        break;
                    case "pageNumber" when reader.TokenType == JsonTokenType.String && int.TryParse(reader.GetString(), out var pageNum):
                        pageNumber = pageNum;
                        break;
                    case "selector":
                        selector = reader.GetString();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
        }

        // Fields left out stay null, so an empty object gives a target with neither set.
        return new ActionTarget { PageNumber = pageNumber, Selector = selector };
    }

    /// <summary>
    /// Only deserialization is supported.
    /// </summary>
    public override void Write(Utf8JsonWriter writer, ActionInfo value, JsonSerializerOptions options)
        => throw new NotSupportedException();
}
