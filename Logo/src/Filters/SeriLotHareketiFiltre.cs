using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Serialization;
using Logo.Core.Sql;
using Logo.Models;

namespace Logo.Filters
{
    /// <summary>
    /// Seri lot hareketi filtresi.
    /// </summary>
    public class SeriLotHareketiFiltre
    {
        /// <summary>
        /// Seri lot turu.
        /// </summary>
        [JsonPropertyName("seri_lot_turu")]
        public SERILOTN_SLTYPE? SeriLotTuru { get; set; }

        /// <summary>
        /// Seri lot idsi.
        /// </summary>
        [JsonPropertyName("seri_lot_id")]
        public int? SeriLotId { get; set; }

        /// <summary>
        /// Seri lot hareketi tarihi ilk.
        /// </summary>
        [JsonPropertyName("tarih_ilk")]
        public DateTime? TarihIlk { get; set; }

        /// <summary>
        /// Seri lot hareketi tarihi son.
        /// </summary>
        [JsonPropertyName("tarih_son")]
        public DateTime? TarihSon { get; set; }

        /// <summary>
        /// Seri lot hareketi malzeme idsi.
        /// </summary>
        [JsonPropertyName("malzeme_id")]
        public int? MalzemeId { get; set; }

        /// <summary>
        /// Seri lot hareketi iptal edildi bilgisi.
        /// </summary>
        [JsonPropertyName("iptal_edildi")]
        public bool? IptalEdildi { get; set; }

        /// <summary>
        /// Seri lot hareketi ambar numarasi.
        /// </summary>
        [JsonPropertyName("ambar_no")]
        public short? AmbarNo { get; set; }

        /// <summary>
        /// Seri lot hareketi IO kodlari.
        /// </summary>
        [JsonPropertyName("io_kodlari")]
        public List<IOCODE> IOKodlari { get; set; }

        /// <summary>
        /// Minimum lot miktari.
        /// </summary>
        [JsonPropertyName("minimum_lot_miktari")]
        public double? MinimumLotMiktari { get; set; }

        /// <summary>
        /// Durum bilgisi.
        /// </summary>
        [JsonPropertyName("status")]
        public short? STATUS { get; set; }

        /// <summary>
        /// LPRODSTAT.
        /// </summary>
        [JsonPropertyName("lprodstat")]
        public short? LPRODSTAT { get; set; }

        /// <summary>
        /// Irsaliye alim turu.
        /// </summary>
        [JsonPropertyName("eximfctype")]
        public List<short> EXIMFCTYPE { get; set; }

        /// <summary>
        /// Sinif kurucusu.
        /// </summary>
        public SeriLotHareketiFiltre()
        {
            IOKodlari = new List<IOCODE>();
            EXIMFCTYPE = new List<short>();
        }

        /// <summary>
        /// Filtreden yeni bir sql sorgusu iceren bir sql kosul builderi olusturur.
        /// </summary>
        public SqlConditionBuilder CreateBuilder()
        {
            // Null values and empty lists add no condition, so only the properties that are set
            // narrow the result.
            var builder = new SqlConditionBuilder();
            builder.AddEqual("SLTYPE", SeriLotTuru);
            builder.AddId("SLREF", SeriLotId);
            builder.AddMin("DATE_", TarihIlk);
            builder.AddMax("DATE_", TarihSon);
            builder.AddId("ITEMREF", MalzemeId);
            builder.AddEqual("CANCELLED", IptalEdildi);
            builder.AddEqual("INVENNO", AmbarNo);
            // The IO codes are cast to their short values for the IN list.
            builder.AddIn("IOCODE", IOKodlari.Cast<short>());
            builder.AddEqual("STATUS", STATUS);
            builder.AddEqual("LPRODSTAT", LPRODSTAT);
            builder.AddIn("EXIMFCTYPE", EXIMFCTYPE);

            // The minimum amount applies only to rows with SLTYPE 1. All other types still pass,
            // which is why the two tests are joined with OR.
            if (MinimumLotMiktari.HasValue)
            {
                // The number is formatted with en-US so the decimal separator is a dot; a Turkish
                // culture would write a comma and break the SQL.
                var miktarIfade = MinimumLotMiktari.Value.ToString(new CultureInfo("en-US"));
                builder.Add($"(SLTYPE <> 1 OR REMAMOUNT >= {miktarIfade})");
            }

            return builder;
        }
    }
}
