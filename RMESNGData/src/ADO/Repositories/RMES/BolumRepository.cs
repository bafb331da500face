/*
 * Looks up BOLUM rows by KARTKODU or PAROLA and lists the OPERATOR rows linked to a matching BOLUM
 * through the BOLUMOPERATOR table. Each method rejects a null argument, passes the value as a
 * SqlParameter and runs the query through the Database helper held by RepositoryBase. The
 * single-row lookups take the first row of the list. They therefore return null when nothing
 * matches and ignore any further matches.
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
    public class BolumRepository : RepositoryBase, IBolumRepository
    {
        public BolumRepository(DbHelper dbHelper) : base(dbHelper)
        {
        }

        public Bolum KartKoduIleBul(string kartKodu)
        {
            if (kartKodu == null)
            {
                throw new ArgumentNullException(nameof(kartKodu));
            }

            // ISNULL turns a missing PAROLA into an empty string, while ACK, KARTKODU and AKTIF
            // pass through unchanged and may still be null.
            var query = @"SELECT ID AS Id
     ,ACK AS Ad
     ,KARTKODU AS KartKodu
     ,ISNULL(PAROLA, '') AS Parola
     ,AKTIF AS Aktif
FROM BOLUM
WHERE KARTKODU = @kartKodu";

            var parameter1 = new SqlParameter("@kartKodu", kartKodu);

            return Database.ExecuteList<Bolum>(query, parameter1).FirstOrDefault();
        }

        public List<Operator> KartKoduIleBolumdekiOperatorleriBul(string kartKodu)
        {
            if (kartKodu == null)
            {
                throw new ArgumentNullException(nameof(kartKodu));
            }

            // The inner subquery gives OPERATOR the same aliases as OperatorRepository.
            // BOLUMOPERATOR is left-joined, but the inner join on OPRTID that follows drops a
            // BOLUM with no linked operators. Such a card yields an empty list rather than a row
            // of nulls. An operator with a null NO gets Id -1, so it can only match an OPRTID of
            // -1.
            var query = @"SELECT OPERATOR.*
FROM BOLUM
LEFT JOIN BOLUMOPERATOR ON BOLUMOPERATOR.BOLUMID = BOLUM.ID
JOIN (
    SELECT ISNULL(NO, -1) AS Id
         ,ISNULL(OPERATOR, '') AS Ad
         ,ISNULL(KARTKODU, '') AS KartKodu
         ,ISNULL(PAROLA, '') AS Parola
         ,AKTIF AS Aktif
    FROM OPERATOR
) OPERATOR ON OPERATOR.Id = BOLUMOPERATOR.OPRTID
WHERE BOLUM.KARTKODU = @kartKodu";

            var parameter1 = new SqlParameter("@kartKodu", kartKodu);

            return Database.ExecuteList<Operator>(query, parameter1);
        }

        public Bolum ParolaIleBul(string parola)
        {
            if (parola == null)
            {
                throw new ArgumentNullException(nameof(parola));
            }

            var query = @"SELECT ID AS Id
     ,ACK AS Ad
     ,KARTKODU AS KartKodu
     ,ISNULL(PAROLA, '') AS Parola
     ,AKTIF AS Aktif
FROM BOLUM
WHERE PAROLA = @parola";

            var parameter1 = new SqlParameter("@parola", parola);

            return Database.ExecuteList<Bolum>(query, parameter1).FirstOrDefault();
        }

        public List<Operator> ParolaIleBolumdekiOperatorleriBul(string parola)
        {
            if (parola == null)
            {
                throw new ArgumentNullException(nameof(parola));
            }

            // This is the same join as the card-code query, filtered on BOLUM.PAROLA instead. If
            // several BOLUM rows share the value, the operators of all of them are returned
            // together.
            var query = @"SELECT OPERATOR.*
FROM BOLUM
LEFT JOIN BOLUMOPERATOR ON BOLUMOPERATOR.BOLUMID = BOLUM.ID
JOIN (
    SELECT ISNULL(NO, -1) AS Id
         ,ISNULL(OPERATOR, '') AS Ad
         ,ISNULL(KARTKODU, '') AS KartKodu
         ,ISNULL(PAROLA, '') AS Parola
         ,AKTIF AS Aktif
    FROM OPERATOR
) OPERATOR ON OPERATOR.Id = BOLUMOPERATOR.OPRTID
WHERE BOLUM.PAROLA = @parola";

            var parameter1 = new SqlParameter("@parola", parola);

            return Database.ExecuteList<Operator>(query, parameter1);
        }
    }
}
