namespace R_MES.NG.Models.Report
{
    /// <summary>
    /// Values are implicit from 0; only BelirtilenTarih uses an explicitly given date.
    /// </summary>
    public enum PerspektifReportOptionDate
    {
        BelirtilenTarih,
        BuGun,
        BuHafta,
        BuAy,
        BuYil,
    }
}
