/*
 * Queries order-fiche rows of the current firm and period in two forms. Bul returns raw table rows
 * through the base query builder. ViewBul returns a flattened view joined to account and project
 * names. Both build their condition from the same SiparisFisiFiltre, giving it the firm number,
 * the period number and a table name or alias to qualify columns with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logo.Core.Data;
using Logo.Core.Sql;
using Logo.Filters;
using Logo.Models;
using Logo.Views;

namespace Logo.Repositories
{
    public class LG_FFF_PP_ORFICHERepository : PeriodRepositoryBase
    {
        public LG_FFF_PP_ORFICHERepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext)
            : base(dbHelper, logoContext, firmContext, periodContext)
        {

        }

        public List<LG_FFF_PP_ORFICHE> Bul(SiparisFisiFiltre filtre)
        {
            // Here the real table name is passed; ViewBul passes the alias ORFICHE used in its own
            // SQL.
            SqlConditionBuilder sqlConditionBuilder = filtre?.CreateBuilder(FirmContext.FirmNumber, PeriodContext.PeriodNumber, TableName<LG_FFF_PP_ORFICHE>());

            return From<LG_FFF_PP_ORFICHE>()
                .Where(sqlConditionBuilder)
                .ToList();
        }

        public List<SiparisFisi> ViewBul(SiparisFisiFiltre filtre)
        {
            // A null filter gives a null where. The query then has no WHERE clause and returns
            // every order fiche of the period.
            string where = filtre?.CreateBuilder(FirmContext.FirmNumber, PeriodContext.PeriodNumber, "ORFICHE").GetRawSql();
            // The LEFT JOINs keep fiches that have no matching account or project. The CASE
            // expressions turn the missing codes and names into empty strings instead of NULL.
            string sql =
            $@"
SELECT ORFICHE.LOGICALREF AS Id
      ,ORFICHE.TRCODE AS Tur
      ,ORFICHE.STATUS AS OnayBilgisi
      ,ORFICHE.FICHENO AS FisNo
      ,ORFICHE.DATE_ AS Tarih
      ,ORFICHE.TIME_ AS Zaman
      ,ORFICHE.DOCODE AS BelgeNo
      ,ORFICHE.SPECODE AS OzelKod
      ,ORFICHE.CLIENTREF AS CariId
      ,CASE WHEN CLCARD.CODE IS NULL THEN '' ELSE CLCARD.CODE END AS CariKod
      ,CASE WHEN CLCARD.DEFINITION_ IS NULL THEN '' ELSE CLCARD.DEFINITION_ END AS CariUnvan
      ,ORFICHE.CUSTORDNO AS MusteriSiparisNo
      ,CASE WHEN PROJECT.CODE IS NULL THEN '' ELSE PROJECT.CODE END AS ProjeKodu
      ,CASE WHEN PROJECT.NAME IS NULL THEN '' ELSE PROJECT.NAME END AS ProjeAciklamasi
      ,ORFICHE.NETTOTAL AS NetTutar
FROM {TableName<LG_FFF_PP_ORFICHE>()} ORFICHE
LEFT JOIN {TableName<LG_FFF_CLCARD>()} CLCARD ON CLCARD.LOGICALREF = ORFICHE.CLIENTREF
LEFT JOIN {TableName<LG_FFF_PROJECT>()} PROJECT ON PROJECT.LOGICALREF = ORFICHE.PROJECTREF";

            // The WHERE clause is added only when the filter produced non-blank SQL.
            if (!string.IsNullOrWhiteSpace(where))
            {
                sql += Environment.NewLine;
                sql += $"WHERE {where}";
            }

            return Database.ExecuteList<SiparisFisi>(sql);
        }

        public LG_FFF_PP_ORFICHE IdIleBul(int id)
        {
            Check.Reference(id);
            // id is written into the condition text as an integer. ToList followed by
            // FirstOrDefault gives null when nothing matches.
            return From<LG_FFF_PP_ORFICHE>()
                .Where($"LOGICALREF = {id}")
                .ToList()
                .FirstOrDefault();
        }        
    }
}
