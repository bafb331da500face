/*
 * Reads production-operation rows from URTROY as UretimOperasyon objects: one by ID, all of one
 * production order, or those ready at a station. Each query passes its values as SqlParameter
 * objects and replaces NULL columns with defaults (-1 for ids and sequence, empty text for
 * operators, 0 for state), so those mapped fields never receive database nulls.
 */
using R_MES.NG.Core;
using R_MES.NG.Core.Repositories.RMES;
using R_MES.NG.Models.RMES;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace R_MES.NG.Data.ADO.Repositories.RMES
{
    public class UretimOperasyonRepository : RepositoryBase, IUretimOperasyonRepository
    {
        public UretimOperasyonRepository(DbHelper dbHelper) : base(dbHelper)
        {
        }

        public UretimOperasyon IdIleBul(int id)
        {
            if (id <= 0) throw new ArgumentOutOfRangeException(nameof(id));

            var sql = @"SELECT ID AS Id
      ,ISNULL(URTREF, -1) AS UretimId
      ,ISNULL(OPRSSIRA, -1) AS Sira
      ,ISNULL(OPRSID, -1) AS OperasyonId
      ,ISNULL(ISTID, -1) AS IstasyonId
      ,ISNULL(OPRTLST, '') AS Operatorler
      ,ISNULL(URTROY.DRM, 0) AS Durum
FROM URTROY
WHERE ID = @id";

            var parameter1 = new SqlParameter("@id", id);

            return Database.ExecuteList<UretimOperasyon>(sql, parameter1).FirstOrDefault();
        }

        public List<UretimOperasyon> UretimIdIleBul(int uretimId)
        {
            if (uretimId <= 0) throw new ArgumentOutOfRangeException(nameof(uretimId));

            var sql = @"SELECT ID AS Id
      ,ISNULL(URTREF, -1) AS UretimId
      ,ISNULL(OPRSSIRA, -1) AS Sira
      ,ISNULL(OPRSID, -1) AS OperasyonId
      ,ISNULL(ISTID, -1) AS IstasyonId
      ,ISNULL(OPRTLST, '') AS Operatorler
      ,ISNULL(URTROY.DRM, 0) AS Durum
FROM URTROY
WHERE URTREF = @uretimId";

            var parameter1 = new SqlParameter("@uretimId", uretimId);

            return Database.ExecuteList<UretimOperasyon>(sql, parameter1);
        }

        /// <summary>
        /// Lists the operations at one station of one ERP firm that are not completed or parked and
        /// are free to start. For example, an operation with OPRSSIRA 3 on a route whose SRC is not
        /// 0 is listed only once the same order's operation with OPRSSIRA 2 is completed.
        /// </summary>
        public List<UretimOperasyon> IstasyondakiOperasyonlariAl(int erpFirmaNo, int istasyonId)
        {
            if (!Validations.IsValidERPFirmaNo(erpFirmaNo)) throw new ArgumentOutOfRangeException(nameof(erpFirmaNo));
            if (istasyonId <= 0) throw new ArgumentOutOfRangeException(nameof(istasyonId));

            // The self-join finds the previous step by the same URTREF and OPRSSIRA minus one; a
            // row with no ROTA match has a NULL SRC, so it passes only through the sequence tests.
            // START 1 admits a row at once, START 2 only when STARTDATE is not later than the
            // server's current time. OPRTLST is not selected, so Operatorler gets no value here.
            var sql = @"SELECT URTROY.ID AS Id
      ,ISNULL(URTROY.URTREF, -1) AS UretimId
      ,ISNULL(URTROY.OPRSSIRA, -1) AS Sira
      ,ISNULL(URTROY.OPRSID, -1) AS OperasyonId
      ,ISNULL(URTROY.ISTID, -1) AS IstasyonId
      ,ISNULL(URTROY.DRM, 0) AS Durum
FROM URTROY
LEFT JOIN URETIM ON URETIM.ID = URTROY.URTREF
LEFT JOIN ROTA ON ROTA.ID = URTROY.ROTAID
LEFT JOIN URTROY AS ONCEKIOPERASYON ON ONCEKIOPERASYON.URTREF = URTROY.URTREF AND
                                       ONCEKIOPERASYON.OPRSSIRA = (URTROY.OPRSSIRA - 1)
WHERE URETIM.FIRMNR = @logoFirmaNo AND
      URTROY.ISTID = @istasyonId AND
      URTROY.DRM NOT IN (@durumTamamlandi, @durumPark) AND
      (ROTA.SRC = 0 OR URTROY.OPRSSIRA = 1 OR ONCEKIOPERASYON.DRM = @durumTamamlandi) AND
      (URTROY.START = 1 OR (URTROY.START = 2 AND URTROY.STARTDATE <= GETDATE()))";

            var parameter1 = new SqlParameter("@logoFirmaNo", erpFirmaNo);
            var parameter2 = new SqlParameter("@istasyonId", istasyonId);
            // The enum states are cast to short so each parameter carries a plain number; the
            // completed value serves both to exclude the row itself and to test its previous step.
            var parameter3 = new SqlParameter("@durumTamamlandi", (short)UretimOperasyonDurum.Tamamlandi);
            var parameter4 = new SqlParameter("@durumPark", (short)UretimOperasyonDurum.Park);

            return Database.ExecuteList<UretimOperasyon>(sql, parameter1, parameter2, parameter3, parameter4);
        }
    }
}
