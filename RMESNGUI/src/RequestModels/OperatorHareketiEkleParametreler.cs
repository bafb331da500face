/*
 * Request body naming operators, the production operations they apply to and the kind of operator
 * movement to record.
 */
using R_MES.NG.Models.RMES;

namespace R_MES.NG.UI.RequestModels
{
    public class OperatorHareketiEkleParametreler
    {
        public int[] OperatorReferanslari { get; set; }
        public int[] UretimOperasyonReferanslari { get; set; }
        public OperatorHareketiTuru Islem { get; set; }
    }
}
