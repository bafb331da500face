namespace Logo.Models
{
    /// <summary>
    /// Invoice type (INVOICE.TRCODE); no member is named here.
    /// </summary>
    public enum INVOICE_TRCODE : short
    {
    }
}
