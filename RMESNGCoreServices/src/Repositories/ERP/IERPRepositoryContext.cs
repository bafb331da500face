/*
 * Groups the seven ERP repositories as read-only properties so that one context object supplies
 * them all; unlike the RMES context, it declares no transaction calls.
 */
namespace R_MES.NG.Core.Repositories.ERP
{
    public interface IERPRepositoryContext
    {
        IBirimRepository BirimRepository { get; }
        IFirmaRepository FirmaRepository { get; }
        IMalzemeRepository MalzemeRepository { get; }
        ISeriLotRepository SeriLotRepository { get; }
        ISeriLotHareketiRepository SeriLotHareketiRepository { get; }
        IStokFisiRepository StokFisiRepository { get; }
        IStokFisiSatiriRepository StokFisiSatiriRepository { get; }
    }
}
