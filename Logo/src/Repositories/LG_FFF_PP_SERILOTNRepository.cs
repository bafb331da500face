/*
 * Reads and inserts the current period's serial/lot rows: lookups by reference, item, code or item
 * plus code, and a per-unit stock listing for one item. Queries go through the base class builder,
 * with integer references interpolated into the condition text and codes passed as @CODE
 * parameters. The listing alone uses raw SQL, joining summed remaining amounts from the serial/lot
 * movement table with unit conversion factors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logo.Core.Data;
using Logo.Core.Sql;
using Logo.Models;
using Logo.Views;
using static System.FormattableString;

namespace Logo.Repositories
{
    /// <summary>
    /// Repository for the period serial/lot number table.
    /// </summary>
    public class LG_FFF_PP_SERILOTNRepository : PeriodRepositoryBase
    {
        public LG_FFF_PP_SERILOTNRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext)
            : base(dbHelper, logoContext, firmContext, periodContext)
        {

        }

        public LG_FFF_PP_SERILOTN ReferansIleBul(int logicalref)
        {
            Check.Reference(logicalref);
            // Reference lookup gives the first match or the builder's default when no row has that
            // LOGICALREF.
            return From<LG_FFF_PP_SERILOTN>()
                   .Where($"LOGICALREF = {logicalref}")
                   .FirstOrDefault();
        }

        /// <summary>
        /// This overload returns the raw serial/lot rows of an item with no quantities; the
        /// two-argument overload returns quantities per unit.
        /// </summary>
        public List<LG_FFF_PP_SERILOTN> MalzemeIdIleBul(int itemref)
        {
            Check.Reference(itemref);
            return From<LG_FFF_PP_SERILOTN>()
                   .Where($"ITEMREF = {itemref}")
                   .ToList();
        }

        public List<LG_FFF_PP_SERILOTN> KodIdIleBul(string kod)
        {
            Check.NotNull(kod, nameof(kod));
            var parameters = new Dictionary<string, object> { { "@CODE", kod } };
            // A code can exist under several items, so all matches come back as a list rather than
            // one row.
            return From<LG_FFF_PP_SERILOTN>()
                   .Where("CODE = @CODE", parameters)
                   .ToList();
        }

        /// <summary>
        /// A code is looked up within one item, so the same code under another item is not matched.
        /// </summary>
        public LG_FFF_PP_SERILOTN MalzemeIdVeKodIleBul(int malzemeId, string kod)
        {
            Check.Reference(malzemeId);
            Check.NotNull(kod, nameof(kod));
            var parameters = new Dictionary<string, object> { { "@CODE", kod } };
            return From<LG_FFF_PP_SERILOTN>()
                   .Where($"ITEMREF = {malzemeId} AND CODE = @CODE", parameters)
                   .FirstOrDefault();
        }

        /// <summary>
        /// The remaining amount is summed in main units per serial/lot, then converted to the
        /// requested unit. With factors 1 and 12, a total of 24 gives 2. Serial/lots without
        /// movements show 0.
        /// </summary>
        public List<SeriLot> MalzemeIdIleBul(int malzemeId, int birimId)
        {
            Check.Reference(malzemeId);
            Check.Reference(birimId);
            // ITMUNITA factors win whenever the item has a row for that unit; otherwise the unit
            // set line's factors apply. With ITMUNITA factors 1 and 6, a total of 24 gives 4
            // whatever UNITSETL says. If neither join finds a row for birimId, the factors are
            // null, so Miktar and Birim come back null rather than 0.
            var sql = Invariant($@"
SELECT SERILOTN.LOGICALREF AS Id
      ,SERILOTN.ITEMREF AS MalzemeId
      ,SERILOTN.SLTYPE AS Tur
      ,SERILOTN.CODE AS Kod
      ,SERILOTN.NAME AS Aciklama
      ,UNITSETL.LOGICALREF AS BirimId
      ,UNITSETL.CODE AS Birim
      ,CASE WHEN ITMUNITA.LOGICALREF IS NULL THEN
           (CASE WHEN SLTRANS.ToplamAnaBirimMiktar IS NULL THEN 0 ELSE SLTRANS.ToplamAnaBirimMiktar END) * UNITSETL.CONVFACT1 / UNITSETL.CONVFACT2
       ELSE
           (CASE WHEN SLTRANS.ToplamAnaBirimMiktar IS NULL THEN 0 ELSE SLTRANS.ToplamAnaBirimMiktar END) * ITMUNITA.CONVFACT1 / ITMUNITA.CONVFACT2
       END AS Miktar
FROM {TableName<LG_FFF_PP_SERILOTN>()} SERILOTN
LEFT JOIN (SELECT SLREF, SUM(REMAMOUNT) AS ToplamAnaBirimMiktar FROM {TableName<LG_FFF_PP_SLTRANS>()} GROUP BY SLREF) SLTRANS ON SLTRANS.SLREF = SERILOTN.LOGICALREF
LEFT JOIN {TableName<LG_FFF_ITMUNITA>()} ITMUNITA ON ITMUNITA.ITEMREF = SERILOTN.ITEMREF AND ITMUNITA.UNITLINEREF = {birimId}
LEFT JOIN {TableName<LG_FFF_UNITSETL>()} UNITSETL ON UNITSETL.LOGICALREF = {birimId}
WHERE SERILOTN.ITEMREF = {malzemeId}");

            return Database.ExecuteList<SeriLot>(sql);
        }

        /// <summary>
        /// No null check here, unlike the other Ekle methods.
        /// </summary>
        public void Ekle(LG_FFF_PP_SERILOTN seriLot)
        {
            Insert(seriLot);
        }
    }
}
