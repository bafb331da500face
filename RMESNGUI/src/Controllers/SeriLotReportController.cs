/*
 * Serves authenticated report endpoints under api/report/serilot. The izleme endpoint passes the
 * user's firm and period numbers with the query options to SeriLotReportService. The uretim
 * endpoint reports on one production looked up by its number. The alturetimler endpoint reuses
 * that lookup to find the parent, asks UretimService for its child productions and builds a report
 * for each. The export endpoint copies posted SeriLotIzlemeExportExcelRow items into a 13-column
 * DataTable and returns the Excel XML built by DataTableToExcelExporter as a file.
 */
using R_MES.NG.Core.Services;
using R_MES.NG.Models.RMES.Filter;
using R_MES.NG.Models.Report.SeriLot;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace R_MES.NG.UI.Controllers
{
    [Route("api/report/serilot")]
    [ApiController]
    [Authorize]
    public class SeriLotReportController : ControllerBase
    {
        private readonly IServiceContext _serviceContext;

        public SeriLotReportController(IServiceContext serviceContext)
        {
            _serviceContext = serviceContext;
        }

        [HttpGet("izleme")]
        public ActionResult<IEnumerable<SeriLotIzlemeReportModel>> IzlemeRaporuAl([FromQuery]SeriLotIzlemeReportOptions options)
        {
            // The values of UserFirmNumber() and UserPeriodNumber() for the current user go along
            // with the query options.
            return _serviceContext.ReportServiceContext.SeriLotReportService.IzlemeRaporuAl(this.UserFirmNumber(), this.UserPeriodNumber(), options);
        }

        [HttpGet("uretim/{uretimNo}")]
        public SeriLotIzlemeUretimReportModel UretimRaporuAl(string uretimNo)
        {
            // The service result is returned as-is, with no null check here.
            return _serviceContext.ReportServiceContext.SeriLotReportService.IzlemeUretimRaporuAl(uretimNo);
        }

        [HttpGet("alturetimler/{uretimNo}")]
        public List<SeriLotIzlemeUretimReportModel> AltUretimlerRaporuAl(string uretimNo, [FromQuery]string sarfMalzemeKodu)
        {
            var uretim = _serviceContext.ReportServiceContext.SeriLotReportService.IzlemeUretimRaporuAl(uretimNo);
            // When the parent lookup gives null, the caller gets an empty list rather than an
            // error, which looks the same as a parent with no children.
            if (uretim == null)
            {
                return new List<SeriLotIzlemeUretimReportModel>();
            }

            // Only AnaUretimId is set on the filter, so the children are the productions whose
            // parent id equals the parent's Id.
            var altUretimler = _serviceContext.RMESServiceContext.UretimService.FiltreIleUretimBul(new UretimOptions()
            {
                AnaUretimId = uretim.Id
            });

            // Each child is looked up again by its UretimNo, one service call per child, and the
            // reports keep the children's order.
            var rapor = altUretimler.Select(x =>
                _serviceContext.ReportServiceContext.SeriLotReportService.IzlemeUretimRaporuAl(x.UretimNo)).ToList();

            // A blank sarfMalzemeKodu skips filtering. Otherwise a report stays only if one of its
            // Mamuller has a Kod exactly equal to it. For example, children A with codes X and Y
            // and B with code Z, filtered on Y, leave only A.
            if (!string.IsNullOrWhiteSpace(sarfMalzemeKodu))
            {
                rapor = rapor.Where(x => x.Mamuller.Any(y => y.Kod == sarfMalzemeKodu)).ToList();
            }

            return rapor;
        }

        [HttpPost("export/xls")]
        public FileResult ExportToExcel(List<SeriLotIzlemeExportExcelRow> list)
        {
            // Column names C0 to C12 match the row properties copied below. The captions are the
            // fixed texts Header 0 to Header 12.
            DataTable table = new DataTable();
            table.Columns.Add("C0").Caption = "Header 0";
            table.Columns.Add("C1").Caption = "Header 1";
            table.Columns.Add("C2").Caption = "Header 2";
            table.Columns.Add("C3").Caption = "Header 3";
            table.Columns.Add("C4").Caption = "Header 4";
            table.Columns.Add("C5").Caption = "Header 5";
            table.Columns.Add("C6").Caption = "Header 6";
            table.Columns.Add("C7").Caption = "Header 7";
            table.Columns.Add("C8").Caption = "Header 8";
            table.Columns.Add("C9").Caption = "Header 9";
            table.Columns.Add("C10").Caption = "Header 10";
            table.Columns.Add("C11").Caption = "Header 11";
            table.Columns.Add("C12").Caption = "Header 12";

            foreach (var item in list)
            {
                // Rows follow the order of the posted list. An empty list gives a table with
                // columns but no rows.
                DataRow row = table.NewRow();
                row["C0"] = item.C0;
                row["C1"] = item.C1;
                row["C2"] = item.C2;
                row["C3"] = item.C3;
                row["C4"] = item.C4;
                row["C5"] = item.C5;
                row["C6"] = item.C6;
                row["C7"] = item.C7;
                row["C8"] = item.C8;
                row["C9"] = item.C9;
                row["C10"] = item.C10;
                row["C11"] = item.C11;
                row["C12"] = item.C12;
                table.Rows.Add(row);
            }

            var exporter = new Core.Export.DataTableToExcelExporter();
            
            var xDoc = exporter.DataTable2ExcelXML(table, null, "dd MMMM yyyy", "UTF8", false);
            // ToArray copies the saved bytes out before the using block disposes the stream. The
            // file goes out as application/octet-stream named Rapor.xls.
            using (MemoryStream fileStream = new MemoryStream())
            {
                xDoc.Save(fileStream);
                return File(fileStream.ToArray(), "application/octet-stream", "Rapor.xls");
            }
        }
    }


    /// <summary>
    /// Holds one posted export row of 13 untyped cells, C0 to C12. ExportToExcel copies each one
    /// into the DataTable column of the same name.
    /// </summary>
    public class SeriLotIzlemeExportExcelRow
    {
        public object C0 { get; set; }
        public object C1 { get; set; }
        public object C2 { get; set; }
        public object C3 { get; set; }
        public object C4 { get; set; }
        public object C5 { get; set; }
        public object C6 { get; set; }
        public object C7 { get; set; }
        public object C8 { get; set; }
        public object C9 { get; set; }
        public object C10 { get; set; }
        public object C11 { get; set; }
        public object C12 { get; set; }
    }
}
