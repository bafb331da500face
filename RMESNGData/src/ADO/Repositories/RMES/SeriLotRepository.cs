/*
 * Builds one SELECT over SERILOTN left-joined to URETIM and adds a WHERE condition for each filter
 * set in options, joined with AND. It then maps the rows to SeriLot through Database.ExecuteList.
 * If options is null or has no filters set, every row is returned. Kod and the two dates are
 * passed as SqlParameters, while the numeric filters are written into the SQL text.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using R_MES.NG.Core.Repositories.RMES;
using R_MES.NG.Data.ADO.Repositories;
using R_MES.NG.Models.RMES;
using R_MES.NG.Models.RMES.Filter;

namespace R_MES.NG.Data.ADO.Repositories.RMES
{
    public class SeriLotRepository : RepositoryBase, ISeriLotRepository
    {
        public SeriLotRepository(DbHelper dbHelper) : base(dbHelper)
        {
        }        

        public List<SeriLot> FiltreIleBul(SeriLotOptions options)
        {
            // UTREF is compared with an empty string, which reads as 0; any other value is
            // converted to int, and that conversion fails on non-numeric text.
            var query = @"SELECT SERILOTN.ID AS Id
      ,SERILOTN.SLTYPE AS Tur
      ,SERILOTN.MREF AS MalzemeId
      ,SERILOTN.KOD AS Kod
      ,SERILOTN.ACK AS Aciklama
      ,SERILOTN.ANABIRIMREF AS AnaBirimId
      ,SERILOTN.BIRIMREF AS BirimId
      ,SERILOTN.MIKTAR AS Miktar
      ,SERILOTN.UREF AS UretimId
      ,SERILOTN.TIP AS UretimTanimYeri
      ,CASE WHEN SERILOTN.UTREF = '' THEN 0 ELSE CONVERT(int, SERILOTN.UTREF) END AS UretimTanimId
      ,SERILOTN.SKTARIH AS SonKullanmaTarihi
      ,SERILOTN.AMBAR AS AmbarNo
      ,SERILOTN.PURETIMFISREF AS ParcaliUretimSevkFisiId
      ,SERILOTN.SLREF AS ERPSeriLotId
      ,SERILOTN.TRANSREF AS ERPSeriLotHareketId
      ,SERILOTN.STTRANSREF AS ERPFisId
      ,SERILOTN.STLINEREF AS ERPFisSatirId
FROM SERILOTN
LEFT JOIN URETIM ON URETIM.ID = SERILOTN.UREF";

            var whereList = new List<string>();
            var paramList = new List<SqlParameter>();

            if (options != null)
            {
                if (options.FirmaNo != null)
                {
                    // Filters through a subquery on URETIM.FIRMNR, so a row whose UREF matches no
                    // URETIM row drops out.
                    whereList.Add($"UREF IN (SELECT ID FROM URETIM WHERE FIRMNR = {options.FirmaNo.Value})");
                }

                if (options.Tur != null)
                {
                    whereList.Add($"SERILOTN.SLTYPE = {(short)options.Tur.Value}");
                }

                if (!string.IsNullOrWhiteSpace(options.Kod))
                {
                    whereList.Add("SERILOTN.KOD LIKE @kod");
                    // Asterisks become LIKE wildcards; for example, "AB*" becomes 'AB%' and
                    // matches "AB12".
                    paramList.Add(new SqlParameter("@kod", options.Kod.Replace("*", "%")));
                }

                // A value of zero or less adds no filter.
                if (options.UretimId > 0)
                {
                    whereList.Add($"URETIM.ID = {options.UretimId}");
                }

                if (options.UretimTarihIlk != null)
                {
                    // A row passes when any of the four production dates is strictly after the
                    // bound. Rows with no joined URETIM row fail, because a comparison with NULL
                    // is not true.
                    whereList.Add("(URETIM.TARIH > @ilkTarih OR URETIM.BTARIH > @ilkTarih OR URETIM.ETARIH > @ilkTarih OR URETIM.TTARIH > @ilkTarih)");

                    paramList.Add(new SqlParameter("@ilkTarih", options.UretimTarihIlk));
                }

                if (options.UretimTarihSon != null)
                {
                    whereList.Add("(URETIM.TARIH < @sonTarih OR URETIM.BTARIH < @sonTarih OR URETIM.ETARIH < @sonTarih OR URETIM.TTARIH < @sonTarih)");
                    paramList.Add(new SqlParameter("@sonTarih", options.UretimTarihSon));
                }

                if (options.MamulId != null)
                {
                    if (options.MamulId.Value > 0)
                    {
                        // A null value, or one of zero or less, adds no filter; otherwise only
                        // rows with TIP 1 are kept.
                        whereList.Add($"SERILOTN.TIP = 1 AND SERILOTN.UTREF = {options.MamulId}");
                    }
                }

                if (options.SarfId != null)
                {
                    if (options.SarfId.Value > 0)
                    {
                        // The same rule as MamulId, but for rows with TIP 2 or 3.
                        whereList.Add($"SERILOTN.TIP IN (2, 3) AND SERILOTN.UTREF = {options.SarfId}");
                    }
                }                
            }            

            if (whereList.Count > 0)
            {
                query += " WHERE " + string.Join(" AND ", whereList);
            }

            return Database.ExecuteList<SeriLot>(query, paramList.ToArray());
        }
    }
}
