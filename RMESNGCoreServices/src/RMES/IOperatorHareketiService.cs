using R_MES.NG.Models.RMES;

namespace R_MES.NG.Core.Services.RMES
{
    /// <summary>
    /// Records operator movements. Both methods take arrays of operator references, so one call can
    /// log the same movement type for several operators at once.
    /// </summary>
    public interface IOperatorHareketiService
    {
		/// <summary>
		/// Belirtilen operatör ve operasyonlarla ilgili bir operatör hareketi kaydı oluşturur.
		/// </summary>
		/// <param name="operatorReferanslari">Operatör referansları</param>
		/// <param name="uretimOperasyonReferanslari">Üretim operasyon referansları</param>
		/// <param name="tur">Operatör hareket türü</param>
		void OperatorHareketiEkle(int[] operatorReferanslari, int[] uretimOperasyonReferanslari, OperatorHareketiTuru tur);

		/// <summary>
		/// Belirtilen istasyonda veya bölümdeki tüm operasyonlara operatör ve hareket türüne göre operatör hareketi kaydı oluşturur.
		/// </summary>
		/// <param name="erpFirmaNo">ERP firma numarası</param>
		/// <param name="istasyonId">İstasyon numarası</param>
		/// <param name="operatorReferanslari">Operatör referansları</param>
		/// <param name="tur">Operatör hareket türü</param>
		void IstasyondakiTumOperasyonlaraOperatorHareketiEkle(int erpFirmaNo, int istasyonId, int[] operatorReferanslari, OperatorHareketiTuru tur);
	}
}
