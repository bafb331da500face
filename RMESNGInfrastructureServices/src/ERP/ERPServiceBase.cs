/*
 * Holds the two contexts shared by the ERP services derived from it. A null for either one throws
 * ArgumentNullException at construction, so derived services can use ServiceContext and
 * ERPRepositoryContext without checking for null.
 */
using System;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Core.Services;
using R_MES.NG.Core.Services.ERP;

namespace R_MES.NG.Infrastructure.Services.ERP
{
    public abstract class ERPServiceBase
    {
        protected readonly IServiceContext ServiceContext;
        protected readonly IERPRepositoryContext ERPRepositoryContext;

        public ERPServiceBase(IServiceContext serviceContext, IERPRepositoryContext erpRepositoryContext)
        {
            ServiceContext = serviceContext ?? throw new ArgumentNullException(nameof(serviceContext));
            ERPRepositoryContext = erpRepositoryContext ?? throw new ArgumentNullException(nameof(erpRepositoryContext));
        }
    }
}
