/*
 * Groups the five ERP service interfaces behind one object, each exposed as a get-only property.
 */
namespace R_MES.NG.Core.Services.ERP
{
    public interface IERPServiceContext
    {
        IBirimService BirimService { get; }
        IFirmaService FirmaService { get; }
        IMalzemeService MalzemeService { get; }
        ISeriLotService SeriLotService { get; }
        IStokFisiService StokFisiService { get; }
    }
}
