namespace Logo.Models
{
    /// <summary>
    /// Module of a source slip (CLFLINE/PAYTRANS.MODULENR); no member is named here.
    /// </summary>
    public enum MODULENR : short
    {
    }
}
