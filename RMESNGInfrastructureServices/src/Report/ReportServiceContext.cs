/*
 * Creates the two report services once, gives both the same parent service context and report
 * repository context, and exposes them through get-only properties. Null arguments are refused
 * before any service is built.
 */
namespace R_MES.NG.Infrastructure.Services.Report
{
    using System;
    using Core.Repositories.Report;
    using Core.Services;
    using Core.Services.Report;

    /// <inheritdoc />
    public class ReportServiceContext : IReportServiceContext
    {
        /// <inheritdoc />
        public IPerspektifReportService PerspektifReportService { get; }

        /// <inheritdoc />
        public ISeriLotReportService SeriLotReportService { get; }

        public ReportServiceContext(IServiceContext serviceContext, IReportRepositoryContext reportRepositoryContext)
        {
            if (serviceContext == null) throw new ArgumentNullException(nameof(serviceContext));
            if (reportRepositoryContext == null) throw new ArgumentNullException(nameof(reportRepositoryContext));
            // ReportServiceBase only stores the parent reference, so its incomplete state at this
            // point is never read.
            PerspektifReportService = new PerspektifReportService(serviceContext, reportRepositoryContext);
            SeriLotReportService = new SeriLotReportService(serviceContext, reportRepositoryContext);
        }
    }
}
