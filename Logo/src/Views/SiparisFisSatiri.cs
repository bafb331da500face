/*
 * Flat, data-only view of one line joined with its header. It repeats the header fields of
 * SiparisFisi and adds the line type, item code and descriptions, line number, unit, quantity,
 * unit price, three VAT figures, two short location numbers, a line note and two warehouse stock
 * quantities.
 */
using System;
using Logo.Models;

namespace Logo.Views
{
  public class SiparisFisSatiri
  {
    public int Id { get; set; }
    /// <summary>
    /// FisId and FisTuru carry the header's id and type next to the line's own Id.
    /// </summary>
    public int FisId { get; set; }
    public ORFICHE_TRCODE FisTuru { get; set; }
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
    /// <summary>
    /// SatirTuru is an ORFLINE_LINETYPE, while FisTuru and OnayBilgisi use the ORFICHE enums.
    /// </summary>
    public ORFLINE_LINETYPE SatirTuru { get; set; }
    public int StokId { get; set; }
    public string MalzemeKodu { get; set; }
    public string MalzemeAciklamasi { get; set; }
    public string MalzemeAciklamasi2 { get; set; }
    public string MalzemeAciklamasi3 { get; set; }
    public short SatirNo { get; set; }
    public int BirimId { get; set; }
    public string Birim { get; set; }
    public double Miktar { get; set; }
    public double BirimFiyat { get; set; }
    public double KdvOrani { get; set; }
    public double KdvMatrahi { get; set; }
    public double KdvTutari { get; set; }
    public short IsyeriNo { get; set; }
    public short AmbarNo { get; set; }
    public string SatirAciklamasi { get; set; }
    public double AmbarFiiliStokMiktari { get; set; }
    public double AmbarGercekStokMiktari { get; set; }
  }
}
