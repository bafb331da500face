namespace R_MES.NG.Infrastructure.Services.Report
{
    using System;
    using Core.Repositories.Report;
    using Core.Services;

    /// <summary>
    /// Rapor servislerinin temel sınıfı
    /// </summary>
    public abstract class ReportServiceBase
    {
        /// <summary>
        /// Servis bağlamı
        /// </summary>
        protected readonly IServiceContext ServiceContext;

        /// <summary>
        /// Veritabanı işlemlerinin referansı
        /// </summary>
        protected readonly IReportRepositoryContext ReportRepositoryContext;

        /// <summary>
        /// Raporlama servislerinde kullanılacak temel bileşenler
        /// </summary>
        public ReportServiceBase(IServiceContext serviceContext, IReportRepositoryContext reportRepositoryContext)
        {
            // Every report service depends on both references, so a null one fails at
            // construction.
            if (serviceContext == null) throw new ArgumentNullException(nameof(serviceContext));
            if (reportRepositoryContext == null) throw new ArgumentNullException(nameof(reportRepositoryContext));

            // These are readonly and set only here.
            ServiceContext = serviceContext;
            ReportRepositoryContext = reportRepositoryContext;
        }
    }
}
