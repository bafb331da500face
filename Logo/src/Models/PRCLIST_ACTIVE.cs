/*
 * Two-state status stored as a short, with a Display name on each value.
 */
using System.ComponentModel.DataAnnotations;

namespace Logo.Models
{
    public enum PRCLIST_ACTIVE : short
    {
        /// <summary>
        /// Zero, so an unset field defaults to Aktif.
        /// </summary>
        [Display(Name = "Aktif")]
        Aktif = 0,
        [Display(Name = "Pasif")]
        Pasif = 1
    }
}
