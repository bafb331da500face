/*
 * Forwards serial/lot queries, each scoped by firm and period numbers, to the ERP repository
 * context. It returns either one SeriLot by id or a filtered list of SeriLotHareketi from the
 * movement repository. The report service uses both, resolving each movement's SeriLotId through
 * IdIleSeriLotBul.
 */
using System.Collections.Generic;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Core.Services;
using R_MES.NG.Core.Services.ERP;
using R_MES.NG.Models.ERP;
using R_MES.NG.Models.ERP.Filter;

namespace R_MES.NG.Infrastructure.Services.ERP
{
    public class SeriLotService : ERPServiceBase, ISeriLotService
    {
        public SeriLotService(IServiceContext serviceContext, IERPRepositoryContext erpRepositoryContext) : base(serviceContext, erpRepositoryContext)
        {
        }

        public SeriLot IdIleSeriLotBul(int firmaNo, int donemNo, int id)
        {
            return ERPRepositoryContext.SeriLotRepository.IdIleBul(firmaNo, donemNo, id);
        }

        public List<SeriLotHareketi> FiltreIleHareketBul(int firmaNo, int donemNo, SeriLotHareketiOptions options)
        {
            return ERPRepositoryContext.SeriLotHareketiRepository.FiltreIleBul(firmaNo, donemNo, options);
        }
    }
}
