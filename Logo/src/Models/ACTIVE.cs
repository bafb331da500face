namespace Logo.Models
{
    /// <summary>
    /// Usage state of a card (ITEMS.ACTIVE: 0 in use); no member is named here.
    /// </summary>
    public enum ACTIVE : short
    {
    }
}
