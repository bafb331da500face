/*
 * Extends MalzemeFiltre with a page number and a row limit.
 */
namespace Logo.Filters
{
    public class MalzemeSayfaFiltre : MalzemeFiltre
    {
        public int SayfaNo { get; set; }

        public int SatirLimiti { get; set; }
    }
}
