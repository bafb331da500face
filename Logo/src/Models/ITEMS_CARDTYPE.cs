namespace Logo.Models
{
    /// <summary>
    /// Item card type (ITEMS.CARDTYPE); no member is named here.
    /// </summary>
    public enum ITEMS_CARDTYPE : short
    {
    }
}
