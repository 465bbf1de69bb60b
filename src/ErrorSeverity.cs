/*
 * Severity levels that the string converter writes as lowercase names such as "warn".
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ErrorSeverity
{
    error,
    warn,
    info,
    debug
}
