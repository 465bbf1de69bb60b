/*
 * Page viewing modes, written to JSON by name, for example "Continuous".
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ViewMode
{
    Single,
    Continuous,
    Page
}
