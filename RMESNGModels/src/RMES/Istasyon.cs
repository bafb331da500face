/*
 * RMES-side record with an Id, a numeric Numara, a name, an OzelKod and an Aktif flag;
 * UretimOperasyon refers to it.
 */
namespace R_MES.NG.Models.RMES
{
    public class Istasyon
    {
        public int Id { get; set; }
        public int Numara { get; set; }
        public string Ad { get; set; }
        public string OzelKod { get; set; }
        public bool Aktif { get; set; }
    }
}
