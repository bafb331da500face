namespace Logo.Models
{
    /// <summary>
    /// Serial/lot tracking of an item (ITEMS.TRACKTYPE); no member is named here.
    /// </summary>
    public enum ITEMS_TRACKTYPE : short
    {
    }
}
