/*
 * Internal toolbar variants, still serialized by name through the attached converter.
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
internal enum TypeToolbarItems
{
    Desktop,
    Mobile,
    Fullscreen
}
