using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.JSInterop;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Viewer
{
    /// <summary>
    /// Provides API to manipulate toolbar items.
    /// </summary>
    public class ToolbarItems : IDisposable
    {
        /// <summary>
        /// Script-side viewer instance. Every toolbar call goes through it, so it must stay valid
        /// for the lifetime of this object.
        /// </summary>
        private readonly IJSObjectReference _jsInstance;
        private TypeToolbarItems _type;
        private ToolbarItemsActionInvoker _actionInvoker;
        private Dictionary<string, ToolbarItem> _items = new Dictionary<string, ToolbarItem>();

        internal ToolbarItems(IJSObjectReference jsInstance, TypeToolbarItems type)
        {
            _jsInstance = jsInstance;
            // Passed with every script call so the script side knows which toolbar the operation
            // targets.
            _type = type;
            // The invoker gets the same dictionary instance, not a copy. Items added or removed
            // here are therefore visible to callbacks coming from script.
            _actionInvoker = new ToolbarItemsActionInvoker(_items);
        }

        /// <summary>
        /// Adds an item to the toolbar at the last position.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public async Task AddItem(ToolbarItem item)
        {
            // The local entry is stored before the script call, so a callback raised while the
            // item is being added can already find it by key. A duplicate key makes Add throw,
            // which happens before anything is sent to script. A null key throws in the same way.
            _items.Add(item.Key, item);
            // One shared .NET reference is sent for all items. Script calls back with the item
            // key, and the invoker uses that key to find the right handler.
            await _jsInstance.InvokeVoidAsync("toolbarAddItem", item, _type, _actionInvoker.DotNetInstance);
        }

        /// <summary>
        /// Associates new values with the keys.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="itemUpdate"></param>
        /// <returns></returns>
        public async Task UpdateItem(string key, ToolbarItem itemUpdate)
        {
            // For an unknown key, item stays null. Nothing is changed and no script call is made,
            // so the update is silently ignored.
            ToolbarItem? item = null;
            if (_items.ContainsKey(key))
            {
                item = _items[key];
                // This is a partial merge: only non-null fields of itemUpdate overwrite the stored
                // item. A field therefore cannot be cleared back to null through UpdateItem. The
                // Key of itemUpdate is never read; the key argument decides which item is updated.
                if (itemUpdate.Action is not null)
                    item.Action = itemUpdate.Action;
                if (itemUpdate.OnUpdate is not null)
                    item.OnUpdate = itemUpdate.OnUpdate;
                if (itemUpdate.IconCssClass is not null)
                    item.IconCssClass = itemUpdate.IconCssClass;
                if (itemUpdate.Text is not null)
                    item.Text = itemUpdate.Text;
                if (itemUpdate.Title is not null)
                    item.Title = itemUpdate.Title;
                if (itemUpdate.Enabled is not null)
                    item.Enabled = itemUpdate.Enabled;
                if (itemUpdate.Checked is not null)
                    item.Checked = itemUpdate.Checked;
            }

            // The merged stored item is sent, not itemUpdate. Script receives the full current
            // state, including fields the update left null.
            if (item is not null)
                await _jsInstance.InvokeVoidAsync("toolbarUpdateItem", item, _type, _actionInvoker.DotNetInstance);
        }

        /// <summary>
        /// Removes and returns the value associated with key if key is existing.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public async Task RemoveItem(string key)
        {
            // Removing a key that is not present locally is a no-op here.
            if (_items.ContainsKey(key))
            {
                _items.Remove(key);
            }
            // The script call is made even when the key was not known locally. This lets the
            // script side remove items that were not added through this instance.
            await _jsInstance.InvokeVoidAsync("toolbarRemoveItem", key, _type);
        }

        /// <summary>
        /// Returns an array of item keys.
        /// </summary>
        /// <returns></returns>
        public async ValueTask<string[]> GetKeys()
        {
            // The keys are read from the script side, not from the local dictionary. They can
            // include toolbar items never added through this class.
            return await _jsInstance.InvokeAsync<string[]>("toolbarGetKeys", _type);
        }

        /// <summary>
        /// Sorts items in the toolbar.
        /// </summary>
        /// <param name="keys"></param>
        public async Task Layout(string[] keys)
        {
            // The caller can wait for the layout to be applied and sees a failed script call. The
            // key array returned by script is discarded.
            await _jsInstance.InvokeAsync<string[]>("toolbarLayout", keys, _type);
        }

        public void Dispose()
        {
            // Releases the .NET reference handed to script. Afterwards, script calls to Action or
            // OnUpdate no longer reach this object.
            _actionInvoker.Dispose();
        }

        /// <summary>
        /// Exists so that a single DotNetObjectReference can serve every toolbar item. The key
        /// passed from script selects the item.
        /// </summary>
        private class ToolbarItemsActionInvoker : IDisposable
        {
            private DotNetObjectReference<ToolbarItemsActionInvoker> _dotNetInstance;
            private Dictionary<string, ToolbarItem> _items;

            public ToolbarItemsActionInvoker(Dictionary<string, ToolbarItem> items)
            {
                // This is the owning ToolbarItems' dictionary, shared by reference.
                _items = items;
                // Created once per ToolbarItems and reused for every item sent to script.
                _dotNetInstance = DotNetObjectReference.Create(this);
            }

            [JSInvokable]
            public void Action(string key)
            {
                // The key comes from script. The dictionary indexer throws KeyNotFoundException
                // when the key is absent. An item with no Action does nothing.
                _items[key]?.Action?.Invoke();
            }

            [JSInvokable]
            public void OnUpdate(string key)
            {
                // The same lookup rules as Action apply: a missing key throws, and a null OnUpdate
                // is skipped.
                _items[key]?.OnUpdate?.Invoke();
            }

            public DotNetObjectReference<ToolbarItemsActionInvoker> DotNetInstance { get { return _dotNetInstance; } }

            public void Dispose()
            {
                // Must be called through ToolbarItems.Dispose, because this is the only place the
                // reference is released.
                _dotNetInstance.Dispose();
            }
        }
    }

    /// <summary>
    /// Contains properties that describe an individual bookmark in a report.
    /// </summary>
    public class BookmarkInfo
    {
        /// <summary>
        /// Name of the bookmark to locate. 
        /// </summary>
        public string Bookmark { get; set; } = string.Empty;

        /// <summary>
        /// Specifies whether the bookmark does not have child bookmarks.
        /// </summary>
        public bool IsLeaf { get; set; }

        /// <summary>
        /// Name of the bookmark that is used to represent it in the bookmark pane.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Report page number to which the bookmark refers.
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// Array of child bookmarks.
        /// </summary>
        public BookmarkInfo[] Kids { get; set; } = null!;
    }

    /// <summary>
    /// Options that determine search behavior.
    /// </summary>
    public class SearchOptions
    {
        /// <summary>
        /// Determines whether the case matches. If true, the search is case-sensitive.
        /// </summary>
        public bool MatchCase { get; set; }

        /// <summary>
        /// Determines whether only whole words or phrases match. If true, the exact matches are returned.
        /// </summary>
        public bool WholePhrase { get; set; }
    }

    /// <summary>
    /// Represents an area in the report.
    /// </summary>
    public class Range
    {
        /// <summary>
        /// The length of the range.
        /// </summary>
        public int Length { get; set; }
        
        /// <summary>
        /// The offset in the document.
        /// </summary>
        public int Start { get; set; }
    }

    /// <summary>
    /// Sets the area.
    /// </summary>
    public class Area
    {
        /// <summary>
        /// The x-offset in the viewer.
        /// </summary>
        public int Left { get; set; }

        /// <summary>
        /// The y-offset in the viewer.
        /// </summary>
        public int Top { get; set; }

        /// <summary>
        /// The width of the area.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// The height of the area.
        /// </summary>
        public int Height { get; set; }
    }

    /// <summary>
    /// Contains properties that describe the search results.
    /// </summary>
    public class SearchResult
    {
        /// <summary>
        /// The string preview of the found search result.
        /// </summary>
        public string DisplayText { get; set; } = string.Empty;

        /// <summary>
        /// The area of the search result.
        /// </summary>
        public Area ItemArea { get; set; } = null!;

        /// <summary>
        /// The index of the search result.
        /// </summary>
        public int ItemIndex { get; set; }

        /// <summary>
        /// The index of the page, where the search result is located. Value is -1 if result was not found.
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// The offset of the search result.
        /// </summary>
        public Range Range { get; set; } = null!;
    }

    /// <summary>
    /// Represents the parameter panel settings to be applied on reports.
    /// </summary>
    public class ParametersPanelSettings
    {
        /// <summary>
        /// Sets the initial location of the reportarameter panel.
        /// </summary>
        public ParameterPanelLocation Location { get; set; }

        /// <summary>
        /// Specifies whether parameter panel should be displayed when viewer is started.
        /// </summary>
        public ParameterPanelOpen Open { get; set; }
    }

    /// <summary>
    /// Represents the zoom mode or zoom percentage to be applied on reports.
    /// </summary>
    [JsonConverter(typeof(Internal.InitialZoomModeJsonConverter))]
    public class InitialZoomMode
    {
        /// <summary>
        /// Represents the zoom mode.
        /// </summary>
        public ZoomMode? Mode { get; set; }

        /// <summary>
        /// Can be set to specify zoom percentage.
        /// </summary>
        public int? Percentage { get; set; }
    }

    /// <summary>
    /// Contains details about a parameter of the specific report.
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// The name of the parameter.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// The list of the parameter values.
        /// </summary>
        public string[]? Values { get; set; }
    }

    /// <summary>
    /// Represents the initialization options object required to configure the Web Viewer settings.
    /// </summary>
    public class InitializationOptions{
        /// <summary>
        /// Sets the identifier for redering the report.
        /// </summary>
        public string ReportID { get; set; } = string.Empty;

        /// <summary>
        /// Defines the list of the report parameters.
        /// </summary>
        public Parameter[]? ReportParameters { get; set; }

        /// <summary>
        /// Configures the parameters panel.
        /// </summary>
        public ParametersPanelSettings? ParametersPanel { get; set; }

        /// <summary>
        /// Sets the initial zoom mode or zoom percentage to be applied on reports if specific zoom is not set for them.
        /// </summary>
        public InitialZoomMode InitialZoomMode { get; set; } = null!;

        /// <summary>
        /// Defines the position of panels in the viewer user interface.
        /// </summary>
        public PanelsLocation PanelsLocation { get; set; }

        /// <summary>
        /// Allows you to specify exporting settings.
        /// </summary>
        public Dictionary<string, Dictionary<string, ExportSetting>>? DefaultExportSettings { get; set; }

        /// <summary>
        /// Sets the export types to be available in the export UI.
        /// </summary>
        public ExportTypes[]? AvailableExports { get; set; }

        /// <summary>
        /// Sets the language for the viewer user interface.
        /// </summary>
        public string? Locale { get; set; }

        /// <summary>
        /// Contains the locale data built and serialized into a string set by the user.
        /// </summary>
        public string? LocaleData { get; set; }

        /// <summary>
        /// Defines URI for loading the localization file for the viewer user interface.
        /// </summary>
        public string? LocaleUri { get; set; }

        /// <summary>
        /// Defines the display type of the viewer UI.
        /// </summary>
        public ViewMode DisplayMode { get; set; }

        /// <summary>
        /// Defines the rendering mode.
        /// </summary>
        public RenderMode RenderMode { get; set; }

        /// <summary>
        /// Configures settings to make AJAX requests.
        /// </summary>
        public ReportServiceSettings ReportService { get; set; } = null!;

        /// <summary>
        /// Allows you to get report information after a report is loaded.
        /// </summary>
        [JsonIgnore]
        public Action<ReportInfo?>? ReportLoaded { get; set; }

        /// <summary>
        /// Handles the actions that occur when a specific action is performed on the Viewer user interface.
        /// </summary>
        [Obsolete("This property is obsolete. Use OnAction instead.")]
        [JsonIgnore]
        public Action<string, object[]>? Action { get; set; }

        /// <summary>
        /// Preprocesses actions that are performed on the Viewer UI. This includes bookmarks, conditional formatting, document map, and links
        /// in the report similar to those implements via ActionInfo.Action Property.
        /// </summary>
        [JsonIgnore]
        public Func<ActionInfo, ActionResult?>? OnAction { get; set; }

        /// <summary>
        /// Allows you to handle exceptions.
        /// </summary>
        [JsonIgnore]
        public Action<ErrorInfo>? Error { get; set; }

        /// <summary>
        /// Sets the visibility of the errors displayed by the data layer of the viewer. If set to true the errors are hidden.
        /// </summary>
        public bool HideErrors { get; set; }

        /// <summary>
        /// Allows invoking a method that is called when a new report document is loaded in the viewer after report execution.
        /// </summary>
        [JsonIgnore]
        public Action? DocumentLoaded { get; set; }

        /// <summary>
        /// Sets the output format of the report.
        /// </summary>
        public RenderFormat RenderFormat { get; set; }

        /// <summary>
        /// Allows the renderer to apply theme colors to report items without a specified background color.
        /// </summary>
        public bool AutoBackgroundColor { get; set; }

        /// <summary>
        /// Configures the renderer to include built-in and custom CSS themes in addition to the default theme.
        /// </summary>
        public ThemeSettings? Themes { get; set; }

        /// <summary>
        /// Configures the renderer to extract more styles from ReportItem.
        /// </summary>
        public ReportItemsStyles? ReportItemsStyles { get; set; }

        /// <summary>
        /// Automatically runs report with default parameters.
        /// </summary>
        public bool AutoExecuteWithDefaultParams { get; set; } = true;
    }

    /// <summary>
    /// Represents the result of the handled report action.
    /// </summary>
    public class ActionResult
    {
        /// <summary>
        /// Cancels the default action handling provided by Viewer.
        /// </summary>
        public bool Cancel { get; init;}
    }

    /// <summary>
    /// Represents the report action information that is triggered when a user performs a specific action.
    /// </summary>
    [JsonConverter(typeof(Internal.ActionInfoJsonConverter))]
    public class ActionInfo
    {
        /// <summary>
        /// Represents the type of the action.
        /// </summary>
        public ActionType Type { get; init; }

        /// <summary>
        /// Specifies the parameters required for handling specific actions.
        /// </summary>
        public List<ActionParameter> Parameters { get; init; } = null!;

        /// <summary>
        /// Specifies the target of a link, like the document map or table of contents.
        /// </summary>
        public ActionTarget Target { get; init; } = null!;
    }

    /// <summary>
    /// Represents the parameters for the action.
    /// </summary>
    public class ActionParameter
    {
        /// <summary>
        /// The name of the report parameter that is specified in the action.
        /// </summary>
        public string Name { get; init; } = null!;

        /// <summary>
        /// Parameter type. Can be Normal or Utility. If not set, the default type is Normal.
        /// </summary>
        public ApplyParameterType? Type { get; init; }

        /// <summary>
        /// Report parameter values as array or a string.
        /// </summary>
        public List<object> Values { get; init; } = null!;
    }
    
    /// <summary>
    /// Represents the target defined in the document map and table of contents related to the action.
    /// </summary>
    public class ActionTarget
    {
        /// <summary>
        /// The page number defined in the document map and table of contents.
        /// </summary>
        public int? PageNumber { get; init; }

        /// <summary>
        /// The selector of the target element defined in the document map and table of contents.
        /// </summary>
        public string Selector { get; init; } = null!;

        /// <summary>
        /// The target object defined in the document map and table of contents.
        /// </summary>
        public string Target { get; init; } = null!;
    }

    /// <summary>
    /// Sets the URL of the root of the Report Service as well as the service's behavior.
    /// </summary>
    public class ReportServiceSettings
    {
        /// <summary>
        /// Sets the URL of the Report Service.
        /// </summary>
        public string Url { get; set; } = string.Empty;

        /// <summary>
        /// Defines an optional security token that can be used to access report resources.
        /// </summary>
        public string? SecurityToken { get; set; }

        /// <summary>
        /// Provides a way to set additional request properties for all AJAX requests to the report service.
        /// </summary>
        [JsonIgnore]
        public Func<OnRequestInfo, OnRequestInfo>? OnRequest { get; set; }
    }

    /// <summary>
    /// Provides a way to control all AJAX requests to the report service.
    /// </summary>
    public class OnRequestInfo
    {
        /// <summary>
        /// A string value of the credentials property.
        /// </summary>
        public string? Credentials { get; set; }

        /// <summary>
        /// A collection of request headers.
        /// </summary>
        public Dictionary<string, string> Headers { get; set; } = null!;
    }

    /// <summary>
    /// Defines an error information about the specific Exception.
    /// </summary>
    public class ErrorInfo
    {
        /// <summary>
        /// Allows you to handle the specific Exception.
        /// </summary>
        public string? Message { get; set; }

        /// <summary>
        /// Equals to Exception.Message.
        /// </summary>
        public string? Details { get; set; }

        /// <summary>
        /// An error severity level.
        /// </summary>
        public ErrorSeverity Severity { get; set; }
    }

    /// <summary>
    /// Provides access to the export settings of the active document.
    /// </summary>
    public class ExportSetting
    {
        /// <summary>
        /// Retrieves export settings of the active document.
        /// </summary>
        public object Value { get; set; } = null!;

        /// <summary>
        /// Defines the export settings in the UI dialog.
        /// </summary>
        public bool Visible { get; set; } = true;
    }

    /// <summary>
    /// Provides access to the specific parameter description of the active document. This object is used for gettings the available parameters of the report.
    /// </summary>
    public class ParameterDescriptor
    {
        /// <summary>
        /// The name of the parameter of the active document.
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// Specifies the wording that prompts users when requesting parameter value or values.
        /// </summary>
        public string? Prompt { get; set; }

        /// <summary>
        /// Specifies the parameter's value type.
        /// </summary>
        public object DataType { get; set; } = null!;

        /// <summary>
        /// Specifies the value used to display data for all values.
        /// </summary>
        public object SelectAllValue { get; set; } = null!;

        /// <summary>
        /// Specifies whether this parameter can accept a value or values that represent blank data.
        /// </summary>
        public bool AllowBlank { get; set; }

        /// <summary>
        /// Specifies whether this parameter can accept null (Nothing in Visual Basic) as a value.
        /// </summary>
        public bool Nullable { get; set; }

        /// <summary>
        /// Specifies whether this parameter can accept multiple values.
        /// </summary>
        public bool MultiValue { get; set; }

        /// <summary>
        /// Determines whether this parameter should display as multiline text. This is only applicable to string data type.
        /// </summary>
        public bool Multiline { get; set; }

        /// <summary>
        /// Specifies whether the parameter prompt is hidden in the UI.
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// Specifies whether the parameter is used in the query.
        /// </summary>
        public bool UsedInQuery { get; set; }

        /// <summary>
        /// Specifies whether the date/time control supports only date. This property is only applied to DateTime type.
        /// </summary>
        public bool DateOnly { get; set; }

        /// <summary>
        /// Specifies the other parameters on which the current parameter depends.
        /// </summary>
        public string[] DependsOn { get; set; } = null!;

        /// <summary>
        /// Specifies the available data values from which the user can select.
        /// </summary>
        public ParameterValue ValidValues { get; set; } = null!;

        /// <summary>
        /// Specifies whether the availability of default parameter values depends on other parameter values and either of the following conditions is true:
        ///  1) The other parameter is not queryable.
        ///  2) The other parameter is queryable and it has a default value.
        /// </summary>
        public ParameterValue DefaultValue { get; set; } = null!;
    }

    /// <summary>
    /// Represents a parameter value with display text.
    /// </summary>
    public class ParameterValue
    {
        /// <summary>
        /// Specifies the wording that is used in the user interface.
        /// </summary>
        public string? Label { get; set; }

        /// <summary>
        /// Specifies the value to which a parameter is set.
        /// </summary>
        public object? Value { get; set; }
    }

    /// <summary>
    /// Provides access to the report info of the active document.
    /// </summary>
    public class ReportInfo
    {
        /// <summary>
        /// Retrieves the name of the active document.
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// Retrieves the list of report parameters in the active document.
        /// </summary>
        public ParameterDescriptor[] Parameters { get; set; } = null!;

        /// <summary>
        /// Retrieves the type of the params view (the default view or customer view).
        /// </summary>
        public string ParametersView { get; set; } = null!;

        /// <summary>
        /// Retrieves the display type of the Viewer control. The default value is a MultiPage view. After a report is loaded, this value becomes applicable.
        /// </summary>
        public ViewMode? DisplayType { get; set; }

        /// <summary>
        /// Specifies whether the PrintPreview of the report in the Galley mode is available.
        /// </summary>
        public bool GalleyModeAllowed { get; set; }

        /// <summary>
        /// Retrieves the SizeType of the document.
        /// </summary>
        public SizeType? SizeType { get; set; }

        /// <summary>
        /// Specifies the supported export types.
        /// </summary>
        public ExportTypes[] Exports { get; set; } = null!;

        /// <summary>
        /// Specifies the report type.
        /// </summary>
        public ReportType Type { get; set; }
    }

    /// <summary>
    /// Sets the URI of the cascade style sheet to extract more styles from ReportItem.
    /// </summary>
    public class ReportItemsStyles
    {
        /// <summary>
        /// Sets the URI of the cascade style sheet to extract more styles from ReportItem.
        /// </summary>
        public string CssUri { get; set; } = null!;

        /// <summary>
        /// The default styles, with no extra style sheet.
        /// </summary>
        public static ReportItemsStyles Html5 => new ReportItemsStyles();
    }
}
