/*
 * Composition root for the service layer: from three repository contexts it builds the RMES, ERP
 * and report service groups and exposes them. It passes itself as the parent, so any service can
 * reach the other groups. All three arguments are required.
 */
namespace R_MES.NG.Infrastructure.Services
{
    using System;
    using Core.Repositories.ERP;
    using Core.Repositories.Report;
    using Core.Repositories.RMES;
    using Core.Services;
    using Core.Services.ERP;
    using Core.Services.Report;
    using Core.Services.RMES;
    using ERP;
    using Report;
    using RMES;

    /// <inheritdoc />
    public class ServiceContext : IServiceContext
    {
        /// <inheritdoc />
        public IRMESServiceContext RMESServiceContext { get; }

        /// <inheritdoc />
        public IERPServiceContext ERPServiceContext { get; }

        /// <inheritdoc />
        public IReportServiceContext ReportServiceContext { get; }

        /// <summary>
        /// Servislerin kullanacağı veritabanı işlemlerinin <see cref="IRMESRepositoryContext"/>,
        /// <see cref="IERPRepositoryContext"/> ve <see cref="IReportRepositoryContext"/> referansını alır.
        /// </summary>
        public ServiceContext(IRMESRepositoryContext rmesRepositoryContext, IERPRepositoryContext erpRepositoryContext, IReportRepositoryContext reportRepositoryContext)
        {
            if (rmesRepositoryContext == null) throw new ArgumentNullException(nameof(rmesRepositoryContext));
            if (erpRepositoryContext == null) throw new ArgumentNullException(nameof(erpRepositoryContext));
            if (reportRepositoryContext == null) throw new ArgumentNullException(nameof(reportRepositoryContext));

            // Construction order matters: this object is passed on before its constructor
            // finishes, so while the RMES services are built the ERP and report properties are
            // still null, and the ERP services see the report property as null; cross-group access
            // works only after this constructor returns.
            RMESServiceContext = new RMESServiceContext(this, rmesRepositoryContext);
            ERPServiceContext = new ERPServiceContext(this, erpRepositoryContext);
            ReportServiceContext = new ReportServiceContext(this, reportRepositoryContext);
        }
    }
}
