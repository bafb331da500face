/*
 * Int-backed enum of report date options; BelirtilenTarih is zero, the default.
 */
using System.ComponentModel.DataAnnotations;

namespace R_MES.NG.Models.Report
{
    public enum PerspektifReportOptionDate : int
    {
        BelirtilenTarih = 0,

        BuGun = 1,
        BuHafta = 2,
        BuAy = 3,
        BuYil = 4
    }
}
