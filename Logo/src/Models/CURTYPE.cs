namespace Logo.Models
{
    /// <summary>
    /// Currency type; no member is named here.
    /// </summary>
    public enum CURTYPE : short
    {
    }
}
