/*
 * Groups the RMES repositories behind one context that also declares BeginTransaction,
 * HasTransaction, Accept and Rollback, so callers reach every repository and the transaction calls
 * through a single object.
 */
namespace R_MES.NG.Core.Repositories.RMES
{
    public interface IRMESRepositoryContext
    {
        IBolumRepository BolumRepository { get; }
        IIstasyonRepository IstasyonRepository { get; }
        IKullaniciRepository KullaniciRepository { get; }
        IOperasyonRepository OperasyonRepository { get; }
        IOperatorRepository OperatorRepository { get; }
        IOperatorHareketiRepository OperatorHareketiRepository { get; }
        /// <summary>
        /// This is the RMES ISeriLotRepository of this namespace, not the ERP interface of the same
        /// name.
        /// </summary>
        ISeriLotRepository SeriLotRepository { get; }
        IUretimRepository UretimRepository { get; }
        IUretimDetayRepository UretimDetayRepository { get; }
        IUretimMamulRepository UretimMamulRepository { get; }
        IUretimOperasyonRepository UretimOperasyonRepository { get; }

        void BeginTransaction();
        bool HasTransaction();
        void Accept();
        void Rollback();
    }
}
