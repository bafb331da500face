namespace R_MES.NG.Models.Report.SeriLot
{
    /// <summary>
    /// Islendi is 0, so an unset value reads as processed.
    /// </summary>
    public enum SeriLotIzlemeSeriLotDurum
    {
        Islendi,
        Islenmedi,
    }
}
