namespace Logo.Models
{
    /// <summary>
    /// Stock line type (STLINE.LINETYPE); no member is named here.
    /// </summary>
    public enum STLINE_LINETYPE : short
    {
    }
}
