/*
 * Flat, data-only item view holding its Id, enum status and type, code with three descriptions,
 * tracking type, unit set and main unit, two stock quantity doubles and five OzelKod strings.
 */
using Logo.Models;

namespace Logo.Views
{
  public class Malzeme
  {
    public int Id { get; set; }
    public ACTIVE Aktif { get; set; }
    public ITEMS_CARDTYPE Tur { get; set; }
    public string Kod { get; set; }
    public string Aciklama { get; set; }
    public string Aciklama2 { get; set; }
    public string Aciklama3 { get; set; }
    /// <summary>
    /// Uses the same ITEMS_TRACKTYPE that SeriLotService checks before generating codes.
    /// </summary>
    public ITEMS_TRACKTYPE Izleme { get; set; }
    public int BirimSetiId { get; set; }
    public int AnaBirimId { get; set; }
    public string AnaBirim { get; set; }
    public double FiiliStokMiktari { get; set; }
    public double GercekStokMiktari { get; set; }
    public string OzelKod { get; set; }
    public string OzelKod2 { get; set; }
    public string OzelKod3 { get; set; }
    public string OzelKod4 { get; set; }
    public string OzelKod5 { get; set; }
  }
}
