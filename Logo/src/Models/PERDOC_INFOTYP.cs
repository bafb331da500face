namespace Logo.Models
{
    /// <summary>
    /// Slip kind of a document record (PERDOC.INFOTYP); no member is named here.
    /// </summary>
    public enum PERDOC_INFOTYP : short
    {
    }
}
