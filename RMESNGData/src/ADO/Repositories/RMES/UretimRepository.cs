/*
 * Reads production orders from the URETIM table as Uretim objects. FiltreIleBul holds the single
 * SELECT and appends a WHERE clause built from whichever UretimOptions filters are set; IdIleBul
 * and FisNoIleBul each fill one filter and take the first row. Besides plain columns, the query
 * builds start and end date-times from separate date and time columns and returns the constant 0
 * for CariHesapId and RotaId.
 */
using R_MES.NG.Core.Repositories.RMES;
using R_MES.NG.Models.RMES;
using R_MES.NG.Models.RMES.Filter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace R_MES.NG.Data.ADO.Repositories.RMES
{
    public class UretimRepository : RepositoryBase, IUretimRepository
    {
        public UretimRepository(DbHelper dbHelper) : base(dbHelper)
        {
        }

        public Uretim IdIleBul(int id)
        {
            // This guard matters because FiltreIleBul silently drops an Id of zero or below;
            // without it, id 0 would run the query with no WHERE and return the first of all
            // orders.
            if (id <= 0) throw new ArgumentOutOfRangeException(nameof(id));

            return FiltreIleBul(new UretimOptions
            {
                Id = id
            }).FirstOrDefault();
        }

        public Uretim FisNoIleBul(string uretimNo)
        {
            // An empty or whitespace number matches no order.
            if (uretimNo == null) throw new ArgumentNullException(nameof(uretimNo));
            if (string.IsNullOrWhiteSpace(uretimNo)) return null;

            return FiltreIleBul(new UretimOptions
            {
                UretimNo = uretimNo
            }).FirstOrDefault();
        }

        public List<Uretim> FiltreIleBul(UretimOptions options)
        {
            // Each date-time is made by rendering the date column with style 104, appending a
            // space and the time text, then parsing that string with the same style. The text ends
            // in a line break so a WHERE appended below starts on its own line.
            var sql = $@"SELECT URETIM.ID AS Id
      ,URETIM.FIRMNR AS ERPFirmaNo
      ,URETIM.ISYERI AS ERPIsyeriNo
      ,URETIM.AMBAR AS ERPAmbarNo
      ,URETIM.ANAURETIMID AS AnaUretimId
      ,URETIM.RREF AS ReceteId
      ,URETIM.TEKLIFREF AS TeklifId
      ,URETIM.RSTSIPREF AS RSTProjeId
      ,URETIM.DRM AS Durum
      ,URETIM.STATU AS StatuId
      ,URETIM.MIKTAR_HESAP_BIRIMI AS MamulMiktarHesaplamaBirimi
      ,URETIM.UNO AS UretimNo
      ,URETIM.BNO AS BelgeNo
      ,URETIM.TARIH AS KayitTarihi
      ,CONVERT(datetime, CONVERT(nvarchar, URETIM.BTARIH ,104) + ' ' + URETIM.BSAAT, 104) AS BaslangicTarihi
      ,CONVERT(datetime, CONVERT(nvarchar, URETIM.ETARIH ,104) + ' ' + URETIM.ESAAT, 104) AS BitisTarihi
      ,URETIM.TTARIH AS TerminTarihi
      ,0 AS CariHesapId
      ,URETIM.CRKOD AS CariHesapKodu
      ,URETIM.UNVAN AS CariHesapUnvani
      ,URETIM.FBR AS Fabrika
      ,URETIM.ISYERI AS Isyeri
      ,URETIM.AMBAR AS Ambar
      ,URETIM.UAMBAR AS UretimAmbari
      ,0 AS RotaId
      ,URETIM.OZKOD1 AS OzelKod1
      ,URETIM.OZKOD2 AS OzelKod2
      ,URETIM.OZKOD3 AS OzelKod3
      ,URETIM.UACK AS UretimAciklama
      ,URETIM.ACK2 AS UretimAciklama2
      ,URETIM.ACK3 AS UretimAciklama3
      ,URETIM.ACK4 AS UretimAciklama4
      ,URETIM.SIPNO AS SiparisNo
      ,URETIM.PRJ AS ProjeNo
      ,URETIM.DIZNO AS DokumanIzlemeNo
FROM URETIM
";

            var sqlParameters = new List<SqlParameter>();

            // With null options no WHERE is added and every order is returned; the same happens
            // when all filters are empty or non-positive.
            if (options != null)
            {
                var sqlNodes = new List<string>();

                if (options.Id != null)
                {
                    // Numeric ids are formatted into the text, while the order number goes through
                    // a parameter; a non-positive id filter is skipped, not rejected.
                    if (options.Id.Value > 0) sqlNodes.Add($"URETIM.ID = {options.Id.Value}");
                }

                if (!string.IsNullOrWhiteSpace(options.UretimNo))
                {
                    sqlNodes.Add("URETIM.UNO = @uretimNo");
                    sqlParameters.Add(new SqlParameter("@uretimNo", options.UretimNo));
                }

                if (options.AnaUretimId != null)
                {
                    if (options.AnaUretimId.Value > 0) sqlNodes.Add($"URETIM.ANAURETIMID = {options.AnaUretimId.Value}");
                }

                if (options.ERPFisId != null)
                {
                    // ERPFisId selects orders whose ID appears as UREF in LFREF rows with that
                    // LFREF value.
                    if (options.ERPFisId.Value > 0) sqlNodes.Add($"URETIM.ID IN (SELECT UREF FROM LFREF WHERE LFREF = {options.ERPFisId.Value})");
                }

                // Filters combine with AND; for example Id 5 with UretimNo set gives WHERE
                // URETIM.ID = 5 AND URETIM.UNO = @uretimNo, with that one parameter passed below.
                if (sqlNodes.Count > 0)
                {
                    sql += "WHERE " + string.Join(" AND ", sqlNodes);
                }
            }

            return Database.ExecuteList<Uretim>(sql, sqlParameters.ToArray());
        }
    }
}
