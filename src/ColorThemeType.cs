/*
 * The converter writes the lowercase member names unchanged, for example "dark".
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ColorThemeType
{
    light,
    dark
}
