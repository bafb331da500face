/*
 * Reads stock slips from the ERP repository context by firm, period and slip id. The header comes
 * from the StokFisi repository and the lines come from the separate line repository, queried by
 * the slip id. The report picks one line from that list by its Id.
 */
using System.Collections.Generic;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Core.Services;
using R_MES.NG.Core.Services.ERP;
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Infrastructure.Services.ERP
{
    public class StokFisiService : ERPServiceBase, IStokFisiService
    {
        public StokFisiService(IServiceContext serviceContext, IERPRepositoryContext erpRepositoryContext) : base(serviceContext,erpRepositoryContext)
        {
        }

        public StokFisi IdIleStokFisiBul(int firmaNo, int donemNo, int id)
        {
            return ERPRepositoryContext.StokFisiRepository.IdIleBul(firmaNo, donemNo, id);
        }

        public List<StokFisiSatiri> IdIleStokFisiSatirlariniBul(int firmaNo, int donemNo, int id)
        {
            return ERPRepositoryContext.StokFisiSatiriRepository.FisIdIleBul(firmaNo, donemNo, id);
        }
    }
}
