/*
 * Wraps a JavaScript report viewer object for Blazor. Each C# call forwards to a named JS function
 * through the IJSObjectReference, and events come back through a DotNetObjectReference to this
 * instance. InitJsViewer must run first: it stores the options whose delegates the handler methods
 * call, and it gives JS the reference for calling back. Export and Search keep their callbacks in
 * fields until JS calls ExportCallback, IsCancelRequested or SearchCallback. DisposeAsync destroys
 * the JS viewer and then releases the .NET-side objects.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace GrapeCity.ActiveReports.Blazor.Viewer.Internal
{
    internal class JsViewer : IAsyncDisposable
    {
        private readonly IJSObjectReference jsViewer;
        private readonly DotNetObjectReference<JsViewer> jsViewerRef;

        /// <summary>
        /// Null until InitJsViewer runs. The handler methods read it without a null check, so they
        /// rely on initialization having happened first.
        /// </summary>
        private InitializationOptions initializationOptions;

        public readonly Toolbar Toolbar;
        public readonly Sidebar Sidebar;

        public JsViewer(IJSObjectReference jsInstance)
        {
            jsViewer = jsInstance;
            Toolbar = new Toolbar(jsViewer);
            Sidebar = new Sidebar(jsViewer);
            // JS gets this in InitJsViewer and uses it to call the [JSInvokable] methods below.
            // DisposeAsync releases it.
            jsViewerRef = DotNetObjectReference.Create(this);
        }

        public async Task InitJsViewer(string element, InitializationOptions options)
        {
            initializationOptions = options;
            // The .NET reference is passed with the options so JS can raise events on this
            // instance.
            await jsViewer.InvokeVoidAsync("initJsViewer", element, options, jsViewerRef);
        }

        public async ValueTask<int> CurrentPage()
        {
            return await jsViewer.InvokeAsync<int>("currentPage");
        }

        public async ValueTask<int> PageCount()
        {
            return await jsViewer.InvokeAsync<int>("pageCount");
        }

        public async Task OpenReport(string reportId, Parameter[] parameters)
        {
            await jsViewer.InvokeVoidAsync("openReport", reportId, parameters);
        }

        public async Task Refresh()
        {
            await jsViewer.InvokeVoidAsync("refresh");
        }

        public async Task Print()
        {
            await jsViewer.InvokeVoidAsync("print");
        }

        public async Task GoToPage(int pageNumber)
        {
            await jsViewer.InvokeVoidAsync("goToPage", pageNumber);
        }

        public async Task BackToParent()
        {
            await jsViewer.InvokeVoidAsync("backToParent");
        }

        public async ValueTask<BookmarkInfo> GetToc()
        {
            return await jsViewer.InvokeAsync<BookmarkInfo>("getToc");
        }

        public async ValueTask<ColorTheme> GetTheme()
        {
            return await jsViewer.InvokeAsync<ColorTheme>("getTheme");
        }

        public async Task SetTheme(ColorTheme theme)
        {
            await jsViewer.InvokeVoidAsync("setTheme", theme);
        }

        /// <summary>
        /// Only one callback of each kind is held. Calling Export again before the first export
        /// finishes replaces both delegates, so later calls from JS go to the newest ones.
        /// </summary>
        private Action<string> exportCallback;
        private Func<bool> cancelCallback;
        public async Task Export(ExportTypes exportType, Action<string> callback, bool saveAsDialog, Dictionary<string, string> settings, Func<bool> isCancelRequested)
        {
            exportCallback = callback;
            cancelCallback = isCancelRequested;
            await jsViewer.InvokeVoidAsync("exportReport", exportType, saveAsDialog, settings);
        }

        [JSInvokable]
        public void ExportCallback(string uri)
        {
            exportCallback?.Invoke(uri);
        }

        [JSInvokable]
        public bool IsCancelRequested()
        {
            // With no cancel delegate supplied this returns false, so the export is never reported
            // as cancelled.
            return cancelCallback != null && cancelCallback();
        }

        private Action<List<SearchResult>> searchCallback;

        public async Task Search(string searchTerm, SearchOptions searchOptions, Action<List<SearchResult>> callback)
        {
            // Search results arrive later through SearchCallback, not as the return value of this
            // call.
            searchCallback = callback;
            await jsViewer.InvokeVoidAsync("search", searchTerm, searchOptions);
        }

        [JSInvokable]
        public void SearchCallback(List<SearchResult> result)
        {
            searchCallback?.Invoke(result);
        }

        #region ViewerHandlers

        [JSInvokable]
        public void ReportLoaded(ReportInfo reportInfo) => initializationOptions.ReportLoaded?.Invoke(reportInfo);

        [JSInvokable]
        public void Action(string actionType, object[] actionParams) => initializationOptions.Action?.Invoke(actionType, actionParams);

        [JSInvokable]
        public void Error(ErrorInfo arg) => initializationOptions.Error?.Invoke(arg);

        [JSInvokable]
        public Task<ActionResult> OnAction(ActionInfo request)
        {
            // With no handler, the method returns Cancel = false and lets the JS viewer go on with
            // the action.
            if (initializationOptions.OnAction != null)
            {
                return Task.FromResult(initializationOptions.OnAction?.Invoke(request));
            }

            return Task.FromResult(new ActionResult { Cancel = false });
        }

        [JSInvokable]
        public Task<OnRequestInfo> OnRequest(OnRequestInfo request)
        {
            // With no ReportService handler, the request is sent back to JS unchanged.
            if (initializationOptions.ReportService?.OnRequest != null)
            {
                return Task.FromResult(initializationOptions.ReportService?.OnRequest?.Invoke(request));
            }

            return Task.FromResult(request);
        }

        [JSInvokable]
        public void DocumentLoaded()
        {
            initializationOptions.DocumentLoaded?.Invoke();
        }
        #endregion

        public async ValueTask DisposeAsync()
        {
            // JSDisconnectedException is ignored when the circuit to the browser is already gone.
            // The .NET references below are still disposed in that case.
            try
            {
                if(jsViewer != null)
                {
                    // Destroy runs before the object reference is disposed, because the reference
                    // can't be used after disposal.
                    await jsViewer.InvokeVoidAsync("destroy");
                    await jsViewer.DisposeAsync();
                }
            }
            catch (JSDisconnectedException)
            {
            }
            jsViewerRef.Dispose();
            Toolbar.Dispose();
        }
    }
}
