/*
 * Forwards Malzeme queries to the Malzeme repository of the ERP repository context. It returns
 * either one record by firm and id, or a stock quantity by firm, period, material id and ambar
 * number.
 */
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Core.Services;
using R_MES.NG.Core.Services.ERP;
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Infrastructure.Services.ERP
{
    public class MalzemeService : ERPServiceBase, IMalzemeService
    {
        public MalzemeService(IServiceContext serviceContext, IERPRepositoryContext erpRepositoryContext) : base(serviceContext,erpRepositoryContext)
        {
        }

        public Malzeme IdIleMalzemeBul(int firmaNo, int id)
        {
            return ERPRepositoryContext.MalzemeRepository.IdIleBul(firmaNo, id);
        }

        /// <summary>
        /// The report service calls this with ambarNo -1.
        /// </summary>
        public double StokMiktariniAl(int firmaNo, int donemNo, int id, short ambarNo)
        {
            return ERPRepositoryContext.MalzemeRepository.StokMiktariniAl(firmaNo, donemNo, id, ambarNo);
        }
    }
}
