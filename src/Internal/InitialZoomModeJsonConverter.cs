/*
 * Writes InitialZoomMode in one direction only. A set Percentage takes precedence and becomes an
 * object; otherwise a set Mode becomes its enum name as a string; with neither set, null is
 * written. Reading throws.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer.Internal;

internal class InitialZoomModeJsonConverter : JsonConverter<InitialZoomMode>
{
    public override InitialZoomMode Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => throw new NotSupportedException("The converter is implemented only for serialization");

    public override void Write(Utf8JsonWriter writer, InitialZoomMode value, JsonSerializerOptions options)
    {
        if (value.Percentage != null)
        {
            writer.WriteStartObject();
            // The percentage goes out as a string, so a value of 150 yields {"percentage":"150"}.
            writer.WriteString("percentage", value.Percentage.Value.ToString());
            writer.WriteEndObject();
        }
        else if (value.Mode != null)
        {
            writer.WriteStringValue(value.Mode.Value.ToString());
        }
        else
        {
            writer.WriteNullValue();
        }
    }
}
