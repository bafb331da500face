/*
 * One operation step of an Uretim with a short Sira, tying an Operasyon to an Istasyon.
 * Operatorler is plain text here, while UretimOperasyonOperator holds operator links as ID pairs.
 */
namespace R_MES.NG.Models.RMES
{
    public class UretimOperasyon
    {
        public int Id { get; set; }
        public int UretimId { get; set; }
        public short Sira { get; set; }
        public int OperasyonId { get; set; }
        public int IstasyonId { get; set; }
        public string Operatorler { get; set; }
        public UretimOperasyonDurum Durum { get; set; }

        public Uretim Uretim { get; set; }
        public Operasyon Operasyon { get; set; }
        public Istasyon Istasyon { get; set; }
    }
}
