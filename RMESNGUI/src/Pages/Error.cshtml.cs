/*
 * Backs the error page that the exception handler shows outside development, and exposes a request
 * id for the failed request. The ResponseCache settings keep the page from being stored by any
 * cache.
 */
using System.Diagnostics;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Logging;

namespace R_MES.NG.UI.Pages
{
    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    [IgnoreAntiforgeryToken]
    public class ErrorModel : PageModel
    {
        private readonly ILogger<ErrorModel> _logger;

        public ErrorModel(ILogger<ErrorModel> logger)
        {
            _logger = logger;
        }

        public string RequestId { get; set; }

        public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);

        public void OnGet()
        {
            // Uses the current Activity id when one exists, otherwise the request's
            // TraceIdentifier.
            RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier;
        }

        /// <summary>
        /// A failed POST is re-executed here as a POST, and gets the same page.
        /// </summary>
        public void OnPost() => OnGet();
    }
}
