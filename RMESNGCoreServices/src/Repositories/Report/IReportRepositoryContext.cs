/*
 * Context with a single member, the PerspektifReportRepository.
 */
namespace R_MES.NG.Core.Repositories.Report
{
    public interface IReportRepositoryContext
    {
        IPerspektifReportRepository PerspektifReportRepository { get; }
    }
}
