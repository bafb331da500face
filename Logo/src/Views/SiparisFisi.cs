/*
 * Data-only header view with its type and status enums, number, date, an int Zaman, document
 * number, customer id, code and title, project fields and a net total. SiparisFisSatiri repeats
 * these fields on each line.
 */
using System;
using Logo.Models;

namespace Logo.Views
{
  public class SiparisFisi
  {
    public int Id { get; set; }
    public ORFICHE_TRCODE Tur { get; set; }
    public ORFICHE_STATUS OnayBilgisi { get; set; }
    public string FisNo { get; set; }
    public DateTime Tarih { get; set; }
    public int Zaman { get; set; }
    public string BelgeNo { get; set; }
    public string OzelKod { get; set; }
    public int CariId { get; set; }
    public string CariKod { get; set; }
    public string CariUnvan { get; set; }
    public string MusteriSiparisNo { get; set; }
    public string ProjeKodu { get; set; }
    public string ProjeAciklamasi { get; set; }
    public double NetTutar { get; set; }
  }
}
