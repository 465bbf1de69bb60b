/*
 * Three report kinds, converted by name, so reordering members does not change the JSON.
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ReportType
{
    Section,
    Page,
    Rdl
}
