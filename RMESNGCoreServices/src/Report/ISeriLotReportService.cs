/*
 * Declares seri lot reporting: a list of tracking rows for a firm and period, and one report keyed
 * by production number.
 */
using System.Collections.Generic;
using R_MES.NG.Models.Report.SeriLot;

namespace R_MES.NG.Core.Services.Report
{
    public interface ISeriLotReportService
    {
        List<SeriLotIzlemeReportModel> IzlemeRaporuAl(int firmNo, int periodNo, SeriLotIzlemeReportOptions options);
        SeriLotIzlemeUretimReportModel IzlemeUretimRaporuAl(string uretimNo);
    }
}
