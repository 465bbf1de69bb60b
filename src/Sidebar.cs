using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

/// <summary>
/// Represents the sidebar of the viewer.
/// </summary>
public class Sidebar
{
    /// <summary>
    /// Sets the visibility of the sidebar.
    /// </summary>
    /// <param name="show">Is visible.</param>
    public async Task Toggle(bool show)
    {
        // Calls the script-side "sidebarToggle" on the viewer's script object and waits for it to
        // finish.
        await _jsInstance.InvokeVoidAsync("sidebarToggle", show);
    }

    private readonly IJSObjectReference _jsInstance;

    internal Sidebar(IJSObjectReference jsInstance)
    {
        _jsInstance = jsInstance;
    }
}
