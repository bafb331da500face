namespace Logo.Models
{
    /// <summary>
    /// Order slip type (ORFICHE.TRCODE); no member is named here.
    /// </summary>
    public enum ORFICHE_TRCODE : short
    {
    }
}
