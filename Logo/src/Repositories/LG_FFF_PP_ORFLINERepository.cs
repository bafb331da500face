/*
 * Returns order lines as raw rows or as a wide view. The view repeats the header fields of each
 * line's order fiche next to the line, item, unit and warehouse stock data. ViewBul appends the
 * filter's raw SQL as a WHERE clause to a fixed SELECT. IdIleBul and FisIdIleBul use the base
 * query builder with integer conditions written into the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logo.Core.Data;
using Logo.Core.Sql;
using Logo.Filters;
using Logo.Models;
using Logo.Views;

namespace Logo.Repositories
{
    public class LG_FFF_PP_ORFLINERepository : PeriodRepositoryBase
    {
        public LG_FFF_PP_ORFLINERepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext)
            : base(dbHelper, logoContext, firmContext, periodContext)
        {

        }
        public List<SiparisFisSatiri> ViewBul(SiparisFisSatiriFiltre filtre)
        {
            // Unlike the order-fiche view, this builder gets no firm, period or alias arguments.
            // The SQL it emits is appended after the FROM below, so it must refer to tables by the
            // aliases ORFLINE, ORFICHE, CLCARD, PROJECT, ITEMS, UNITSETL and GNTOTST.
            string where = filtre?.CreateBuilder().GetRawSql();
            // Items are joined only for LINETYPE 0, 1, 5 and 6; other line types get empty
            // material code and names. Both stock columns are computed only for LINETYPE 0, 1 and
            // 5, and are 0 for the rest. Real stock is ONHAND + TEMPOUT - TEMPIN - RESERVED, for
            // example 100 + 5 - 3 - 10 = 92. A stock line with no matching GNTOTST row (same
            // STOCKREF, INVENNO equal to SOURCEINDEX) gets NULL in both stock columns, not 0.
            // Birim has no CASE, so it is NULL when UOMREF matches no unit.
            string sql =
            $@"
SELECT ORFLINE.LOGICALREF AS Id
      ,ORFICHE.LOGICALREF AS FisId
      ,ORFICHE.TRCODE AS FisTuru
      ,ORFICHE.STATUS AS OnayBilgisi
      ,ORFICHE.FICHENO AS FisNo
      ,ORFICHE.DATE_ AS Tarih
      ,ORFICHE.TIME_ AS Zaman
      ,ORFICHE.DOCODE AS BelgeNo
      ,ORFICHE.SPECODE AS OzelKod
      ,ORFICHE.CLIENTREF AS CariId
      ,CASE WHEN CLCARD.CODE IS NULL THEN '' ELSE CLCARD.CODE END AS CariKod
      ,CASE WHEN CLCARD.DEFINITION_ IS NULL THEN '' ELSE CLCARD.DEFINITION_ END AS CariUnvan
      ,ORFICHE.CUSTORDNO AS MusteriSiparisNo
      ,CASE WHEN PROJECT.CODE IS NULL THEN '' ELSE PROJECT.CODE END AS ProjeKodu
      ,CASE WHEN PROJECT.NAME IS NULL THEN '' ELSE PROJECT.NAME END AS ProjeAciklamasi
      ,ORFICHE.NETTOTAL AS NetTutar
      ,ORFLINE.LINETYPE AS SatirTuru
      ,ORFLINE.STOCKREF AS StokId
      ,CASE WHEN ITEMS.CODE IS NULL THEN '' ELSE ITEMS.CODE END AS MalzemeKodu
      ,CASE WHEN ITEMS.NAME IS NULL THEN '' ELSE ITEMS.NAME END AS MalzemeAciklamasi
      ,CASE WHEN ITEMS.NAME3 IS NULL THEN '' ELSE ITEMS.NAME3 END AS MalzemeAciklamasi2
      ,CASE WHEN ITEMS.NAME4 IS NULL THEN '' ELSE ITEMS.NAME4 END AS MalzemeAciklamasi3
      ,ORFLINE.LINENO_ AS SatirNo
      ,ORFLINE.UOMREF AS BirimId
      ,UNITSETL.CODE AS Birim
      ,ORFLINE.AMOUNT AS Miktar
      ,ORFLINE.PRICE AS BirimFiyat
      ,ORFLINE.VAT AS KdvOrani
      ,ORFLINE.VATMATRAH AS KdvMatrahi
      ,ORFLINE.VATAMNT AS KdvTutari
      ,ORFLINE.BRANCH AS IsyeriNo
      ,ORFLINE.SOURCEINDEX AS AmbarNo
      ,ORFLINE.LINEEXP AS SatirAciklamasi
      ,CASE WHEN ORFLINE.LINETYPE IN (0, 1, 5) THEN GNTOTST.{nameof(LV_FFF_PP_GNTOTST.ONHAND)} ELSE 0 END AS AmbarFiiliStokMiktari
      ,CASE WHEN ORFLINE.LINETYPE IN (0, 1, 5) THEN GNTOTST.{nameof(LV_FFF_PP_GNTOTST.ONHAND)} + GNTOTST.{nameof(LV_FFF_PP_GNTOTST.TEMPOUT)} - GNTOTST.{nameof(LV_FFF_PP_GNTOTST.TEMPIN)} - GNTOTST.{nameof(LV_FFF_PP_GNTOTST.RESERVED)} ELSE 0 END AS AmbarGercekStokMiktari
FROM {TableName<LG_FFF_PP_ORFLINE>()} ORFLINE
LEFT JOIN {TableName<LG_FFF_PP_ORFICHE>()} ORFICHE ON ORFICHE.LOGICALREF = ORFLINE.ORDFICHEREF
LEFT JOIN {TableName<LG_FFF_CLCARD>()} CLCARD ON CLCARD.LOGICALREF = ORFICHE.CLIENTREF
LEFT JOIN {TableName<LG_FFF_PROJECT>()} PROJECT ON PROJECT.LOGICALREF = ORFICHE.PROJECTREF
LEFT JOIN {TableName<LG_FFF_ITEMS>()} ITEMS ON ORFLINE.LINETYPE IN (0,1,5,6) AND ITEMS.LOGICALREF = ORFLINE.STOCKREF
LEFT JOIN {TableName<LG_FFF_UNITSETL>()} UNITSETL ON UNITSETL.LOGICALREF = ORFLINE.UOMREF
LEFT JOIN {TableName<LV_FFF_PP_GNTOTST>()} GNTOTST ON GNTOTST.{nameof(LV_FFF_PP_GNTOTST.STOCKREF)} = ORFLINE.{nameof(LV_FFF_PP_GNTOTST.STOCKREF)} AND GNTOTST.{nameof(LV_FFF_PP_GNTOTST.INVENNO)} = ORFLINE.SOURCEINDEX";

            // The WHERE clause is added only when the filter produced non-blank SQL; otherwise
            // every order line of the period is returned.
            if (!string.IsNullOrWhiteSpace(where))
            {
                sql += Environment.NewLine;
                sql += $"WHERE {where}";
            }

            return Database.ExecuteList<SiparisFisSatiri>(sql);
        }

        public LG_FFF_PP_ORFLINE IdIleBul(int id)
        {
            Check.Reference(id);
            // Returns null when no line has this LOGICALREF.
            return From<LG_FFF_PP_ORFLINE>()
                .Where($"LOGICALREF = {id}")
                .ToList()
                .FirstOrDefault();
        }

        /// <summary>
        /// Returns every line whose ORDFICHEREF is fisId, in the order the database yields, since
        /// no OrderBy is applied. The list is empty when the fiche has no lines.
        /// </summary>
        public List<LG_FFF_PP_ORFLINE> FisIdIleBul(int fisId)
        {
            Check.Reference(fisId);
            return From<LG_FFF_PP_ORFLINE>()
                .Where($"ORDFICHEREF = {fisId}")
                .ToList();
        }
    }
}
