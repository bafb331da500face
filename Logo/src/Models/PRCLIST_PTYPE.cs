namespace Logo.Models
{
    /// <summary>
    /// Price card type (PRCLIST.PTYPE); no member is named here.
    /// </summary>
    public enum PRCLIST_PTYPE : short
    {
    }
}
