/*
 * Paginated or Galley, serialized as the member name rather than 0 or 1.
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum RenderMode
{
    Paginated,
    Galley
}
