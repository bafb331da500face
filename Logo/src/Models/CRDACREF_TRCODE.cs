namespace Logo.Models
{
    /// <summary>
    /// Card kind of an accounting link (CRDACREF.TRCODE); no member is named here.
    /// </summary>
    public enum CRDACREF_TRCODE : short
    {
    }
}
