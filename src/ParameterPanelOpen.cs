/*
 * Auto or Always, read from and written to JSON as name strings.
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ParameterPanelOpen
{
    Auto,
    Always
}
