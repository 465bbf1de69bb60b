/*
 * Parameter panel positions, converted to and from JSON by member name.
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ParameterPanelLocation
{
    Top,
    Default
}
