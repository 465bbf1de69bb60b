/*
 * Drives the viewer's export, search, table-of-contents and theme methods and checks both
 * directions. It checks the arguments each method passes to the script module. It also checks how
 * JSON that the script sends back through the viewer reference is read into callbacks or return
 * values. Each test renders a fresh viewer with Script.RenderViewer, whose loose module mode lets
 * unconfigured calls return defaults, so results are set up only where a test reads them.
 */
using Bunit;
using Xunit;

namespace GrapeCity.ActiveReports.Blazor.Viewer.Tests;

public class ExportSearchThemeTests : BunitContext
{
    [Fact]
    public async Task Export_hands_the_uri_to_the_callback_and_asks_the_cancel_check()
    {
        var (viewer, module) = this.RenderViewer();
        string? uri = null;
        var asked = 0;
        var settings = new Dictionary<string, string> { ["Title"] = "Q4" };

        // The cancel check counts its calls: ++asked > 1 is false on the first ask (asked becomes
        // 1) and true on the second (asked becomes 2), which the two IsCancelRequested sends below
        // expect.
        await viewer.InvokeAsync(() => viewer.Instance.Export(ExportTypes.Pdf, u => uri = u, true, settings, () => ++asked > 1));

        var call = module.VerifyInvoke("exportReport");
        // The export type reaches the script serialized as its name, not a number, and the
        // settings dictionary arrives as the same instance.
        Assert.Equal("\"Pdf\"", Script.Json(call.Arguments[0]));
        Assert.Equal(true, call.Arguments[1]);
        Assert.Same(settings, call.Arguments[2]);
        var viewerRef = module.ViewerRef();
        Assert.Equal("false", await Script.Send(viewerRef, "IsCancelRequested"));
        Assert.Equal("true", await Script.Send(viewerRef, "IsCancelRequested"));
        // The script hands the URI back as a JSON string, and the callback receives it unquoted.
        await Script.Send(viewerRef, "ExportCallback", "\"blob:http://localhost/export\"");
        Assert.Equal("blob:http://localhost/export", uri);

        // With no cancel check the script is told to go on.
        await viewer.InvokeAsync(() => viewer.Instance.Export(ExportTypes.Csv));
        // Had the first cancel check still been in place, this third ask would give true, so the
        // newer export has replaced it.
        Assert.Equal("false", await Script.Send(viewerRef, "IsCancelRequested"));
    }

    [Fact]
    public async Task Search_hands_the_results_to_the_callback()
    {
        var (viewer, module) = this.RenderViewer();
        List<SearchResult>? results = null;

        await viewer.InvokeAsync(() => viewer.Instance.Search("orders", new SearchOptions { MatchCase = true }, r => results = r));

        var call = module.VerifyInvoke("search");
        Assert.Equal("orders", call.Arguments[0]);
        // SearchOptions go out in camelCase with every flag present: the unset WholePhrase
        // serializes as false.
        Assert.Equal("""{"matchCase":true,"wholePhrase":false}""", Script.Json(call.Arguments[1]));
        // Each result's nested range and itemArea objects are read into typed Range and ItemArea
        // properties.
        await Script.Send(module.ViewerRef(), "SearchCallback", """
            [{"displayText":"Open orders, region North","itemIndex":0,"pageIndex":1,
              "range":{"start":5,"length":6},"itemArea":{"left":24,"top":24,"width":592,"height":24}}]
            """);
        var result = Assert.Single(results!);
        Assert.Equal((1, 5, 6, 24), (result.PageIndex, result.Range.Start, result.Range.Length, result.ItemArea.Top));
    }

    [Fact]
    public async Task GetToc_returns_the_bookmark_tree()
    {
        var (viewer, module) = this.RenderViewer();
        // The tree nests through kids; the root carries an empty bookmark and page 0, and only the
        // innermost node is a leaf.
        module.Setup<BookmarkInfo>("getToc").SetResult(Script.Read<BookmarkInfo>("""
            {"name":"Sample","bookmark":"","page":0,"isLeaf":false,"kids":[
              {"name":"Orders","bookmark":"Orders","page":2,"isLeaf":false,"kids":[
                {"name":"Closed orders","bookmark":"Closed orders","page":3,"isLeaf":true,"kids":[]}]}]}
            """));

        var toc = await viewer.InvokeAsync(() => viewer.Instance.GetToc().AsTask());

        var closed = toc!.Kids.Single().Kids.Single();
        Assert.Equal(("Closed orders", 3, true), (closed.Name, closed.Page, closed.IsLeaf));
    }

    [Fact]
    public async Task Themes_come_back_as_a_name_or_an_object_and_go_out_the_same_way()
    {
        var (viewer, module) = this.RenderViewer();
        var getTheme = module.Setup<ColorTheme>("getTheme");
        Task<ColorTheme> GetTheme() => viewer.InvokeAsync(() => viewer.Instance.GetTheme().AsTask());

        // A theme sent as a bare JSON string reads into a ColorTheme with only Name set, leaving
        // Primary null.
        getTheme.SetResult(Script.Read<ColorTheme>("\"highContrast\""));
        var named = await GetTheme();
        Assert.Equal(("highContrast", null), (named.Name, named.Primary));

        getTheme.SetResult(Script.Read<ColorTheme>("""
            {"name":"custom","type":"dark","backgroundMain":"#101010","primary":{"base":"#206079","dark":"#153f51"},"secondary":"#faad1e"}
            """));
        var custom = await GetTheme();
        Assert.Equal((ColorThemeType.dark, "#101010"), (custom.Type, custom.BackgroundMain));
        // Primary sent as an object of shades reads as ShadesColorItem, while Secondary sent as a
        // plain string reads as SingleColorItem.
        Assert.Equal("#153f51", Assert.IsType<ShadesColorItem>(custom.Primary).Dark);
        Assert.Equal("#faad1e", Assert.IsType<SingleColorItem>(custom.Secondary).Color);
        // Unknown properties such as logo are skipped whole, nested objects and arrays included,
        // without disturbing the known properties that follow them.
        var extra = Script.Read<ColorTheme>("""{"name":"custom","logo":{"name":"inner","size":[1,{"type":"light"}]},"type":"dark","fontFamily":"Arial"}""");
        Assert.Equal(("custom", ColorThemeType.dark, "Arial"), (extra.Name, extra.Type, extra.FontFamily));

        // SetTheme takes either a name, sent as a JSON string, or a ColorTheme, sent as an object
        // beginning with name and type; only the start of DefaultDark's JSON is compared.
        await viewer.InvokeAsync(() => viewer.Instance.SetTheme("highContrast"));
        await viewer.InvokeAsync(() => viewer.Instance.SetTheme(ColorThemes.DefaultDark));
        var set = module.Invocations["setTheme"];
        Assert.Equal("\"highContrast\"", Script.Json(set[0].Arguments[0]));
        Assert.StartsWith("""{"name":"defaultDark","type":"dark","backgroundMain":"#171d1c","backgroundPanels":"#303635","primary":{"veryLight":"#2d4449",""",
            Script.Json(set[1].Arguments[0]));
    }
}
