/*
 * Reads OPERASYON rows as Operasyon objects by ID, with the single-ID lookup delegating to the
 * list version.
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
    public class OperasyonRepository : RepositoryBase, IOperasyonRepository
    {
        public OperasyonRepository(DbHelper dbHelper) : base(dbHelper)
        {
        }

        public Operasyon ReferansIleBul(int id)
        {
            if (id <= 0) 
            {
                throw new ArgumentOutOfRangeException(nameof(id));
            }
                        
            // The ID is wrapped in a one-element array so both overloads share one query. The
            // result is null when no row has that ID.
            return ReferansIleBul(new [] {id}).FirstOrDefault();
        }

        public List<Operasyon> ReferansIleBul(IEnumerable<int> referanslar)
        {
            if (referanslar == null)
            {
                throw new ArgumentNullException(nameof(referanslar));
            }

            var array = referanslar.ToArray();

            // Returning early avoids building an empty IN () list.
            if (array.Length == 0)
            {
                return new List<Operasyon>();
            }

            // FasonMu is true only for FASON = 1 and Aktif only for ACT = 0, and null gives false
            // in both. The duration parts default to 0, so a null SUREGUN with SURESAAT 2 reads as
            // 0 days and 2 hours.
            var query = @"SELECT ID AS Id
      ,ISNULL(NO, -1) AS Numara
      ,ISNULL(ACK, '') AS Ad
      ,CASE WHEN FASON = 1 THEN CONVERT(bit, 1) ELSE CONVERT(bit, 0) END AS FasonMu
      ,ISNULL(SUREGUN, 0) AS PlanlananSureGun
      ,ISNULL(SURESAAT, 0) AS PlanlananSureSaat
      ,ISNULL(SUREDAKIKA, 0) AS PlanlananSureDakika
      ,ISNULL(SURESANIYE, 0) AS PlanlananSureSaniye
      ,CASE WHEN ACT = 0 THEN CONVERT(bit, 1) ELSE CONVERT(bit, 0) END AS Aktif
FROM OPERASYON
WHERE ID IN (" + String.Join(",", array) + ")";

            return Database.ExecuteList<Operasyon>(query);
        }
    }
}
