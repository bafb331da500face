/*
 * Reads KULLANICI rows as Kullanici objects by ID, by name, or by name and SIFRE together, and
 * lists the firm numbers granted to a user in YETKI. The lookups share one column list in which
 * nulls become empty strings or 0. Each lookup returns the first matching row, or null when none
 * match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using R_MES.NG.Core.Repositories.RMES;
using R_MES.NG.Data.ADO.Repositories;
using R_MES.NG.Models.RMES;

namespace R_MES.NG.Data.ADO.Repositories.RMES
{
    public class KullaniciRepository : RepositoryBase, IKullaniciRepository
    {
        public KullaniciRepository(DbHelper dbHelper) : base(dbHelper)
        {
        }

        public Kullanici Bul(int id)
        {
            if (id <= 0) 
            {
                throw new ArgumentOutOfRangeException(nameof(id));
            }

            // A null FIRMANO or DONEMNO reads as 0, so callers see 0 rather than null when the
            // column is empty.
            var query = @"
SELECT ID AS Id
      ,ISNULL(KULLANICI, '') AS Ad
      ,ISNULL(SIFRE, '') AS Parola
      ,ISNULL(YETKI, '') AS Yetki
      ,ISNULL(FIRMANO, 0) AS VarsayilanFirmaNo
      ,ISNULL(DONEMNO, 0) AS VarsayilanDonemNo
FROM KULLANICI
WHERE ID = @id";

            var parameter1 = new SqlParameter("@id", id);

            return Database.ExecuteList<Kullanici>(query, parameter1).FirstOrDefault();
        }

        public Kullanici Bul(string ad)
        {
            if (ad == null)
            {
                throw new ArgumentNullException(nameof(ad));
            }

            var query = @"
SELECT ID AS Id
      ,ISNULL(KULLANICI, '') AS Ad
      ,ISNULL(SIFRE, '') AS Parola
      ,ISNULL(YETKI, '') AS Yetki
      ,ISNULL(FIRMANO, 0) AS VarsayilanFirmaNo
      ,ISNULL(DONEMNO, 0) AS VarsayilanDonemNo
FROM KULLANICI
WHERE KULLANICI = @ad";

            var parameter1 = new SqlParameter("@ad", ad);

            return Database.ExecuteList<Kullanici>(query, parameter1).FirstOrDefault();
        }

        public Kullanici Bul(string ad, string parola)
        {
            if (ad == null)
            {
                throw new ArgumentNullException(nameof(ad));
            }

            if (parola == null)
            {
                throw new ArgumentNullException(nameof(parola));
            }

            // Both values must match for a row to come back. A user whose SIFRE is null is never
            // found here, because NULL = @parola is not true, even though Bul by name reports that
            // user's Parola as an empty string.
            var query = @"
SELECT ID AS Id
      ,ISNULL(KULLANICI, '') AS Ad
      ,ISNULL(SIFRE, '') AS Parola
      ,ISNULL(YETKI, '') AS Yetki
      ,ISNULL(FIRMANO, 0) AS VarsayilanFirmaNo
      ,ISNULL(DONEMNO, 0) AS VarsayilanDonemNo
FROM KULLANICI
WHERE KULLANICI = @ad AND
      SIFRE = @parola";

            var parameter1 = new SqlParameter("@ad", ad);
            var parameter2 = new SqlParameter("@parola", parola);

            return Database.ExecuteList<Kullanici>(query, parameter1, parameter2).FirstOrDefault();
        }

        public List<int> KullaniciyaTanimliERPFirmaNumaralariniAl(int id)
        {
            if (id <= 0) 
            {
                throw new ArgumentOutOfRangeException(nameof(id));
            }

            // The bounds are constant interpolations, so the filter is FNO from 1 to 999
            // inclusive, together with TIP = 1 and DRM = 1. id is written into the text directly
            // and was checked to be positive above.
            var query = $@"SELECT FNO
FROM YETKI
WHERE TIP = 1 AND
      DRM = 1 AND
      FNO >= {1} AND
      FNO <= {999} AND
      REF = {id}";

            // The (int) cast unboxes the first column of each row. FNO >= 1 already excludes
            // NULLs, and an empty result gives an empty list.
            return Database.ExecuteDataTable(query).Rows.Cast<System.Data.DataRow>().Select(x => (int) x[0]).ToList();
        }
    }
}
