/*
 * Join row pairing one UretimOperasyon with one Operator by their IDs, with no Id of its own.
 */
namespace R_MES.NG.Models.RMES
{
    public class UretimOperasyonOperator
    {
        public int UretimOperasyonId { get; set; }
        public int OperatorId { get; set; }
        public UretimOperasyon UretimOperasyon { get; set; }
        public Operator Operator { get; set; }
    }
}
