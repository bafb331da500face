/*
 * Adds SonOperasyonOperatorHareketiniAl, keyed by operatorId and uretimOperasyonId, to the
 * IRepositoryBase calls for OperatorHareketi.
 */
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Repositories.RMES
{
    public interface IOperatorHareketiRepository : IRepositoryBase<OperatorHareketi>
    {
        OperatorHareketi SonOperasyonOperatorHareketiniAl(int operatorId, int uretimOperasyonId);
    }
}
