/*
 * Builds a PerspektifReportModel from PerspektifReportOptions.
 */
using R_MES.NG.Models.Report;

namespace R_MES.NG.Core.Repositories.Report
{
    public interface IPerspektifReportRepository
    {
        PerspektifReportModel GetReport(PerspektifReportOptions options);
    }
}
