/*
 * RMES operator record with a name, card code and password; unlike the Aktif fields elsewhere in
 * these models, Aktif here is a string.
 */
namespace R_MES.NG.Models.RMES
{
    public class Operator
    {
        public int Id { get; set; }
        public string Ad { get; set; }
        public string KartKodu { get; set; }
        public string Parola { get; set; }
        public string Aktif { get; set; }
    }
}
