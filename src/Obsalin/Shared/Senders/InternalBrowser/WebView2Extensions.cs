/*
 * Registers each given URL pattern as a web resource request filter on the browser's core, all
 * with one context; the core must already be initialized.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Obsalin.Shared.Senders.InternalBrowser
{
    public static class WebView2Extensions
    {
        public static void InitFilterUrl(this WebView2 browser, string[] filterUrls, CoreWebView2WebResourceContext context)
        {
            foreach (var url in filterUrls)
            {
                browser.CoreWebView2.AddWebResourceRequestedFilter(url, context);
            }
        }
    }
}
