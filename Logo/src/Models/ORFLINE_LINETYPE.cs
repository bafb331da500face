namespace Logo.Models
{
    /// <summary>
    /// Order line type (ORFLINE.LINETYPE); no member is named here.
    /// </summary>
    public enum ORFLINE_LINETYPE : short
    {
    }
}
