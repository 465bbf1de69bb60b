/*
 * Two panel placements, written to JSON as the lowercase strings "sidebar" or "toolbar".
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PanelsLocation
{
    sidebar,
    toolbar
}
