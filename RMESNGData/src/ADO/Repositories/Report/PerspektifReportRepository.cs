/*
 * Builds one dashboard model from a series of SQL queries that share a single filter built from
 * the report options. GetReport first turns the firm number and the chosen date range into
 * condition texts and parameters, joins them into a WHERE fragment and an AND fragment, then runs
 * order counts, planned-versus-actual duration totals per operation, station and operator, and two
 * top-ten material lists. Each query's result is stored in its own property of the returned model.
 * DateHelper resolves the relative date choices into boundaries around the current time.
 */
using R_MES.NG.Core;
using R_MES.NG.Core.Repositories.Report;
using R_MES.NG.Core.Utils;
using R_MES.NG.Models.Report;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace R_MES.NG.Data.ADO.Repositories.Report
{
    /// <summary>
    /// Builds dashboard figures, all filtered by the same firm number and end-date range on URETIM.
    /// </summary>
    public class PerspektifReportRepository : RepositoryBase, IPerspektifReportRepository
    {
        /// <summary>
        /// Used only inside GetReport, to turn the BuGun, BuHafta, BuAy and BuYil choices into the
        /// first and last moment of that period.
        /// </summary>
        private readonly DateHelper _dateHelper;

        public PerspektifReportRepository(DbHelper dbHelper) : base(dbHelper)
        {
            _dateHelper = new DateHelper();
        }

        /// <summary>
        /// Runs nine queries one after another on the calling thread; if any of them throws, the
        /// exception leaves the method and no partly filled model is returned.
        /// </summary>
        public PerspektifReportModel GetReport(PerspektifReportOptions options)
        {
            // A null options object is rejected before any filter is built or any query runs.
            if (options == null) throw new ArgumentNullException(nameof(options));

            var result = new PerspektifReportModel();

            // Condition texts collected here are joined with AND, so each added filter narrows
            // every query at once.
            var sqlNodes = new List<string>();
            var sqlParameters = new List<SqlParameter>();

            // An invalid firm number adds no filter, so the report then covers every firm.
            if (Validations.IsValidERPFirmaNo(options.ERPFirmaNo))
            {
                // The firm number goes into the SQL text and not into a parameter, so the
                // parameter list holds only the date bounds: zero, one or two entries.
                sqlNodes.Add($"URETIM.FIRMNR = {options.ERPFirmaNo}");
            }

            // A lower bound is added only when this check passes; otherwise the range is open at
            // the start.
            if (options.BaslangicTarihiAtandiMi())
            {
                // For BelirtilenTarih the caller's start date is used; the other choices take the
                // start of today, this week, month or year; any other value leaves the current
                // time.
                var tarih = DateTime.Now;

                switch (options.Tarih)
                {
                    // Only this case uses the caller's own date; the others derive the bound from
                    // the current time.
                    case PerspektifReportOptionDate.BelirtilenTarih: tarih = options.BaslangicTarihi.Value; break;
                    case PerspektifReportOptionDate.BuGun: tarih = _dateHelper.GetFirstDateOfDay(tarih); break;
                    case PerspektifReportOptionDate.BuHafta: tarih = _dateHelper.GetFirstDateOfWeek(tarih); break;
                    case PerspektifReportOptionDate.BuAy: tarih = _dateHelper.GetFirstDateOfMonth(tarih); break;
                    case PerspektifReportOptionDate.BuYil: tarih = _dateHelper.GetFirstDateOfYear(tarih); break;
                }

                // Both bounds filter on ETARIH, the order end date, not the start date.
                sqlNodes.Add("URETIM.ETARIH >= @baslangicTarihi");
                sqlParameters.Add(new SqlParameter("@baslangicTarihi", tarih));
            }

            // The same Tarih choice drives both bounds, so with BuAy the range runs from the first
            // to the last moment of the current month.
            if (options.BitisTarihiAtandiMi())
            {
                // The current time is read again here, separately from the read made for the start
                // bound.
                var tarih = DateTime.Now;

                switch (options.Tarih)
                {
                    case PerspektifReportOptionDate.BelirtilenTarih: tarih = options.BitisTarihi.Value; break;
                    case PerspektifReportOptionDate.BuGun: tarih = _dateHelper.GetLastDateOfDay(tarih); break;
                    case PerspektifReportOptionDate.BuHafta: tarih = _dateHelper.GetLastDateOfWeek(tarih); break;
                    case PerspektifReportOptionDate.BuAy: tarih = _dateHelper.GetLastDateOfMonth(tarih); break;
                    case PerspektifReportOptionDate.BuYil: tarih = _dateHelper.GetLastDateOfYear(tarih); break;
                }

                sqlNodes.Add("URETIM.ETARIH <= @bitisTarihi");
                sqlParameters.Add(new SqlParameter("@bitisTarihi", tarih));
            }

            // With a valid firm number and both dates set, this gives "URETIM.FIRMNR = n AND
            // URETIM.ETARIH >= @baslangicTarihi AND URETIM.ETARIH <= @bitisTarihi"; with none of
            // them it is empty.
            var whereSql = string.Join(" AND ", sqlNodes);
            // whereString opens a WHERE clause and andWhereString appends to one that exists; each
            // query must use the one that fits its own SQL.
            var whereString = whereSql.Length > 0 ? " WHERE " + whereSql : string.Empty;
            // When whereSql is empty, both fragments are empty, so every query runs unfiltered.
            var andWhereString = whereSql.Length > 0 ? " AND " + whereSql : string.Empty;

            // The same parameter objects are passed to every query below; the number of parameters
            // must match the placeholders present in each SQL text.
            var parameters = sqlParameters.ToArray();

            #region Planlanan / Tamamlanan Üretim Adedi

            // Pending means any status other than 1 and 2, so total equals pending plus started
            // plus completed.
            var adediBeklemedeSql = $@"SELECT COUNT(1) FROM URETIM WHERE DRM NOT IN (1,2)" + andWhereString;
            // ExecuteScalar returns an object; the cast relies on COUNT returning an int, which it
            // does in SQL Server.
            result.UretimAdediBeklemede = (int)Database.ExecuteScalar(adediBeklemedeSql, parameters);

            var adediBasladiSql = $@"SELECT COUNT(1) FROM URETIM WHERE DRM = 1" + andWhereString;
            result.UretimAdediBasladi = (int)Database.ExecuteScalar(adediBasladiSql, parameters);

            var adediTamamlandiSql = $@"SELECT COUNT(1) FROM URETIM WHERE DRM = 2" + andWhereString;
            result.UretimAdediTamamlandi = (int)Database.ExecuteScalar(adediTamamlandiSql, parameters);

            var adediToplamSql = $@"SELECT COUNT(1) FROM URETIM" + whereString;
            // The total query has no WHERE of its own, so it takes whereString, while the three
            // status counts extend their existing WHERE with andWhereString.
            result.UretimAdediToplam = (int)Database.ExecuteScalar(adediToplamSql, parameters);

            #endregion

            #region Operasyonlar Toplam Süresi

            // SURE columns are summed separately and converted to hours afterwards. Where these
            // columns are integers, minutes and seconds divide as integers: 90 minutes adds 1 hour
            // and 30 minutes adds 0.
            var operasyonToplamSureSql = $@"
SELECT OPERASYON.ID AS OperasyonId
      ,OPERASYON.ACK AS OperasyonAdi
      ,(URTROY.SUREGUN * 24) + URTROY.SURESAAT + (URTROY.SUREDAKIKA / 60) + (URTROY.SURESANIYE / 3600) AS ToplamPlanlananSureSaat
      ,(OPRSHRKT.SUREGUN * 24) + OPRSHRKT.SURESAAT + (OPRSHRKT.SUREDAKIKA / 60) + (OPRSHRKT.SURESANIYE / 3600) AS ToplamGerceklesenSureSaat
FROM (SELECT URTROY.OPRSID
            ,SUM(URTROY.SUREGUN) AS SUREGUN
            ,SUM(URTROY.SURESAAT) AS SURESAAT
            ,SUM(URTROY.SUREDAKIKA) AS SUREDAKIKA
            ,SUM(URTROY.SURESANIYE) AS SURESANIYE
      FROM URTROY
      LEFT JOIN URETIM ON URETIM.ID = URTROY.URTREF
      {whereString}
      GROUP BY OPRSID
) URTROY
LEFT JOIN (
        SELECT OPRSHRKT.OPRSID
              ,SUM(OPRSHRKT.SUREGUN) AS SUREGUN
              ,SUM(OPRSHRKT.SURESAAT) AS SURESAAT
              ,SUM(OPRSHRKT.SUREDAKIKA) AS SUREDAKIKA
              ,SUM(OPRSHRKT.SURESANIYE) AS SURESANIYE
        FROM OPRSHRKT
        LEFT JOIN URETIM ON URETIM.ID = OPRSHRKT.URTREF
        WHERE OPRSHRKT.GECENZAMANTURU = 0
              {andWhereString}
        GROUP BY OPRSID
    ) OPRSHRKT ON OPRSHRKT.OPRSID = URTROY.OPRSID
LEFT JOIN OPERASYON ON OPERASYON.ID = URTROY.OPRSID
WHERE OPERASYON.ACK IS NOT NULL";

            // Planned time is summed from URTROY and actual time from OPRSHRKT rows with
            // GECENZAMANTURU = 0, both grouped by operation. The planned subquery has no WHERE, so
            // it takes whereString, and the actual one takes andWhereString. Because of the LEFT
            // JOIN, an operation with planned rows but no actual rows gets null actual hours. Rows
            // whose operation has no name are dropped.
            result.OperasyonToplamSureleri = Database.ExecuteList<PerspektifOperasyonToplamSureReportModel>(operasyonToplamSureSql, parameters);

            #endregion

            #region İstasyonlar Toplam Süresi

            // Same shape as the operation query, but grouped by ISTID and named from IST.
            var istasyonToplamSureSql = $@"
SELECT IST.ID AS IstasyonId
      ,IST.ACK AS IstasyonAdi
      ,(URTROY.SUREGUN * 24) + URTROY.SURESAAT + (URTROY.SUREDAKIKA / 60) + (URTROY.SURESANIYE / 3600) AS ToplamPlanlananSureSaat
      ,(OPRSHRKT.SUREGUN * 24) + OPRSHRKT.SURESAAT + (OPRSHRKT.SUREDAKIKA / 60) + (OPRSHRKT.SURESANIYE / 3600) AS ToplamGerceklesenSureSaat
FROM (SELECT URTROY.ISTID
            ,SUM(URTROY.SUREGUN) AS SUREGUN
            ,SUM(URTROY.SURESAAT) AS SURESAAT
            ,SUM(URTROY.SUREDAKIKA) AS SUREDAKIKA
            ,SUM(URTROY.SURESANIYE) AS SURESANIYE
      FROM URTROY
      LEFT JOIN URETIM ON URETIM.ID = URTROY.URTREF
      {whereString}
      GROUP BY ISTID
) URTROY
LEFT JOIN (
        SELECT OPRSHRKT.ISTID
              ,SUM(OPRSHRKT.SUREGUN) AS SUREGUN
              ,SUM(OPRSHRKT.SURESAAT) AS SURESAAT
              ,SUM(OPRSHRKT.SUREDAKIKA) AS SUREDAKIKA
              ,SUM(OPRSHRKT.SURESANIYE) AS SURESANIYE
        FROM OPRSHRKT
        LEFT JOIN URETIM ON URETIM.ID = OPRSHRKT.URTREF
        WHERE OPRSHRKT.GECENZAMANTURU = 0
              {andWhereString}
        GROUP BY ISTID
    ) OPRSHRKT ON OPRSHRKT.ISTID = URTROY.ISTID
LEFT JOIN IST ON IST.ID = URTROY.ISTID
WHERE IST.ACK IS NOT NULL";

            // Stations with no IST.ACK name are left out, as unnamed operations are above.
            result.IstasyonToplamSureleri = Database.ExecuteList<PerspektifIstasyonToplamSureReportModel>(istasyonToplamSureSql, parameters);

            #endregion

            #region Personeller Toplam Süresi

            // Operator totals use only actual times; every named operator appears, with null hours
            // when no rows matched.
            var personelToplamSureSql = $@"
SELECT OPRSHRKT.*
      ,OPERATOR.OPERATOR AS PersonelAdi
FROM (
    SELECT OPERATOR.NO AS PersonelId
          ,SUM(OPRSHRKT.SUREGUN * 24) + SUM(OPRSHRKT.SURESAAT) + SUM(OPRSHRKT.SUREDAKIKA / 60) + SUM(OPRSHRKT.SURESANIYE / 3600) AS ToplamCalismaSuresiSaat
    FROM OPERATOR
    LEFT JOIN (
        SELECT OPRSHRKT.*
        FROM OPRSHRKT
        LEFT JOIN URETIM ON URETIM.ID = OPRSHRKT.URTREF
        WHERE URETIM.ID IS NOT NULL AND
              OPRSHRKT.GECENZAMANTURU = 0
              {andWhereString}
    ) OPRSHRKT ON OPRSHRKT.OPRTLST = CONVERT(nvarchar, OPERATOR.NO) OR
                  OPRSHRKT.OPRTLST LIKE CONVERT(nvarchar, OPERATOR.NO) + ',%' OR
                  OPRSHRKT.OPRTLST LIKE '%, ' + CONVERT(nvarchar, OPERATOR.NO) + ',%' OR
                  OPRSHRKT.OPRTLST LIKE '%,' + CONVERT(nvarchar, OPERATOR.NO) + ',%' OR
                  OPRSHRKT.OPRTLST LIKE '%, ' + CONVERT(nvarchar, OPERATOR.NO) OR
                  OPRSHRKT.OPRTLST LIKE '%,' + CONVERT(nvarchar, OPERATOR.NO)
    WHERE OPERATOR.OPERATOR IS NOT NULL AND OPERATOR.OPERATOR <> ''
    GROUP BY OPERATOR.NO
) OPRSHRKT
LEFT JOIN OPERATOR ON OPERATOR.NO = OPRSHRKT.PersonelId";

            // OPRTLST is read as a comma-separated list of operator numbers, with or without a
            // space after each comma. The six patterns match a number standing alone, first, in
            // the middle or last, so operator 7 matches "7", "7,12", "3, 7,9" and "3,7" but not
            // "17". Minutes and seconds are divided per row before summing, so where they are
            // integers two 30-minute rows add 0 hours here.
            result.PersonelToplamSureleri = Database.ExecuteList<PerspektifPersonelToplamSureReportModel>(personelToplamSureSql, parameters);

            #endregion

            #region En Çok Üretilen Malzemeler

            // Only completed orders (status 2) count, and TOP 10 returns fewer rows when fewer
            // materials exist.
            var enCokUretilenMalzemelerSql = $@"
SELECT TOP 10 *
FROM (
    SELECT URETIMMAMUL.MKOD AS MalzemeKodu
          ,MAX(URETIMMAMUL.MACK) AS MalzemeAciklamasi
          ,MAX(URETIMMAMUL.MACK2) AS MalzemeAciklamasi2
          ,MAX(URETIMMAMUL.MACK3) AS MalzemeAciklamasi3
          ,SUM(CASE WHEN URETIMMAMUL.CARPAN1 = 0 THEN 0 ELSE URETIMMAMUL.MIKTAR * URETIMMAMUL.CARPAN2 / URETIMMAMUL.CARPAN1 END) AS Miktar
    FROM URETIMMAMUL
    LEFT JOIN URETIM ON URETIM.ID = URETIMMAMUL.UREF
    WHERE URETIM.DRM = 2{andWhereString}
    GROUP BY URETIMMAMUL.MKOD
) URETIMMAMUL
ORDER BY URETIMMAMUL.Miktar DESC";

            // Each quantity is converted as MIKTAR * CARPAN2 / CARPAN1, so 5 with CARPAN2 12 and
            // CARPAN1 1 counts as 60; a zero divisor counts as 0. Rows are grouped by material
            // code, and MAX picks a single description per code.
            result.EnCokUretilenMalzemeler = Database.ExecuteList<PerspektifMalzemeMiktarReportModel>(enCokUretilenMalzemelerSql, parameters);

            #endregion

            #region En Çok Sarf Edilen Malzemeler

            // Consumption comes from URETIMDETAY rows with TUR = 1 of completed orders, joined
            // through URREF and converted the same way as produced materials.
            var enCokSarfEdilenMalzemelerSql = $@"
SELECT TOP 10 *
FROM (
    SELECT URETIMDETAY.KOD AS MalzemeKodu
          ,MAX(URETIMDETAY.ACK) AS MalzemeAciklamasi
          ,MAX(URETIMDETAY.ACK2) AS MalzemeAciklamasi2
          ,MAX(URETIMDETAY.ACK3) AS MalzemeAciklamasi3
          ,SUM(CASE WHEN URETIMDETAY.CARPAN1 = 0 THEN 0 ELSE URETIMDETAY.MIKTAR * URETIMDETAY.CARPAN2 / URETIMDETAY.CARPAN1 END) AS Miktar
    FROM URETIMDETAY
    LEFT JOIN URETIM ON URETIM.ID = URETIMDETAY.URREF
    WHERE URETIMDETAY.TUR = 1 AND
          URETIM.DRM = 2
          {andWhereString}
    GROUP BY URETIMDETAY.KOD
) URETIMDETAY
ORDER BY URETIMDETAY.Miktar DESC";

            // Like the produced list, this is ordered by converted quantity, largest first.
            result.EnCokSarfEdilenMalzemeler = Database.ExecuteList<PerspektifMalzemeMiktarReportModel>(enCokSarfEdilenMalzemelerSql, parameters);

            #endregion

            // Every property assigned above is set by the time the model is returned; a query with
            // no matching rows leaves an empty list, not null.
            return result;
        }
    }
}
