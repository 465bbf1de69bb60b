/*
 * Checks the toolbar, sidebar and report-action paths between the viewer and the script. Toolbar
 * calls carry the toolbar's name as a separate argument. Added or updated items carry a .NET
 * reference whose Action method the script invokes with the item key to run the item's delegate.
 * Report actions travel the other way: the script sends an action as JSON through the viewer
 * reference and gets back whether to cancel it.
 */
using System.Text.Json;
using Bunit;
using Microsoft.JSInterop;
using Xunit;

namespace GrapeCity.ActiveReports.Blazor.Viewer.Tests;

public class ToolbarActionTests : BunitContext
{
    [Fact]
    public async Task Added_items_reach_the_script_run_their_action_and_update_by_merging()
    {
        var (viewer, module) = this.RenderViewer();
        var desktop = viewer.Instance.Toolbar.Desktop;
        var clicks = 0;

        await viewer.InvokeAsync(() => desktop.AddItem(new ToolbarItem { Key = "mine", Text = "Mine", Title = "My item", Action = () => clicks++ }));
        var add = module.VerifyInvoke("toolbarAddItem");
        // The item goes out with every field present, key first and unset ones null; the Action
        // delegate is not in the JSON but is reached through the reference in the third argument.
        Assert.Equal("""{"key":"mine","checked":null,"enabled":null,"iconCssClass":null,"text":"Mine","title":"My item"}""", Script.Json(add.Arguments[0]));
        Assert.Equal("\"Desktop\"", Script.Json(add.Arguments[1]));
        // Sending Action with the key mine runs the registered delegate once.
        await Script.Send(add.Arguments[2]!, "Action", "\"mine\"");
        Assert.Equal(1, clicks);

        // UpdateItem merges: Text and Enabled replace the stored values, Title stays from the
        // added item, and the Action still runs.
        await viewer.InvokeAsync(() => desktop.UpdateItem("mine", new ToolbarItem { Text = "Yours", Enabled = false }));
        // An update for a key never added sends nothing, so only one toolbarUpdateItem call is
        // recorded.
        await viewer.InvokeAsync(() => desktop.UpdateItem("unknown", new ToolbarItem { Text = "Nobody's" }));
        var update = Assert.Single(module.Invocations["toolbarUpdateItem"]);
        Assert.Equal("""{"key":"mine","checked":null,"enabled":false,"iconCssClass":null,"text":"Yours","title":"My item"}""", Script.Json(update.Arguments[0]));
        await Script.Send(update.Arguments[2]!, "Action", "\"mine\"");
        Assert.Equal(2, clicks);
    }

    [Fact]
    public async Task Removing_listing_and_laying_out_name_their_toolbar()
    {
        var (viewer, module) = this.RenderViewer();
        // The predicate answers every toolbarGetKeys call with the same keys, so GetKeys returns
        // the script's list.
        module.Setup<string[]>("toolbarGetKeys", _ => true).SetResult(new[] { "$navigation", "$refresh" });
        var toolbar = viewer.Instance.Toolbar;

        await viewer.InvokeAsync(() => toolbar.Mobile.RemoveItem("$print"));
        var keys = await viewer.InvokeAsync(() => toolbar.Mobile.GetKeys().AsTask());
        await viewer.InvokeAsync(() => toolbar.Fullscreen.Layout(new[] { "$refresh", "$navigation" }));

        var remove = module.VerifyInvoke("toolbarRemoveItem");
        // Toolbar names serialize as strings such as Mobile and Fullscreen, while key arrays pass
        // through as given, in order.
        Assert.Equal(("$print", "\"Mobile\""), (remove.Arguments[0], Script.Json(remove.Arguments[1])));
        Assert.Equal(new[] { "$navigation", "$refresh" }, keys);
        Assert.Equal("\"Mobile\"", Script.Json(module.VerifyInvoke("toolbarGetKeys").Arguments[0]));
        var layout = module.VerifyInvoke("toolbarLayout");
        Assert.Equal(new[] { "$refresh", "$navigation" }, layout.Arguments[0]);
        Assert.Equal("\"Fullscreen\"", Script.Json(layout.Arguments[1]));

        // A failed script call reaches the caller.
        module.Setup<string[]>("toolbarLayout", _ => true).SetException(new JSException("gone"));
        await Assert.ThrowsAsync<JSException>(() => viewer.InvokeAsync(() => toolbar.Fullscreen.Layout(new[] { "$refresh" })));
    }

    [Fact]
    public async Task Toolbar_and_sidebar_toggle()
    {
        var (viewer, module) = this.RenderViewer();

        await viewer.InvokeAsync(() => viewer.Instance.Toolbar.Toggle(false));
        await viewer.InvokeAsync(() => viewer.Instance.Sidebar.Toggle(true));

        Assert.Equal(false, module.VerifyInvoke("toolbarToggle").Arguments[0]);
        Assert.Equal(true, module.VerifyInvoke("sidebarToggle").Arguments[0]);
    }

    [Fact]
    public async Task Report_actions_are_read_and_answered()
    {
        var seen = new List<ActionInfo>();
        // The handler records each action and cancels it; its ActionResult goes back to the script
        // as cancel true.
        var (_, module) = this.RenderViewer(p => p.Add(v => v.OnAction, info => { seen.Add(info); return new ActionResult { Cancel = true }; }));
        var viewerRef = module.ViewerRef();

        // A drillthrough target is a plain string read into Target.Target, while a bookmark target
        // is an object read into PageNumber and Selector.
        Assert.Equal("""{"cancel":true}""", await Script.Send(viewerRef, "OnAction",
            """{"type":"Drillthrough","target":"Details","parameters":[{"name":"Region","values":["North"]}]}"""));
        await Script.Send(viewerRef, "OnAction", """{"type":"Bookmark","target":{"pageNumber":2,"selector":"Open orders"},"parameters":[]}""");
        // JSON with no type is rejected with a JsonException before the handler runs, which the
        // final count of three confirms.
        await Assert.ThrowsAsync<JsonException>(() => Script.Send(viewerRef, "OnAction", """{"target":"Details"}"""));
        // Unknown properties are skipped whole, nested objects and arrays included.
        await Script.Send(viewerRef, "OnAction", """
            {"extra":{"type":"Hyperlink","list":[{"target":"x"}]},"type":"Bookmark",
             "target":{"area":{"pageNumber":9},"pageNumber":3,"selector":"Closed orders"},"more":[1]}
            """);

        // Parameter values are read untyped, so the value is compared through ToString.
        Assert.Equal((ActionType.Drillthrough, "Details"), (seen[0].Type, seen[0].Target.Target));
        var parameter = seen[0].Parameters.Single();
        Assert.Equal(("Region", "North"), (parameter.Name, parameter.Values.Single().ToString()));
        Assert.Equal((ActionType.Bookmark, 2, "Open orders"), (seen[1].Type, seen[1].Target.PageNumber, seen[1].Target.Selector));
        Assert.Equal((ActionType.Bookmark, 3, "Closed orders"), (seen[2].Type, seen[2].Target.PageNumber, seen[2].Target.Selector));
        Assert.Equal(3, seen.Count);

        var (_, noHandler) = this.RenderViewer();
        // With no OnAction handler, the answer is a result with cancel false.
        Assert.Equal("""{"cancel":false}""", await Script.Send(noHandler.ViewerRef(), "OnAction", """{"type":"Hyperlink","target":"https://www.example.com/"}"""));
    }

    [Fact]
    public async Task The_older_Action_event_reaches_its_parameter()
    {
        (string Type, object[] Params)? seen = null;
#pragma warning disable CS0618
        // The obsolete Action parameter is bound with the CS0618 warning silenced; it takes the
        // action type and an untyped parameter array.
        var (_, module) = this.RenderViewer(p => p.Add(v => v.Action, (type, actionParams) => seen = (type, actionParams)));
#pragma warning restore CS0618

        // The older event takes two JSON arguments, a type string and an array, whose first
        // element here is a URL string.
        await Script.Send(module.ViewerRef(), "Action", "\"Hyperlink\"", """["https://www.example.com/",[]]""");

        Assert.Equal("Hyperlink", seen!.Value.Type);
        Assert.Equal("https://www.example.com/", seen.Value.Params[0].ToString());
    }

    [Fact]
    public async Task BackToParent_reaches_the_script()
    {
        var (viewer, module) = this.RenderViewer();

        await viewer.InvokeAsync(() => viewer.Instance.BackToParent());

        module.VerifyInvoke("backToParent");
    }
}
