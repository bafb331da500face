/*
 * Creates one instance of each of the five ERP services when constructed and exposes them as
 * read-only properties. All five receive the same service context and ERP repository context, so
 * they read through the same repositories.
 */
using System;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Core.Services;
using R_MES.NG.Core.Services.ERP;

namespace R_MES.NG.Infrastructure.Services.ERP
{
    public class ERPServiceContext : IERPServiceContext
    {
        public IBirimService BirimService { get; }
        public IFirmaService FirmaService { get; }
        public IMalzemeService MalzemeService { get; }
        public ISeriLotService SeriLotService { get; }
        public IStokFisiService StokFisiService { get; }

        public ERPServiceContext(IServiceContext serviceContext, IERPRepositoryContext erpRepositoryContext)
        {
            // Both arguments are checked here before any service is built, so a null fails at once
            // instead of inside the first service's base constructor.
            if (serviceContext == null)
                throw new ArgumentNullException(nameof(serviceContext));
            if (erpRepositoryContext == null)
                throw new ArgumentNullException(nameof(erpRepositoryContext));

            BirimService = new BirimService(serviceContext, erpRepositoryContext);
            FirmaService = new FirmaService(serviceContext, erpRepositoryContext);
            MalzemeService = new MalzemeService(serviceContext, erpRepositoryContext);
            SeriLotService = new SeriLotService(serviceContext, erpRepositoryContext);
            StokFisiService = new StokFisiService(serviceContext, erpRepositoryContext);
        }
    }
}
