/*
 * Declares one reporting contract that turns PerspektifReportOptions into a PerspektifReportModel.
 */
using R_MES.NG.Models.Report;

namespace R_MES.NG.Core.Services.Report
{
    public interface IPerspektifReportService
    {
        PerspektifReportModel GetReport(PerspektifReportOptions options);
    }
}
