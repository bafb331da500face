/*
 * Data-only view linking a SERILOTN_SLTYPE-typed record to its item, a unit id and name, and a
 * quantity.
 */
using Logo.Models;

namespace Logo.Views
{
  public class SeriLot
  {
    public int Id { get; set; }
    public int MalzemeId { get; set; }
    public SERILOTN_SLTYPE Tur { get; set; }
    public string Kod { get; set; }
    public string Aciklama { get; set; }
    public int BirimId { get; set; }
    public string Birim { get; set; }
    public double Miktar { get; set; }
  }
}
