/*
 * Export formats, each serialized by its member name, so renaming a member changes the JSON.
 */
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ExportTypes
{
    Pdf,
    Xlsx,
    Xls,
    Doc,
    Docx,
    Rtf,
    Json,
    Xml,
    Csv,
    Txt,
    Tiff,
    Mht,
    XlsxData,
    CsvData,
    TextPrint
}
