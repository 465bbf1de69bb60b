// The script side of ReportViewer. The component imports this module and calls its exports
// through JS interop; the module drives the script viewer (jsViewer.min.js, served beside it) and
// calls .NET back on the [JSInvokable] methods of JsViewer and of the toolbar items' invoker.

let viewer = null;
let viewerRef = null;

export async function initJsViewer(selector, options, dotNetRef) {
    const { create } = await import('./jsViewer.min.js');
    const call = (method, ...args) => dotNetRef.invokeMethodAsync(method, ...args);
    viewerRef = dotNetRef;
    viewer = create(document.querySelector(selector), {
        ...options,
        reportService: { ...options.reportService, onRequest: info => call('OnRequest', info) },
        reportLoaded: reportInfo => call('ReportLoaded', reportInfo),
        documentLoaded: () => call('DocumentLoaded'),
        error: errorInfo => call('Error', errorInfo),
        onAction: actionInfo => call('OnAction', actionInfo),
        action: (actionType, actionParams) => call('Action', actionType, actionParams),
    });
}

export const openReport = (reportId, parameters) => viewer.openReport(reportId, parameters);
export const refresh = () => viewer.refresh();
export const print = () => viewer.print();
export const goToPage = pageNumber => viewer.goToPage(pageNumber);
export const currentPage = () => viewer.currentPage();
export const pageCount = () => viewer.pageCount();
export const backToParent = () => viewer.backToParent();
export const getToc = () => viewer.toc();
export const getTheme = () => viewer.getTheme();
export const setTheme = theme => viewer.setTheme(theme);

export async function exportReport(exportType, saveAsDialog, settings) {
    const uri = await viewer.export(exportType, {
        saveAsDialog,
        settings,
        isCancelRequested: () => viewerRef.invokeMethodAsync('IsCancelRequested'),
    });
    if (uri) await viewerRef.invokeMethodAsync('ExportCallback', uri);
}

export async function search(searchTerm, searchOptions) {
    await viewerRef.invokeMethodAsync('SearchCallback', viewer.search(searchTerm, searchOptions));
}

export function destroy() {
    viewer?.destroy();
    viewer = viewerRef = null;
}

export const toolbarToggle = show => viewer.toolbar.toggle(show);
export const sidebarToggle = show => viewer.sidebar.toggle(show);

// Each toolbar item calls .NET back through its set's invoker, by the item's key.
function withCallbacks(item, invokerRef) {
    return {
        ...item,
        action: () => invokerRef.invokeMethodAsync('Action', item.key),
        onUpdate: () => invokerRef.invokeMethodAsync('OnUpdate', item.key),
    };
}

export const toolbarAddItem = (item, type, invokerRef) => viewer.toolbar.addItem(type, withCallbacks(item, invokerRef));
export const toolbarUpdateItem = (item, type, invokerRef) => viewer.toolbar.updateItem(type, withCallbacks(item, invokerRef));
export const toolbarRemoveItem = (key, type) => viewer.toolbar.removeItem(type, key);
export const toolbarGetKeys = type => viewer.toolbar.getKeys(type);
export const toolbarLayout = (keys, type) => viewer.toolbar.layout(type, keys);
