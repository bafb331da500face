/*
 * A single ERP stock slip line holding its StokFisiId, a double Miktar and an Ambar name as text.
 */
namespace R_MES.NG.Models.ERP
{
    public class StokFisiSatiri
    {
        public int Id { get; set; }
        public int StokFisiId { get; set; }
        public double Miktar { get; set; }
        public string Ambar { get; set; }
    }    
}
