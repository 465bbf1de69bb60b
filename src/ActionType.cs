/*
 * Lists the kinds of action, serialized by System.Text.Json as their member names rather than
 * numbers.
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ActionType
{
    Toggle,
    Sort,
    Bookmark,
    Hyperlink,
    Drillthrough,
    ApplyParameters
}
