/*
 * Two zoom modes, serialized as the strings "FitToWidth" or "FitToPage".
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ZoomMode
{
    FitToWidth,
    FitToPage
}
