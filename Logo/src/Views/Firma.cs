/*
 * Data-only view whose Donemler list holds Donem instances.
 */
using System.Collections.Generic;

namespace Logo.Views
{
  public class Firma
  {
    public int Id { get; set; }
    public short Numara { get; set; }
    public string Ad { get; set; }
    public string Baslik { get; set; }
    public List<Donem> Donemler { get; set; }
  }
}
