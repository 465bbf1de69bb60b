using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

/// <summary>
/// Represents the main toolbar of the viewer.
/// </summary>
public class Toolbar: IDisposable
{
    /// <summary>
    /// Sets the visibility of the toolbar.
    /// </summary>
    /// <param name="show">Is visible.</param>
    public async Task Toggle(bool show)
    {
        await _jsInstance.InvokeVoidAsync("toolbarToggle", show);
    }

    /// <summary>
    /// All three item sets share the viewer's script object and differ only in which toolbar
    /// variant they target.
    /// </summary>
    internal Toolbar(IJSObjectReference jsInstance)
    {
        _jsInstance = jsInstance;
        Desktop = new ToolbarItems(_jsInstance, TypeToolbarItems.Desktop);
        Mobile = new ToolbarItems(_jsInstance, TypeToolbarItems.Mobile);
        Fullscreen = new ToolbarItems(_jsInstance, TypeToolbarItems.Fullscreen);
    }

    /// <summary>
    /// Defines the items of a desktop version of the toolbar.
    /// </summary>
    public ToolbarItems Desktop { get; }
    /// <summary>
    /// Defines the items of a mobile version of the toolbar.
    /// </summary>
    public ToolbarItems Mobile { get; }
    /// <summary>
    /// Defines the items of a fullscreen version of the toolbar.
    /// </summary>
    public ToolbarItems Fullscreen { get; }

    /// <summary> 
    /// Disposes the toolbar items. 
    /// </summary> 
    public void Dispose()
    {
        // Disposes only the item sets; the shared script object passed in is not disposed here.
        Desktop?.Dispose();
        Mobile?.Dispose();
        Fullscreen?.Dispose();
    }

    private readonly IJSObjectReference _jsInstance;
}
