/*
 * Checks that the viewer's report and page methods forward their arguments to the script module.
 * It also checks that calls the script makes back through the viewer reference reach the
 * component's event parameters. That reference is the third argument of initJsViewer, and
 * Script.Send plays the script's side by reading JSON arguments and returning JSON.
 */
using Bunit;
using Microsoft.JSInterop;
using Xunit;

namespace GrapeCity.ActiveReports.Blazor.Viewer.Tests;

public class ReportTests : BunitContext
{
    [Fact]
    public async Task OpenReport_hands_the_id_and_parameters_to_the_script()
    {
        var (viewer, module) = this.RenderViewer();
        var parameters = new[] { new Parameter { Name = "Region", Values = new[] { "West" } } };

        await viewer.InvokeAsync(() => viewer.Instance.OpenReport("Details", parameters));

        var call = module.VerifyInvoke("openReport");
        Assert.Equal("Details", call.Arguments[0]);
        // Parameters serialize in camelCase, with values kept as an array even when there is only
        // one.
        Assert.Equal("""[{"name":"Region","values":["West"]}]""", Script.Json(call.Arguments[1]));
    }

    [Fact]
    public async Task Pages_are_read_and_set_through_the_script()
    {
        var (viewer, module) = this.RenderViewer();
        // GoToPage(3) followed by reading 2 shows that the current page comes from the script's
        // answer, not from the last page requested.
        module.Setup<int>("currentPage").SetResult(2);
        module.Setup<int>("pageCount").SetResult(3);

        await viewer.InvokeAsync(() => viewer.Instance.GoToPage(3));

        Assert.Equal(3, module.VerifyInvoke("goToPage").Arguments[0]);
        Assert.Equal(2, await viewer.InvokeAsync(() => viewer.Instance.CurrentPage().AsTask()));
        Assert.Equal(3, await viewer.InvokeAsync(() => viewer.Instance.PageCount().AsTask()));
    }

    [Fact]
    public async Task Refresh_and_Print_reach_the_script()
    {
        var (viewer, module) = this.RenderViewer();

        await viewer.InvokeAsync(() => viewer.Instance.Refresh());
        await viewer.InvokeAsync(() => viewer.Instance.Print());

        module.VerifyInvoke("refresh");
        module.VerifyInvoke("print");
    }

    [Fact]
    public async Task The_scripts_events_reach_the_parameters()
    {
        ReportInfo? loaded = null;
        ErrorInfo? error = null;
        var documents = 0;
        // Each event parameter is bound at render time; the script then fires them in the order
        // ReportLoaded, DocumentLoaded, Error.
        var (_, module) = this.RenderViewer(p => p
            .Add(v => v.ReportLoaded, info => loaded = info)
            .Add(v => v.DocumentLoaded, () => documents++)
            .Add(v => v.Error, info => error = info));
        var viewerRef = module.ViewerRef();

        await Script.Send(viewerRef, "ReportLoaded", """
            {"name":"Sample","type":"Page","parameters":[{"name":"Region","prompt":"Region","dataType":"String","defaultValue":{"label":"North","value":"North"}}]}
            """);
        await Script.Send(viewerRef, "DocumentLoaded");
        await Script.Send(viewerRef, "Error", """{"message":"Unable to load","details":"404 Not Found","severity":"error"}""");

        Assert.Equal("Sample", loaded!.Name);
        Assert.Equal(ReportType.Page, loaded.Type);
        Assert.Equal("Region", loaded.Parameters.Single().Name);
        // The default value is read as an untyped value, so its ToString output is compared.
        Assert.Equal("North", loaded.Parameters.Single().DefaultValue.Value!.ToString());
        Assert.Equal(1, documents);
        Assert.Equal(("Unable to load", "404 Not Found", ErrorSeverity.error), (error!.Message, error.Details, error.Severity));
    }

    [Fact]
    public async Task OnRequest_answers_from_the_handler_or_else_unchanged()
    {
        // With a handler, the object it returns replaces the request: credentials become include
        // and one header is added. Without a handler, the same JSON comes back unchanged.
        const string request = """{"credentials":"same-origin","headers":{}}""";
        var (_, withHandler) = this.RenderViewer(p => p.Add(v => v.ReportService, new ReportServiceSettings
        {
            OnRequest = info => new OnRequestInfo { Credentials = "include", Headers = new() { ["X-Tenant"] = "7" } },
        }));
        Assert.Equal("""{"credentials":"include","headers":{"X-Tenant":"7"}}""", await Script.Send(withHandler.ViewerRef(), "OnRequest", request));

        var (_, withoutHandler) = this.RenderViewer();
        Assert.Equal(request, await Script.Send(withoutHandler.ViewerRef(), "OnRequest", request));
    }

    [Fact]
    public async Task DisposeAsync_destroys_the_script_viewer_even_when_the_circuit_is_gone()
    {
        var (viewer, module) = this.RenderViewer();
        await ((IAsyncDisposable)viewer.Instance).DisposeAsync();
        module.VerifyInvoke("destroy");

        var (gone, goneModule) = this.RenderViewer();
        // With destroy failing with JSDisconnectedException, the test passes only if DisposeAsync
        // completes without letting that exception escape.
        goneModule.SetupVoid("destroy").SetException(new JSDisconnectedException("The circuit is gone."));
        await ((IAsyncDisposable)gone.Instance).DisposeAsync();
    }
}
