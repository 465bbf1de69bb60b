/*
 * Lowercase render formats, written to JSON exactly as "auto", "html" or "svg".
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum RenderFormat
{
    auto,
    html,
    svg
}
