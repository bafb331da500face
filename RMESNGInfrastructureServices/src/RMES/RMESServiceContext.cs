/*
 * Builds and exposes the nine RMES service objects, creating each one once in the constructor and
 * handing all of them the same parent service context and the same repository context. The
 * services therefore share one data-access object, and each can reach the others, including the
 * ERP and report groups, through the parent context.
 */
namespace R_MES.NG.Infrastructure.Services.RMES
{
    using System;
    using Core.Repositories.RMES;
    using Core.Services;
    using Core.Services.RMES;
    using RMES;

    /// <inheritdoc />
    public class RMESServiceContext : IRMESServiceContext
    {
        /// <inheritdoc />
        public IBolumService BolumService { get; }

        /// <inheritdoc />
        public IIstasyonService IstasyonService { get; }

        /// <inheritdoc />
        public IKullaniciService KullaniciService { get; }

        /// <inheritdoc />
        public IOperasyonService OperasyonService { get; }

        /// <inheritdoc />
        public IOperatorService OperatorService { get; }

        /// <inheritdoc />
        public IOperatorHareketiService OperatorHareketiService { get; }

        /// <inheritdoc />
        public ISeriLotService SeriLotService { get; }

        /// <inheritdoc />
        public IUretimService UretimService { get; }

        /// <inheritdoc />
        public IUretimOperasyonService UretimOperasyonService { get; }

        /// <summary>
        /// The properties are get-only and are set only here, so the same instances serve for the
        /// lifetime of this context.
        /// </summary>
        public RMESServiceContext(IServiceContext serviceContext, IRMESRepositoryContext rmesRepositoryContext)
        {
            if (serviceContext == null) throw new ArgumentNullException(nameof(serviceContext));
            if (rmesRepositoryContext == null) throw new ArgumentNullException(nameof(rmesRepositoryContext));
            // When ServiceContext creates this object, its ERPServiceContext and
            // ReportServiceContext are not yet assigned, so a service constructor here must not
            // read them; KullaniciService reaches the ERP side only inside its methods.
            BolumService = new BolumService(serviceContext, rmesRepositoryContext);
            KullaniciService = new KullaniciService(serviceContext, rmesRepositoryContext);
            IstasyonService = new IstasyonService(serviceContext, rmesRepositoryContext);
            OperasyonService = new OperasyonService(serviceContext, rmesRepositoryContext);
            OperatorService = new OperatorService(serviceContext, rmesRepositoryContext);
            OperatorHareketiService = new OperatorHareketiService(serviceContext, rmesRepositoryContext);
            SeriLotService = new SeriLotService(serviceContext, rmesRepositoryContext);
            UretimService = new UretimService(serviceContext, rmesRepositoryContext);
            UretimOperasyonService = new UretimOperasyonService(serviceContext, rmesRepositoryContext);
        }
    }
}
