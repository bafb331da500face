/*
 * Declares two int-backed enums: a two-value status and a bit-flag set.
 */
using System;

namespace R_MES.NG.Models.Report.SeriLot
{
    public enum SeriLotIzlemeSeriLotDurum : int
    {
        Islendi = 0,
        Islenmedi = 1
    }

    /// <summary>
    /// Each member sets its own bit, so values combine with OR, e.g. SarfFisi | FireFisi = 6;
    /// Hicbiri means none.
    /// </summary>
    [Flags]
    public enum SeriLotIzlemeRaporuFisTuru : int
    {
        Hicbiri = 0,
        UretimdenGiris = 1 << 0,
        SarfFisi = 1 << 1,
        FireFisi = 1 << 2,
        AlimIrsaliyesi = 1 << 3,
        AlimIadeIrsaliyesi = 1 << 4,
        SatisIrsaliyesi = 1 << 5,
        SatisIadeIrsaliyesi = 1 << 6,
        Devir = 1 << 7,
        AmbarTransfer = 1 << 8,
        SayimEksigi = 1 << 9,
        SayimFazlasi = 1 << 10
    }
}
