/*
 * Lists the ways to apply a parameter, written to JSON as name strings rather than numbers.
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ApplyParameterType
{
    Set,
    Reset,
    Toggle
}
