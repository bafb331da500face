namespace Logo.Models
{
    /// <summary>
    /// Application module of a number template (L_LDOCNUM.APPMODULE); no member is named here.
    /// </summary>
    public enum LDOCNUM_APPMODULE : short
    {
    }
}
