/*
 * Produces the Perspektif report by passing options to the report repository, and substitutes a
 * default PerspektifReportOptions when options is null, so the repository always receives an
 * object.
 */
namespace R_MES.NG.Infrastructure.Services.Report
{
    using Core.Repositories.Report;
    using Core.Services;
    using Core.Services.Report;
    using Models.Report;

    /// <inheritdoc />
    public class PerspektifReportService : ReportServiceBase, IPerspektifReportService
    {
        public PerspektifReportService(IServiceContext serviceContext, IReportRepositoryContext reportRepositoryContext) : base(serviceContext, reportRepositoryContext) { }

        /// <inheritdoc />
        public PerspektifReportModel GetReport(PerspektifReportOptions options)
        {
            return ReportRepositoryContext.PerspektifReportRepository.GetReport(options ?? new PerspektifReportOptions());
        }
    }
}
