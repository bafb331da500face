/*
 * Holds one ERP-side record: an Id, an AnaBirimId reference, a Kod, an Aciklama and two double
 * factors, Carpan1 and Carpan2.
 */
namespace R_MES.NG.Models.ERP
{
    public class Birim
    {
        public int Id { get; set; }        
        public int AnaBirimId { get; set; }
        public string Kod { get; set; }
        public string Aciklama { get; set; }
        public double Carpan1 { get; set; }
        public double Carpan2 { get; set; }
    }
}
