/*
 * Serves one authenticated GET endpoint that binds PerspektifReportOptions from the query string
 * and returns the report built by PerspektifReportService.
 */
using R_MES.NG.Core.Services;
using R_MES.NG.Models.Report;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace R_MES.NG.UI.Controllers
{
    [Route("api/report/perspektif")]
    [ApiController]
    [Authorize]
    public class PerspektifReportController : ControllerBase
    {
        IServiceContext _serviceContext;

        public PerspektifReportController(IServiceContext serviceContext)
        {
            _serviceContext = serviceContext;
        }

        [HttpGet]
        public ActionResult<PerspektifReportModel> Get([FromQuery]PerspektifReportOptions options)
        {
            // The PerspektifReportModel converts implicitly to ActionResult, so it becomes the
            // response body.
            return _serviceContext.ReportServiceContext.PerspektifReportService.GetReport(options);
        }
    }
}
