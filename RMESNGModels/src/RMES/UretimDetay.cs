/*
 * Detail line of an Uretim with a Tur, an int Referans, code, descriptions, quantity, unit and a
 * store name as text.
 */
namespace R_MES.NG.Models.RMES
{
    public class UretimDetay
    {
        public int Id { get; set; }
        public int UretimId { get; set; }
        public UretimDetayTur Tur { get; set; }
        public int Referans { get; set; }
        public string Kod { get; set; }
        public string Aciklama { get; set; }
        public string Aciklama2 { get; set; }
        public string Aciklama3 { get; set; }
        public double Miktar { get; set; }
        public string Birim { get; set; }
        public string Ambar { get; set; }        
    }

    /// <summary>
    /// Malzeme (1) is the only member, so the default 0 of Tur matches none.
    /// </summary>
    public enum UretimDetayTur : short
    {
        Malzeme = 1
    }
}
