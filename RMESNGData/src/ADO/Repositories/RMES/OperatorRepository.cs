/*
 * Finds one OPERATOR row by KARTKODU or by PAROLA and returns the first match or null. Nulls in
 * NO, OPERATOR, KARTKODU and PAROLA are replaced by -1 or an empty string.
 */
using System;
using System.Data.SqlClient;
using R_MES.NG.Core.Repositories.RMES;
using R_MES.NG.Data.ADO.Repositories;
using R_MES.NG.Models.RMES;
using System.Linq;

namespace R_MES.NG.Data.ADO.Repositories.RMES
{
    public class OperatorRepository : RepositoryBase, IOperatorRepository
    {
        public OperatorRepository(DbHelper dbHelper) : base(dbHelper)
        {
        }        

        public Operator KartKoduIleBul(string kartKodu)
        {
            if (kartKodu == null)
            {
                throw new ArgumentNullException(nameof(kartKodu));
            }

            // These aliases match the inner subquery in BolumRepository, so an operator read here
            // carries the same values as one listed through a BOLUM. AKTIF is the only column left
            // nullable.
            var query = @"SELECT ISNULL(NO, -1) AS Id
     ,ISNULL(OPERATOR, '') AS Ad
     ,ISNULL(KARTKODU, '') AS KartKodu
     ,ISNULL(PAROLA, '') AS Parola
     ,AKTIF AS Aktif
FROM OPERATOR
WHERE KARTKODU = @kartKodu";

            var parameter1 = new SqlParameter("@kartKodu", kartKodu);

            return Database.ExecuteList<Operator>(query, parameter1).FirstOrDefault();
        }

        public Operator ParolaIleBul(string parola)
        {
            if (parola == null)
            {
                throw new ArgumentNullException(nameof(parola));
            }

            // The comparison runs on the raw column, so a null PAROLA never matches here even
            // though it reads back as an empty string.
            var query = @"SELECT ISNULL(NO, -1) AS Id
     ,ISNULL(OPERATOR, '') AS Ad
     ,ISNULL(KARTKODU, '') AS KartKodu
     ,ISNULL(PAROLA, '') AS Parola
     ,AKTIF AS Aktif
FROM OPERATOR
WHERE PAROLA = @parola";

            var parameter1 = new SqlParameter("@parola", parola);

            return Database.ExecuteList<Operator>(query, parameter1).FirstOrDefault();
        }
    }
}
