/*
 * Reads Firma records from the Firma repository of the ERP repository context, returning either
 * the whole list or one record by id.
 */
using System;
using System.Collections.Generic;
using R_MES.NG.Core.Repositories.ERP;
using R_MES.NG.Core.Services;
using R_MES.NG.Core.Services.ERP;
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Infrastructure.Services.ERP
{
    public class FirmaService : ERPServiceBase, IFirmaService
    {
        public FirmaService(IServiceContext serviceContext, IERPRepositoryContext erpRepositoryContext) : base(serviceContext, erpRepositoryContext)
        {
        }

        public List<Firma> FirmalariAl()
        {
            return ERPRepositoryContext.FirmaRepository.Listele();
        }

        public Firma IdIleFirmaBul(int id)
        {
            // An id of zero or less is rejected with ArgumentOutOfRangeException before the
            // repository is called; for example, id 0 throws.
            if (id <= 0)
                throw new ArgumentOutOfRangeException(nameof(id));

            return ERPRepositoryContext.FirmaRepository.IdIleBul(id);
        }
    }
}
