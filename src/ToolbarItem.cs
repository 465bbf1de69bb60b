using System;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

/// <summary>
/// Represents toolbar items of the viewer.
/// </summary>
public class ToolbarItem
{
    /// <summary>
    /// Represents a key for the item to predefine its appearance.
    /// </summary>
    public string? Key { get; set; }

    /// <summary>
    /// Defines if a checkbox will be displayed instead of icon.
    /// </summary>
    public bool? Checked { get; set; }

    /// <summary>
    /// Defines the 'Enabled' state for an item.
    /// </summary>
    public bool? Enabled { get; set; }

    /// <summary>
    /// Represents the name of a CSS class that defines the icon to be used instead of the default item icon.
    /// </summary>
    public string? IconCssClass { get; set; }

    /// <summary>
    /// Defines the text of an item to be displayed on a toolbar.
    /// </summary>
    public string? Text { get; set; }

    /// <summary>
    /// Provides the tooltip text for an item.
    /// </summary>
    public string? Title { get; set; }

    /// <summary>
    /// Defines the action to be performed when the item is clicked.
    /// </summary>
    [JsonIgnore]
    public Action? Action { get; set; }

    /// <summary>
    /// Defines the action to be performed when the item's data should be updated.
    /// </summary>    
    [JsonIgnore]
    public Action? OnUpdate { get; set; }
}
