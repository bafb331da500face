/*
 * Plain ERP-side record with an Id, a Kod and three free-text description fields, and no behaviour
 * of its own.
 */
namespace R_MES.NG.Models.ERP
{
    public class CariKart
    {
        public int Id { get;set; }
        public string Kod {get;set;}
        public string Aciklama {get;set;}
        public string Aciklama2 {get;set;}
        public string Aciklama3 {get;set;}
    }
}
