using System;

namespace R_MES.NG.Models.Report.SeriLot
{
    /// <summary>
    /// Each kind is a distinct power of two so kinds combine with bitwise OR; Hicbiri as zero
    /// matches nothing.
    /// </summary>
    [Flags]
    public enum SeriLotIzlemeRaporuFisTuru
    {
        Hicbiri = 0,
        UretimdenGiris = 1,
        SarfFisi = 2,
        FireFisi = 4,
        AlimIrsaliyesi = 8,
        AlimIadeIrsaliyesi = 16,
        SatisIrsaliyesi = 32,
        SatisIadeIrsaliyesi = 64,
        Devir = 128,
        AmbarTransfer = 256,
        SayimEksigi = 512,
        SayimFazlasi = 1024,
    }
}
