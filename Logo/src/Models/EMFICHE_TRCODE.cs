namespace Logo.Models
{
    /// <summary>
    /// Accounting slip type (EMFICHE.TRCODE); no member is named here.
    /// </summary>
    public enum EMFICHE_TRCODE : short
    {
    }
}
