/*
 * Request body naming a station, the operators involved and the kind of operator movement to
 * record.
 */
using R_MES.NG.Models.RMES;

namespace R_MES.NG.UI.RequestModels
{
    public class IstasyonOperatorHareketiEkleParametreler
    {
        public int IstasyonId { get; set; }
        public int[] OperatorReferanslari { get; set; }
        public OperatorHareketiTuru Islem { get; set; }
    }
}
