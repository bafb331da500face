namespace Logo.Models
{
    /// <summary>
    /// Stock direction of a line or movement (IOCODE); no member is named here.
    /// </summary>
    public enum IOCODE : short
    {
    }
}
