/*
 * Join row linking one OperasyonHareket to one Operator; it has no Id of its own, only the two IDs
 * and their navigation objects.
 */
namespace R_MES.NG.Models.RMES
{
    public class OperasyonHareketOperator
    {
        public int OperasyonHareketId { get; set; }
        public int OperatorId { get; set; }
        public OperasyonHareket OperasyonHareket { get; set; }
        public Operator Operator { get; set; }
    }
}
