/*
 * Returns a Firma list with Listele, or one Firma by id.
 */
using System.Collections.Generic;
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Core.Repositories.ERP
{
    public interface IFirmaRepository
    {
        List<Firma> Listele();
        Firma IdIleBul(int id);
    }
}
