using System.Reflection;
using System.Text.Json;
using Bunit;
using Microsoft.JSInterop;

namespace GrapeCity.ActiveReports.Blazor.Viewer.Tests;

/// <summary>
/// Plays the browser's script runtime for ReportViewer: the module viewerWrapper.js as bUnit's
/// JSInterop, and the JSON that the script sends to and gets from .NET.
/// </summary>
internal static class Script
{
    public const string ModulePath = "./_content/GrapeCity.ActiveReports.Blazor.Viewer/viewerWrapper.js";
    public static readonly JsonSerializerOptions Web = new(JsonSerializerDefaults.Web);

    public static string Json(object? value) => JsonSerializer.Serialize(value, value?.GetType() ?? typeof(object), Web);

    public static T Read<T>(string json) => JsonSerializer.Deserialize<T>(json, Web)!;

    public static (IRenderedComponent<ReportViewer> Viewer, BunitJSModuleInterop Module) RenderViewer(
        this BunitContext context, Action<ComponentParameterCollectionBuilder<ReportViewer>>? parameters = null)
    {
        var module = context.JSInterop.SetupModule(ModulePath);
        module.Mode = JSRuntimeMode.Loose;
        return (context.Render(parameters ?? (_ => { })), module);
    }

    /// <summary>The reference to JsViewer that initJsViewer hands to the script.</summary>
    public static object ViewerRef(this BunitJSModuleInterop module) => module.VerifyInvoke("initJsViewer").Arguments[2]!;

    /// <summary>
    /// Calls a [JSInvokable] method of a .NET reference as the script does: arguments are read from
    /// JSON, and the answer comes back as JSON.
    /// </summary>
    public static async Task<string> Send(object dotNetRef, string method, params string[] jsonArgs)
    {
        var target = dotNetRef.GetType().GetProperty("Value")!.GetValue(dotNetRef)!;
        var invokable = target.GetType().GetMethods()
            .Single(m => m.Name == method && m.GetCustomAttribute<JSInvokableAttribute>() != null);
        var args = invokable.GetParameters()
            .Select((p, i) => JsonSerializer.Deserialize(jsonArgs[i], p.ParameterType, Web)).ToArray();
        var result = invokable.Invoke(target, args);
        if (result is Task task)
        {
            await task;
            result = task.GetType().GetProperty("Result")?.GetValue(task);
        }
        return Json(result);
    }
}
