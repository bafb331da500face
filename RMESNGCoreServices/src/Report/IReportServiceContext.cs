/*
 * Groups the two report service contracts behind get-only properties, so callers reach both
 * through one object.
 */
namespace R_MES.NG.Core.Services.Report
{
    public interface IReportServiceContext
    {
        IPerspektifReportService PerspektifReportService { get; }
        ISeriLotReportService SeriLotReportService { get; }
    }
}
