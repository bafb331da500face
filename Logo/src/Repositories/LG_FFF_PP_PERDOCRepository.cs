/*
 * Inserts LG_FFF_PP_PERDOC rows with hand-written SQL so that the new identity can be read back
 * into LREF. Also finds the single record with DOCTYP 3 and DOCNR 1 for a given INFOTYP and
 * INFOREF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logo.Core.Data;
using Logo.Models;
using static System.FormattableString;

namespace Logo.Repositories
{
    public class LG_FFF_PP_PERDOCRepository : PeriodRepositoryBase
    {
        public LG_FFF_PP_PERDOCRepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext)
            : base(dbHelper, logoContext, firmContext, periodContext)
        {

        }

        public void Ekle(LG_FFF_PP_PERDOC perdoc)
        {
            Check.NotNull(perdoc, nameof(perdoc));
            // The numeric columns are written into the SQL as literals, and only LDATA goes
            // through the @LDATA parameter. SCOPE_IDENTITY() in the same batch returns the
            // identity created by this INSERT.
            var sql =
            $@"
INSERT INTO
{TableName<LG_FFF_PP_PERDOC>()} (
    {nameof(LG_FFF_PP_PERDOC.INFOTYP)}
   ,{nameof(LG_FFF_PP_PERDOC.INFOREF)}
   ,{nameof(LG_FFF_PP_PERDOC.DOCTYP)}
   ,{nameof(LG_FFF_PP_PERDOC.DOCNR)}
   ,{nameof(LG_FFF_PP_PERDOC.LDATA)}
) VALUES (
    {(short)perdoc.INFOTYP}
   ,{perdoc.INFOREF}
   ,{perdoc.DOCTYP}
   ,{perdoc.DOCNR}
   ,@LDATA
);
SELECT SCOPE_IDENTITY();";

            Dictionary<string, object> parameters = new Dictionary<string, object> { { $"@{nameof(LG_FFF_PP_PERDOC.LDATA)}", perdoc.LDATA } };
            // SQL Server returns SCOPE_IDENTITY as a numeric value, so it is turned into text and
            // parsed to int before being stored in perdoc.LREF.
            perdoc.LREF = int.Parse(Database.ExecuteScalar(sql, parameters).ToString());
        }

        public LG_FFF_PP_PERDOC FisTuruVeNumarasiIleDetayBilgiBul(PERDOC_INFOTYP infotype, int fisRef)
        {
            Check.Reference(fisRef);
            // Invariant formats the numbers independent of culture. Only DOCTYP 3 with DOCNR 1 is
            // matched for the given info type and fiche reference.
            var txtWhere = Invariant($@"{nameof(LG_FFF_PP_PERDOC.INFOTYP)} = {(short)infotype} AND
      {nameof(LG_FFF_PP_PERDOC.INFOREF)} = {fisRef} AND
      {nameof(LG_FFF_PP_PERDOC.DOCTYP)} = 3 AND
      {nameof(LG_FFF_PP_PERDOC.DOCNR)} = 1");

            return From<LG_FFF_PP_PERDOC>()
                .Where(txtWhere)
                .FirstOrDefault();
        }
    }
}
