using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GrapeCity.ActiveReports.Blazor.Viewer.Internal;

namespace GrapeCity.ActiveReports.Blazor.Viewer
{
    /// <summary>
    /// Embeds a viewer for CPL inside a Blazor page. The viewer contains toolbars with controls for loading, exporting, navigating the report, and more.
    /// </summary>
    public class ReportViewer : ComponentBase, IAsyncDisposable
    {
        #region UI

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The stylesheet link is emitted next to the viewer host element. The render-tree
            // sequence numbers are fixed constants, which Blazor relies on for diffing, so keep
            // them unique and in order when editing.
            builder.OpenElement(0, "link");
            builder.AddAttribute(1, "href", "_content/" + typeof(ReportViewer).Assembly.GetName().Name + "/jsViewer.min.css");
            builder.AddAttribute(2, "rel", "stylesheet");
            // This empty attribute is the CSS isolation scope marker. It must match the scope
            // identifier used by the component's scoped styles, or those styles stop applying.
            builder.AddAttribute(3, "b-rq7vozor2b");
            builder.CloseElement();
            builder.AddMarkupContent(4, "\r\n");
            builder.OpenElement(5, "div");
            // The JS viewer is mounted by selecting "#" plus this id, so the id must be unique on
            // the page when several viewers are shown.
            builder.AddAttribute(6, "id", _viewerId);
            // Height and Width are inserted verbatim and must be valid CSS lengths such as "600px"
            // or "100%". A null value produces an empty declaration like "height:;", which the
            // browser ignores.
            builder.AddAttribute(7, "style", "height:" + Height + "; width:" + Width);
            builder.AddAttribute(8, "b-rq7vozor2b");
            builder.CloseElement();
        }

        #endregion

        #region Properties


        /// <summary>
        /// Injected services are only available after construction. They are used from
        /// OnAfterRenderAsync, never from the constructor.
        /// </summary>
        [Inject]
        private IJSRuntime JSRuntime { get; set; } = default!;

        [Inject]
        private NavigationManager NavigationManager { get; set; } = default!;
#pragma warning disable CS1591

        /// <summary>
        /// Gets or sets the height of the Report Viewer component.
        /// </summary>        
        [Parameter] public string Height { get; set; } = null!;

        /// <summary>
        /// Gets or sets the width of the Report Viewer component.
        /// </summary>        
        [Parameter] public string Width { get; set; } = null!;


        /// <summary>
        /// Gets or sets the name of the report to open.
        /// </summary>
        [Parameter] public string? ReportName { get; init; }

        /// <summary>
        /// Gets or sets an array of parameters to pass to the report.
        /// </summary>
        [Parameter] public Parameter[]? Parameters { get; init; }

        /// <summary>
        /// Gets or sets a value that determines how the report is rendered on the server.
        /// </summary>
        [Parameter] public RenderMode RenderMode { get; init; }

        /// <summary>
        /// Gets or sets the settings of the parameters panel.
        /// </summary>
        [Parameter] public ParametersPanelSettings? ParametersPanelSettings { get; init; }

        /// <summary>
        /// Gets or sets a value that determines whether the report should be executed automatically with the default parameters.
        /// </summary>
        [Parameter] public bool AutoExecuteWithDefaultParams { get; set; }

        /// <summary>
        /// Gets or sets a value that determines the mode to use when the viewer initially displays the report.
        /// </summary>
        [Parameter] public ZoomMode? InitialZoomMode { get; init; }

        /// <summary>
        /// Gets or sets a value that determines the percentage to use when the viewer initially displays the report.
        /// </summary>
        [Parameter] public int? InitialZoomPercentage { get; init; }

        /// <summary>
        /// Gets or sets a value that determines the default side of the viewer where panels are displayed.
        /// </summary>
        [Parameter] public PanelsLocation PanelsLocation { get; init; }

        /// <summary>
        /// Gets or sets a value that determines the Export Dialog's initial settings.
        /// </summary>
        [Parameter] public Dictionary<string, Dictionary<string, ExportSetting>>? DefaultExportSettings { get; init; }

        /// <summary>
        /// Gets or sets a value that determines which exports are displayed in the Export Dialog.
        /// </summary>
        [Parameter] public ExportTypes[]? AvailableExports { get; init; }

        /// <summary>
        /// Gets or sets a value that determines the language to use in the viewer.
        /// </summary>
        [Parameter] public string? Locale { get; init; }

        /// <summary>
        /// Gets or sets a value that determines a serialized locale resource to use in the viewer.
        /// </summary>
        [Parameter] public string? LocaleData { get; init; }

        /// <summary>
        /// Gets or sets a value that determines the URL to a locale resource.
        /// </summary>
        [Parameter] public string? LocaleUri { get; init; }

        /// <summary>
        /// Gets or sets a value that determines whether the viewer is displayed in single-page or continuous scroll mode.
        /// </summary>
        [Parameter] public ViewMode DisplayMode { get; init; }

        /// <summary>
        /// Gets or sets an action to execute after the report is loaded.
        /// </summary>
        [Parameter] public Action<ReportInfo>? ReportLoaded { get; init; }

        /// <summary>
        /// Gets or sets an action to execute for a viewer command. 
        /// </summary>
        [Parameter, Obsolete("This property is obsolete. Use OnAction instead.")]
        public Action<string, object[]>? Action { get; init; }

        /// <summary>
        /// Gets or sets an action to execute for a viewer command.
        /// </summary>
        [Parameter]
        public Func<ActionInfo, ActionResult>? OnAction { get; set; }

        /// <summary>
        /// Gets or sets an action to execute when an error occurs.
        /// </summary>
        [Parameter] public Action<ErrorInfo>? Error { get; init; }

        /// <summary>
        /// Gets or sets a value that determines whether errors are hidden in the viewer.
        /// </summary>
        [Parameter] public bool HideErrors { get; init; }

        /// <summary>
        /// Gets or sets an action to execute when the page document is loaded.
        /// </summary>
        [Parameter] public Action? DocumentLoaded { get; init; }

        /// <summary>
        /// Gets or sets the type of report service that creates and manages report instances when the report is run.
        /// </summary>
        [Parameter] public ReportServiceSettings? ReportService { get; init; }

        /// <summary>
        /// Gets or sets an action to execute when the viewer is initialized.
        /// </summary>
        [Parameter] public Action? ViewerInitialized { get; init; }

        /// <summary>
        /// Gets or sets a value that determines whether the background color of the report should be inferred from the dominant background color of the report items.
        /// </summary>
        [Parameter] public bool AutoBackgroundColor { get; init; }

        /// <summary>
        /// Gets or sets a value that determines whether to create report output for viewing in a web page or to export the report as a plain text table.
        /// </summary>
        [Parameter] public RenderFormat RenderFormat { get; init; }

        /// <summary>
        /// Provides additional actions on toolbars.
        /// </summary>
        public Toolbar Toolbar => _viewer.Toolbar;

        /// <summary>
        /// Gets or sets sidebar layout state.
        /// </summary>
        public Sidebar Sidebar => _viewer.Sidebar;

        /// <summary>
        /// Gets or sets a value that determines which color themes are available.
        /// </summary>
        [Parameter] public ThemeSettings? Themes { get; init; }

        /// <summary>
        /// The style used to display the report.
        /// </summary>
        [Parameter] public ReportItemsStyles ReportItemsStyles { get; init; } = ReportItemsStyles.Html5;

#pragma warning restore CS1591
        #endregion

        #region PublicMethods

        /// <summary>
        /// Asynchronously opens the report.
        /// </summary>
        /// <param name="reportID">The identifier of the report to open.</param>
        /// <param name="parameters">The parameters to pass to the report.</param>
        public async Task OpenReport(string reportID, Parameter[]? parameters = null)
        {
            // Every public method forwards to _viewer, which is null until Render has completed.
            // Calling any of them earlier throws NullReferenceException.
            await _viewer.OpenReport(reportID, parameters);
        }

        /// <summary>
        /// Asynchronously refreshes the report.
        /// </summary>
        public async Task Refresh()
        {
            await _viewer.Refresh();
        }

        /// <summary>
        /// Prints the report in physical print.
        /// </summary>
        public async Task Print()
        {
            await _viewer.Print();
        }

        /// <summary>
        /// Asynchronously goes to the page of the report with the given index.
        /// </summary>
        /// <param name="pageIndex">The page index to display.</param>
        public async Task GoToPage(int pageIndex)
        {
            await _viewer.GoToPage(pageIndex);
        }

        /// <summary>
        /// Asynchronously exports the report into the specified format and selects the path to save the exported document to.
        /// </summary>
        /// <param name="exportType">
        /// One of the <see cref="ExportTypes"/> enumeration values that provides data for export.
        /// </param>
        /// <param name="callback">Callback that receives the rendering result.</param>
        /// <param name="saveAsDialog">
        /// If <c>true</c>, the save as dialog will be opened.
        /// If <c>false</c>, the save as dialog will be shown if <see cref="ExportInfo.Mime"/> matches <c>application/download</c>.
        /// </param>
        /// <param name="settings">The export settings.</param>
        /// <param name="isCancelRequested">
        /// If provided, <see cref="ReportViewer"/> will be polling it during the whole export process lifetime.
        /// If <c>false</c> is returned that means <see cref="ReportViewer"/> should continue.
        /// If <c>true</c> – <see cref="ReportViewer"/> and report rendering are stopped.
        /// </param>
        public async Task Export(ExportTypes exportType, Action<string>? callback = null, bool saveAsDialog = false,
            Dictionary<string, string>? settings = null, Func<bool>? isCancelRequested = null)
        {
            // isCancelRequested is polled during the export; returning true stops both the viewer
            // and report rendering.
            await _viewer.Export(exportType, callback, saveAsDialog, settings, isCancelRequested);
        }

        /// <summary>
        /// Returns the current page of the displayed report.
        /// </summary>
        public async ValueTask<int> CurrentPage()
        {
            return await _viewer.CurrentPage();
        }

        /// <summary>
        /// Asynchronously performs a search for any text string.
        /// </summary>
        /// <param name="searchTerm">The text to search for.</param>
        /// <param name="searchOptions">The options of search.</param>
        /// <param name="callback">The callback to pass the search result pages range.</param>
        public async Task Search(string searchTerm, SearchOptions? searchOptions = null, Action<List<SearchResult>>? callback = null)
        {
            await _viewer.Search(searchTerm, searchOptions, callback);
        }

        /// <summary>
        /// Returns TOC of the displayed report.
        /// </summary>
        public async ValueTask<BookmarkInfo?> GetToc()
        {
            return await _viewer.GetToc();
        }

        /// <summary>
        /// Returns page count of the displayed report.
        /// </summary>
        public async ValueTask<int> PageCount()
        {
            return await _viewer.PageCount();
        }

        /// <summary>
        /// Gets the current theme.
        /// </summary>
        public async ValueTask<ColorTheme> GetTheme()
        {
            return await _viewer.GetTheme();
        }

        /// <summary>
        /// Changes the current <see cref="ColorTheme"/>.
        /// </summary>
        /// <param name="theme">The color theme to switch to.</param>
        public async Task SetTheme(ColorTheme theme)
        {
            await _viewer.SetTheme(theme);
        }

        /// <summary>
        /// Asynchronously performs the "Back To Parent" button action.
        /// </summary>
        public async Task BackToParent()
        {
            await _viewer.BackToParent();
        }

        #endregion

        #region Functionality

        private readonly string _viewerId = "reportViewer" + Interlocked.Increment(ref _index);
        private static int _index;
        private JsViewer _viewer = null!;

        /// <summary>
        /// Initializes ActiveReports blazor viewer
        /// </summary>
        public async Task Render(IJSRuntime jSRuntime, string element, InitializationOptions options)
        {
            // This overwrites ReportService on the options object passed in, so the caller's
            // InitializationOptions instance sees the resolved settings after the call.
            options.ReportService = MakeReportServiceSettings(options.ReportService);
            // Static web assets of a Razor class library are served under "_content/<assembly
            // name>/". The script path and the stylesheet link both depend on the assembly name
            // staying the same.
            // _viewer is assigned before InitJsViewer runs. If initialization throws, DisposeAsync
            // can still release the imported module.
            _viewer = new JsViewer(await jSRuntime.InvokeAsync<IJSObjectReference>("import", "./_content/" + typeof(ReportViewer).Assembly.GetName().Name + "/viewerWrapper.js"));
            await _viewer.InitJsViewer("#" + element, options);
            // ViewerInitialized is raised only after the JS viewer has finished initializing, so
            // handlers may call the public methods.
            ViewerInitialized?.Invoke();
        }

        /// <inheritdoc />
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // JS interop and the target element exist only after the component has rendered, so
            // initialization happens once, on the first render. Parameter values are read into the
            // options at that moment only.
            if (firstRender)
                await Render(JSRuntime, _viewerId, MakeInitOptions());
        }

        private InitializationOptions MakeInitOptions()
        {
            // This object is the only channel through which component parameters reach the JS
            // viewer. A new parameter has no effect unless it is also copied here.
            return new InitializationOptions
            {
                ReportService = ReportService,
                ReportID = ReportName,
                RenderMode = RenderMode,
                ReportParameters = Parameters,
                ParametersPanel = ParametersPanelSettings,
                AutoExecuteWithDefaultParams = AutoExecuteWithDefaultParams,
                InitialZoomMode = new InitialZoomMode { Mode = InitialZoomMode, Percentage = InitialZoomPercentage },
                PanelsLocation = PanelsLocation,
                DefaultExportSettings = DefaultExportSettings,
                AvailableExports = AvailableExports,
                Locale = Locale,
                LocaleData = LocaleData,
                LocaleUri = LocaleUri,
                DisplayMode = DisplayMode,
                ReportLoaded = ReportLoaded,
                Action = Action,
                OnAction = OnAction,
                Error = Error,
                HideErrors = HideErrors,
                DocumentLoaded = DocumentLoaded,
                AutoBackgroundColor = AutoBackgroundColor,
                RenderFormat = RenderFormat,
                Themes = Themes,
                ReportItemsStyles = ReportItemsStyles,
            };
        }

        /// <summary>
        /// Works out the final service address. A null or empty Url falls back to the relative
        /// "api/reporting" path. An absolute Url has "api/reporting" resolved against it. Any other
        /// non-empty Url, such as a relative one, is returned as the same instance, unchanged.
        /// </summary>
        private ReportServiceSettings? MakeReportServiceSettings(ReportServiceSettings? reportService)
        {
            // A whitespace-only Url is not treated as empty here; it goes on to the absolute-URI
            // check.
            if (reportService is null || string.IsNullOrEmpty(reportService.Url))
            {
                // Fallback settings still carry the caller's SecurityToken and OnRequest, so
                // leaving Url empty does not drop authentication or request hooks.
                return new ReportServiceSettings
                {
                    Url = "api/reporting",
                    SecurityToken = reportService?.SecurityToken,
                    OnRequest = reportService?.OnRequest
                };
            }

            if (Uri.TryCreate(reportService.Url, UriKind.Absolute, out Uri? uri))
            {
                var url = new Uri(uri, "api/reporting");
                // A new settings object is built rather than editing the caller's instance, so the
                // ReportService parameter keeps the Url it was given.
                return new ReportServiceSettings
                {
                    Url = url.AbsoluteUri,
                    SecurityToken = reportService.SecurityToken,
                    OnRequest = reportService.OnRequest
                };
            }

            // Relative, non-empty URLs are passed on as given, without "api/reporting" appended.
            return reportService;
        }

        /// <inheritdoc />
        async ValueTask IAsyncDisposable.DisposeAsync()
        {
            // _viewer stays null when the component is disposed before its first render completes,
            // for example during prerendering. In that case there is no JS module to release.
            if (_viewer != null) await _viewer.DisposeAsync();
        }

        #endregion

    }
}
