using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Logo.Core.Extensions;
using Logo.Core.Sql;
using Logo.Models;

namespace Logo.Filters
{
    /// <summary>
    /// Stok fis satiri filtresi.
    /// </summary>
    public class StokFisSatiriFiltre
    {
        /// <summary>
        /// Stok fis satiri idleri.
        /// </summary>
        [JsonPropertyName("id")]
        public List<int> Idler { get; set; }

        /// <summary>
        /// Stok fis satiri stok fisi idleri.
        /// </summary>
        [JsonPropertyName("stok_fis_id")]
        public List<int> StokFisiIdleri { get; set; }

        /// <summary>
        /// Stok fis satiri stok fis turleri.
        /// </summary>
        [JsonPropertyName("fis_turu")]
        public List<STFICHE_TRCODE> FisTurleri { get; set; }

        /// <summary>
        /// Stok fis satiri turleri.
        /// </summary>
        [JsonPropertyName("satir_turu")]
        public List<STLINE_LINETYPE> SatirTurleri { get; set; }

        /// <summary>
        /// Stok fis satiri malzeme kartlari idleri.
        /// </summary>
        [JsonPropertyName("malzeme_id")]
        public List<int> MalzemeIdleri { get; set; }

        /// <summary>
        /// Stok fis satiri birim idleri.
        /// </summary>
        [JsonPropertyName("birim_id")]
        public List<int> BirimIdleri { get; set; }

        /// <summary>
        /// Stok fis satiri birim fiyati minimum.
        /// </summary>
        [JsonPropertyName("fiyat_minimum")]
        public double? FiyatMinimum { get; set; }

        /// <summary>
        /// Stok fis satiri tarihi ilk.
        /// </summary>
        [JsonPropertyName("tarih_ilk")]
        public DateTime? TarihIlk { get; set; }

        /// <summary>
        /// Stok fis satiri tarihi son.
        /// </summary>
        [JsonPropertyName("tarih_son")]
        public DateTime? TarihSon { get; set; }

        /// <summary>
        /// Stok fis satiri IO turleri.
        /// </summary>
        [JsonPropertyName("io_kodlari")]
        public List<IOCODE> IOCODE { get; set; }

        /// <summary>
        /// Stok fis satiri ambarlar.
        /// </summary>
        [JsonPropertyName("ambarlar")]
        public List<short> Ambarlar { get; set; }

        /// <summary>
        /// Stok fis satiri iptal edildi mi bilgisi (fis uzerinden bakilir).
        /// </summary>
        [JsonPropertyName("iptal_edildi")]
        public bool? IptalEdildi { get; set; }

        /// <summary>
        /// Sinif kurucusu.
        /// </summary>
        public StokFisSatiriFiltre()
        {
            Idler = new List<int>();
            StokFisiIdleri = new List<int>();
            FisTurleri = new List<STFICHE_TRCODE>();
            SatirTurleri = new List<STLINE_LINETYPE>();
            MalzemeIdleri = new List<int>();
            BirimIdleri = new List<int>();
            IOCODE = new List<IOCODE>();
            Ambarlar = new List<short>();
        }

        /// <summary>
        /// Filtreden yeni bir sql sorgusu iceren bir sql kosul builderi olusturur.
        /// </summary>
        public SqlConditionBuilder CreateBuilder()
        {
            // Every list filter adds nothing when its list is empty.
            var builder = new SqlConditionBuilder();
            builder.AddIn("LOGICALREF", Idler);
            builder.AddIn("STFICHEREF", StokFisiIdleri);
            builder.AddIn("TRCODE", FisTurleri.Cast<short>());
            builder.AddIn("LINETYPE", SatirTurleri.Cast<short>());
            builder.AddIn("STOCKREF", MalzemeIdleri);
            builder.AddIn("UOMREF", BirimIdleri);
            // Only a lower price bound exists; there is no maximum.
            builder.AddGreaterOrEqual("PRICE", FiyatMinimum);

            // Date and time are stored in separate columns, so the start bound is later days, or
            // the same day with FTIME at or after the given time.
            if (TarihIlk.HasValue)
            {
                // The date is written in the ISO 8601 form yyyy-MM-ddTHH:mm:ss, which SQL Server
                // reads the same way whatever the login language.
                var dateIfade = TarihIlk.Value.Date.ToString("s");
                // ToLogoInt32 packs the time of day into the integer form that FTIME is compared
                // with.
                var timeIfade = TarihIlk.Value.TimeOfDay.ToLogoInt32();
                builder.Add($"(DATE_ > '{dateIfade}' OR (DATE_ = '{dateIfade}' AND FTIME >= {timeIfade}))");
            }

            if (TarihSon.HasValue)
            {
                var dateIfade = TarihSon.Value.Date.ToString("s");
                var timeIfade = TarihSon.Value.TimeOfDay.ToLogoInt32();
                // This mirrors the start bound: earlier days, or the same day with FTIME at or
                // before the given time.
                builder.Add($"(DATE_ < '{dateIfade}' OR (DATE_ = '{dateIfade}' AND FTIME <= {timeIfade}))");
            }

            builder.AddIn("IOCODE", IOCODE.Cast<short>());
            builder.AddIn("SOURCEINDEX", Ambarlar);
            // CANCELLED is checked on the columns the outer query exposes for these lines.
            builder.AddEqual("CANCELLED", IptalEdildi);

            return builder;
        }
    }
}
