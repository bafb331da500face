/*
 * Data-only view with an Id, two short numbers, a start and end date and an Aktif flag.
 */
using System;

namespace Logo.Views
{
  public class Donem
  {
    public int Id { get; set; }
    public short Numara { get; set; }
    public short FirmaNumarasi { get; set; }
    public DateTime BaslangicTarihi { get; set; }
    public DateTime BitisTarihi { get; set; }
    public bool Aktif { get; set; }
  }
}
