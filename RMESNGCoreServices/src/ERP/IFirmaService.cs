/*
 * Declares listing every Firma record and finding one of them by its id.
 */
using System.Collections.Generic;
using R_MES.NG.Models.ERP;

namespace R_MES.NG.Core.Services.ERP
{
    public interface IFirmaService
    {
        List<Firma> FirmalariAl();
        Firma IdIleFirmaBul(int id);
    }
}
