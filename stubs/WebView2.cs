// Stand-in for the WebView2 control, whose Edge renderer does not run here.
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext
    {
        All
    }

    public class CoreWebView2
    {
        public List<string> Filters { get; } = new List<string>();

        /// <summary>
        /// Only records the pattern and ignores the context, unlike WebView2, where matching
        /// requests raise WebResourceRequested.
        /// </summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext context)
        {
            Filters.Add(uri);
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        public Core.CoreWebView2 CoreWebView2 { get; private set; }

        /// <summary>
        /// Completes at once with a bare core and starts no browser, unlike WebView2, which
        /// initializes the Edge runtime asynchronously.
        /// </summary>
        public Task EnsureCoreWebView2Async()
        {
            CoreWebView2 = new Core.CoreWebView2();
            return Task.FromResult(0);
        }
    }
}
