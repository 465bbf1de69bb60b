/*
 * Checks what the viewer hands initJsViewer when it starts: a selector for its own container and
 * an options object built from its parameters. Zoom, parameters and styles are shaped in
 * particular ways, and the report service address in those options is derived from the configured
 * URL. The first test holds the init call pending so it can check that ViewerInitialized fires
 * only once the call completes.
 */
using System.Text.Json.Nodes;
using Bunit;
using Xunit;

namespace GrapeCity.ActiveReports.Blazor.Viewer.Tests;

public class StartTests : BunitContext
{
    [Fact]
    public void Each_viewer_mounts_at_its_own_id_with_its_parameters_as_options()
    {
        var module = JSInterop.SetupModule(Script.ModulePath);
        // The predicate matches every initJsViewer call, and leaving the result unset keeps those
        // calls pending until SetVoidResult below.
        var init = module.SetupVoid("initJsViewer", _ => true);
        var initialized = 0;

        var first = Render<ReportViewer>(p => p
            .Add(v => v.ReportName, "Sample")
            .Add(v => v.Height, "600px")
            .Add(v => v.Width, "100%")
            .Add(v => v.Parameters, new[] { new Parameter { Name = "Region", Values = new[] { "South" } } })
            .Add(v => v.RenderMode, RenderMode.Galley)
            .Add(v => v.InitialZoomPercentage, 150)
            .Add(v => v.ViewerInitialized, () => initialized++));
        var second = Render<ReportViewer>(p => p.Add(v => v.InitialZoomMode, ZoomMode.FitToPage));
        var third = Render<ReportViewer>();

        // Each container div gets a non-empty id unique among the three viewers, and the selector
        // passed first to initJsViewer is that id with # in front.
        var ids = new[] { first, second, third }.Select(v => v.Find("div").Id).ToArray();
        Assert.All(ids, id => Assert.False(string.IsNullOrEmpty(id)));
        Assert.Equal(3, ids.Distinct().Count());
        var calls = init.Invocations["initJsViewer"];
        Assert.Equal(ids.Select(id => "#" + id), calls.Select(i => (string)i.Arguments[0]!));
        // Height and width become one inline style, height first.
        Assert.Equal("height:600px; width:100%", first.Find("div").GetAttribute("style"));

        // ViewerInitialized waits for the script viewer.
        Assert.Equal(0, initialized);
        init.SetVoidResult();
        first.WaitForAssertion(() => Assert.Equal(1, initialized));

        var options = JsonNode.Parse(Script.Json(calls[0].Arguments[1]))!;
        Assert.Equal("Sample", (string?)options["reportID"]);
        Assert.Equal("Galley", (string?)options["renderMode"]);
        Assert.Equal("""[{"name":"Region","values":["South"]}]""", options["reportParameters"]!.ToJsonString());
        // InitialZoomPercentage 150 goes out as an object holding the number as a string, a
        // ZoomMode goes out as its name, and with neither set initialZoomMode reads as null.
        Assert.Equal("""{"percentage":"150"}""", options["initialZoomMode"]!.ToJsonString());
        // With no stylesheet set, reportItemsStyles still appears with cssUri null, while the
        // reportLoaded key is left out entirely.
        Assert.Equal("""{"cssUri":null}""", options["reportItemsStyles"]!.ToJsonString());
        Assert.False(options.AsObject().ContainsKey("reportLoaded"));
        Assert.Equal("\"FitToPage\"", JsonNode.Parse(Script.Json(calls[1].Arguments[1]))!["initialZoomMode"]!.ToJsonString());
        Assert.Null(JsonNode.Parse(Script.Json(calls[2].Arguments[1]))!["initialZoomMode"]);
    }

    [Fact]
    public void The_report_service_address_is_resolved_from_its_url()
    {
        Func<OnRequestInfo, OnRequestInfo> onRequest = info => info;
        ReportServiceSettings ServiceOf(ReportServiceSettings settings)
        {
            var (_, module) = this.RenderViewer(p => p.Add(v => v.ReportService, settings));
            return ((InitializationOptions)module.VerifyInvoke("initJsViewer").Arguments[1]!).ReportService;
        }

        // An empty Url becomes the relative api/reporting, and an absolute Url gets api/reporting
        // appended after its trailing slash. In both cases the token and OnRequest delegate are
        // carried over unchanged.
        var empty = ServiceOf(new ReportServiceSettings { Url = "", SecurityToken = "token", OnRequest = onRequest });
        Assert.Equal("api/reporting", empty.Url);
        Assert.Equal("token", empty.SecurityToken);
        Assert.Same(onRequest, empty.OnRequest);

        var absolute = ServiceOf(new ReportServiceSettings { Url = "https://reports.example/app/", SecurityToken = "token", OnRequest = onRequest });
        Assert.Equal("https://reports.example/app/api/reporting", absolute.Url);
        Assert.Equal("token", absolute.SecurityToken);
        Assert.Same(onRequest, absolute.OnRequest);

        // A relative Url leaves the very same settings object in the options, with its Url
        // untouched.
        var relative = new ReportServiceSettings { Url = "reports/service" };
        Assert.Same(relative, ServiceOf(relative));
        Assert.Equal("reports/service", relative.Url);
    }
}
