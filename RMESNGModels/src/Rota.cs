/*
 * Minimal record with only Id and Ad; Uretim points to it through RotaId and Rota.
 */
namespace R_MES.NG.Models
{
    public class Rota
    {
        public int Id { get; set; }
        public string Ad { get; set; }
    }
}
