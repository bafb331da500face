/*
 * Reads URETIMDETAY rows as UretimDetay objects, either one by its ID or all rows whose URREF
 * equals the given uretimId.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using R_MES.NG.Core.Repositories.RMES;
using R_MES.NG.Data.ADO.Repositories;
using R_MES.NG.Models.RMES;
using System.Data.SqlClient;

namespace R_MES.NG.Data.ADO.Repositories.RMES
{
    public class UretimDetayRepository : RepositoryBase, IUretimDetayRepository
    {
        public UretimDetayRepository(DbHelper dbHelper) : base(dbHelper)
        {
        }        

        public UretimDetay IdIleBul(int id)
        {
            if (id <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(id));
            }

            // The already-checked positive id is interpolated into the text rather than sent as a
            // parameter. Unlike the other repositories, no ISNULL defaults are applied here, so
            // null columns reach the mapping as nulls.
            var query = $@"SELECT Id
      ,URETIMDETAY.URREF AS UretimId
      ,URETIMDETAY.REF AS Referans
      ,URETIMDETAY.TUR AS Tur
      ,URETIMDETAY.KOD AS Kod
      ,URETIMDETAY.ACK AS Aciklama
      ,URETIMDETAY.ACK2 AS Aciklama2
      ,URETIMDETAY.ACK3 AS Aciklama3
      ,URETIMDETAY.MIKTAR AS Miktar
      ,URETIMDETAY.BIRIM AS Birim
      ,URETIMDETAY.AMBAR AS Ambar
FROM URETIMDETAY
WHERE URETIMDETAY.ID = {id}";

            return Database.ExecuteList<UretimDetay>(query).FirstOrDefault();
        }

        public List<UretimDetay> UretimIdIleBul(int uretimId)
        {
            if (uretimId <= 0) 
            {
                throw new ArgumentOutOfRangeException(nameof(uretimId));
            }

            // This uses the same column list as IdIleBul but filters on URREF. It can return many
            // rows, in no set order.
            var query = $@"SELECT Id
      ,URETIMDETAY.URREF AS UretimId
      ,URETIMDETAY.REF AS Referans
      ,URETIMDETAY.TUR AS Tur
      ,URETIMDETAY.KOD AS Kod
      ,URETIMDETAY.ACK AS Aciklama
      ,URETIMDETAY.ACK2 AS Aciklama2
      ,URETIMDETAY.ACK3 AS Aciklama3
      ,URETIMDETAY.MIKTAR AS Miktar
      ,URETIMDETAY.BIRIM AS Birim
      ,URETIMDETAY.AMBAR AS Ambar
FROM URETIMDETAY
WHERE URETIMDETAY.URREF = {uretimId}";

            return Database.ExecuteList<UretimDetay>(query);
        }
    }
}
