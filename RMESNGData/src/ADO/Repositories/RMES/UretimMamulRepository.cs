/*
 * Reads finished-product rows from the URETIMMAMUL table and returns them as UretimMamul objects,
 * either one row by its ID or every row whose UREF equals a given production id. Both methods
 * carry the same column list, renaming each column with AS to the property it feeds, and pass the
 * text to Database.ExecuteList from RepositoryBase. The two queries differ only in their WHERE
 * clause, so a column added to one must also be added to the other to keep both results alike.
 */
using R_MES.NG.Core.Repositories.RMES;
using R_MES.NG.Models.RMES;
using System;
using System.Collections.Generic;
using System.Linq;

namespace R_MES.NG.Data.ADO.Repositories.RMES
{
    public class UretimMamulRepository : RepositoryBase, IUretimMamulRepository
    {
        public UretimMamulRepository(DbHelper dbHelper) : base(dbHelper)
        {
        }

        /// <summary>
        /// Looks up one row by primary key; when no row has that ID the list is empty and
        /// FirstOrDefault yields the type's default, so callers must handle a missing result.
        /// </summary>
        public UretimMamul IdIleBul(int id)
        {
            // Ids of zero or below are rejected before any SQL is built, because the value is
            // formatted straight into the query text.
            if (id <= 0) throw new ArgumentOutOfRangeException(nameof(id));

            // MaliyetDagilimOrani is not read from the table: the query always returns the
            // constant 0 for it.
            var sql = $@"SELECT URETIMMAMUL.ID AS Id
      ,URETIMMAMUL.UREF AS UretimId
      ,URETIMMAMUL.TUR AS Tur
      ,URETIMMAMUL.DRM AS Durum
      ,URETIMMAMUL.MREF AS MalzemeId
      ,URETIMMAMUL.MKOD AS MalzemeKodu
      ,URETIMMAMUL.MACK AS MalzemeAciklamasi
      ,URETIMMAMUL.MACK2 AS MalzemeAciklamasi2
      ,URETIMMAMUL.MACK3 AS MalzemeAciklamasi3
      ,URETIMMAMUL.IZLEME AS MalzemeIzlemeYontemi
      ,URETIMMAMUL.MBRSET AS BirimSetId
      ,URETIMMAMUL.MBREF AS BirimId
      ,URETIMMAMUL.MBIRIM AS Birim
      ,URETIMMAMUL.CARPAN1 AS BirimBolen
      ,URETIMMAMUL.CARPAN2 AS BirimCarpan
      ,URETIMMAMUL.EN AS En
      ,URETIMMAMUL.BOY AS Boy
      ,URETIMMAMUL.YUKSEKLIK AS Yukseklik
      ,URETIMMAMUL.MIKTAR AS Miktar
      ,URETIMMAMUL.TMIKTAR AS TamamlananMiktar
      ,URETIMMAMUL.TORAN AS TamamlananOran
      ,URETIMMAMUL.MIKTAR_M2 AS MiktarM2
      ,URETIMMAMUL.MIKTAR_M3 AS MiktarM3
      ,URETIMMAMUL.MFIYAT AS BirimMaliyet
      ,URETIMMAMUL.DMFIYAT AS BirimMaliyetDoviz
      ,URETIMMAMUL.DKUR AS DovizKuru
      ,URETIMMAMUL.DTUR AS DovizTuru
      ,0 AS MaliyetDagilimOrani
      ,URETIMMAMUL.AMBAR AS Ambar
      ,URETIMMAMUL.ISSIRA AS Sira
      ,URETIMMAMUL.EXACK AS EkAciklama
FROM URETIMMAMUL
WHERE URETIMMAMUL.ID = {id}";

            return Database.ExecuteList<UretimMamul>(sql).FirstOrDefault();
        }

        /// <summary>
        /// Returns every finished product of one production order, or an empty list when it has
        /// none; the id is inlined, so the guard below must stay.
        /// </summary>
        public List<UretimMamul> UretimIdIleBul(int uretimId)
        {
            if (uretimId <= 0) throw new ArgumentOutOfRangeException(nameof(uretimId));

            var sql = $@"SELECT URETIMMAMUL.ID AS Id
      ,URETIMMAMUL.UREF AS UretimId
      ,URETIMMAMUL.TUR AS Tur
      ,URETIMMAMUL.DRM AS Durum
      ,URETIMMAMUL.MREF AS MalzemeId
      ,URETIMMAMUL.MKOD AS MalzemeKodu
      ,URETIMMAMUL.MACK AS MalzemeAciklamasi
      ,URETIMMAMUL.MACK2 AS MalzemeAciklamasi2
      ,URETIMMAMUL.MACK3 AS MalzemeAciklamasi3
      ,URETIMMAMUL.IZLEME AS MalzemeIzlemeYontemi
      ,URETIMMAMUL.MBRSET AS BirimSetId
      ,URETIMMAMUL.MBREF AS BirimId
      ,URETIMMAMUL.MBIRIM AS Birim
      ,URETIMMAMUL.CARPAN1 AS BirimBolen
      ,URETIMMAMUL.CARPAN2 AS BirimCarpan
      ,URETIMMAMUL.EN AS En
      ,URETIMMAMUL.BOY AS Boy
      ,URETIMMAMUL.YUKSEKLIK AS Yukseklik
      ,URETIMMAMUL.MIKTAR AS Miktar
      ,URETIMMAMUL.TMIKTAR AS TamamlananMiktar
      ,URETIMMAMUL.TORAN AS TamamlananOran
      ,URETIMMAMUL.MIKTAR_M2 AS MiktarM2
      ,URETIMMAMUL.MIKTAR_M3 AS MiktarM3
      ,URETIMMAMUL.MFIYAT AS BirimMaliyet
      ,URETIMMAMUL.DMFIYAT AS BirimMaliyetDoviz
      ,URETIMMAMUL.DKUR AS DovizKuru
      ,URETIMMAMUL.DTUR AS DovizTuru
      ,0 AS MaliyetDagilimOrani
      ,URETIMMAMUL.AMBAR AS Ambar
      ,URETIMMAMUL.ISSIRA AS Sira
      ,URETIMMAMUL.EXACK AS EkAciklama
FROM URETIMMAMUL
WHERE URETIMMAMUL.UREF = {uretimId}";

            // The query has no ORDER BY, so rows come back in whatever order the database returns
            // them, not sorted by ISSIRA (Sira).
            return Database.ExecuteList<UretimMamul>(sql);
        }
    }
}
