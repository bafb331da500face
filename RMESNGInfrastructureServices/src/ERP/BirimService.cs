/*
 * Looks up a single Birim record by firm number and id, passing both straight to the Birim
 * repository of the shared ERP repository context without any checks.
 */
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Core.Services;
using R_MES.NG.Core.Services.ERP;
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Infrastructure.Services.ERP
{
    public class BirimService : ERPServiceBase, IBirimService
    {
        public BirimService(IServiceContext serviceContext, IERPRepositoryContext erpRepositoryContext) : base(serviceContext,erpRepositoryContext)
        {
        }

        public Birim IdIleBirimBul(int firmaNo, int id)
        {
            return ERPRepositoryContext.BirimRepository.IdIleBul(firmaNo, id);
        }
    }
}
