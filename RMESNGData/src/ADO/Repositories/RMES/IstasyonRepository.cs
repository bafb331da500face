/*
 * Reads IST rows as Istasyon objects, either one by ID or many from a list of IDs, through the
 * shared Database helper.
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
    public class IstasyonRepository : RepositoryBase, IIstasyonRepository
    {
        public IstasyonRepository(DbHelper dbHelper) : base(dbHelper)
        {
        }        

        public Istasyon IdIleBul(int id)
        {
            if (id <= 0) 
            {
                throw new ArgumentOutOfRangeException(nameof(id));
            }

            // Aktif is true only when ACT is 0, and a null ACT also gives false. NO and ACK fall
            // back to -1 and an empty string.
            var query = @"SELECT ID AS Id
      ,ISNULL(NO, -1) AS Numara
      ,ISNULL(ACK, '') AS Ad
      ,ISNULL(OZKOD, '') AS OzelKod
      ,CASE WHEN ACT = 0 THEN CONVERT(bit, 1) ELSE CONVERT(bit, 0) END AS Aktif
FROM IST
WHERE ID = @id";

            var parameter1 = new SqlParameter("@id", id);

            return Database.ExecuteList<Istasyon>(query, parameter1).FirstOrDefault();
        }

        public List<Istasyon> ReferanslarIleBul(IEnumerable<int> referanslar)
        {
            if (referanslar == null)
            {
                throw new ArgumentNullException(nameof(referanslar));
            }

            var array = referanslar.ToArray();

            // The early return is needed because an empty IN () list would not be valid SQL.
            if (array.Length == 0)
            {
                return new List<Istasyon>();
            }

            // The IDs are joined into the IN list as text, so {3, 7} becomes IN (3,7). Duplicate
            // IDs add no extra rows, and result order is not tied to input order.
            var query = @"SELECT ID AS Id
      ,ISNULL(NO, -1) AS Numara
      ,ISNULL(ACK, '') AS Ad
      ,ISNULL(OZKOD, '') AS OzelKod
      ,CASE WHEN ACT = 0 THEN CONVERT(bit, 1) ELSE CONVERT(bit, 0) END AS Aktif
FROM IST
WHERE ID IN (" + String.Join(",", array) + ")";

            return Database.ExecuteList<Istasyon>(query);
        }
    }
}
