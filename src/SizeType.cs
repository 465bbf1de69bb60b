/*
 * Four sizing options, kept as name strings when serialized to JSON.
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum SizeType
{
    Default,
    FitToWidth,
    FitToPage,
    Stretch
}
