/*
 * Exposes nine RMES service interfaces as get-only properties, so a consumer holding one context
 * object can reach each service without wiring each one separately.
 */
namespace R_MES.NG.Core.Services.RMES
{
    public interface IRMESServiceContext
    {
        IBolumService BolumService { get; }
        IIstasyonService IstasyonService { get; }
        IKullaniciService KullaniciService { get; }
        IOperasyonService OperasyonService { get; }
        IOperatorService OperatorService { get; }
        IOperatorHareketiService OperatorHareketiService { get; }
        ISeriLotService SeriLotService { get; }
        IUretimService UretimService { get; }
        IUretimOperasyonService UretimOperasyonService { get; }
    }
}
