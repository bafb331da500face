namespace Logo.Models
{
    /// <summary>
    /// Order approval state (ORFICHE.STATUS); no member is named here.
    /// </summary>
    public enum ORFICHE_STATUS : short
    {
    }
}
