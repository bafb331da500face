using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Logo.Core.Sql;
using Logo.Models;

namespace Logo.Filters
{
    /// <summary>
    /// Muhasebe fişi filtresi.
    /// </summary>
    public class MuhasebeFisiFiltre
    {
        /// <summary>
        /// Muhasebe fişi idleri.
        /// </summary>
        [JsonPropertyName("id")]
        public List<int> Idler { get; set; }

        /// <summary>
        /// Muhasebe fişi tarihi ilk.
        /// </summary>
        [JsonPropertyName("tarih_ilk")]
        public DateTime? TarihIlk { get; set; }

        /// <summary>
        /// Muhasebe fişi tarihi son.
        /// </summary>
        [JsonPropertyName("tarih_son")]
        public DateTime? TarihSon { get; set; }

        /// <summary>
        /// Muhasebe fişi türleri.
        /// </summary>
        [JsonPropertyName("tur")]
        public List<EMFICHE_TRCODE> Turler { get; set; }

        /// <summary>
        /// Muhasebe fişi proje idsi.
        /// </summary>
        [JsonPropertyName("proje_id")]
        public int? ProjeId { get; set; }

        /// <summary>
        /// Muhasebe fişi proje kodu.
        /// </summary>
        [JsonPropertyName("proje_kodu")]
        public string ProjeKodu { get; set; }

        /// <summary>
        /// Muhasebe fişi iptal edildi bilgisi.
        /// </summary>
        [JsonPropertyName("iptal_edildi")]
        public bool? IptalEdildi { get; set; }

        /// <summary>
        /// Muhasebe fişi muhasebe hesapları fiş satırlarının muhasebe hesap idleri.
        /// Borç ve alacak bilgisi dikkate alınmaz.
        /// </summary>
        [JsonPropertyName("muhasebe_hesap_id")]
        public List<int> MuhasebeHesapIdleri { get; set; }

        /// <summary>
        /// Muhasebe fişi borç muhasebe hesapları fiş satırlarının muhasebe hesap idleri.
        /// </summary>
        [JsonPropertyName("borc_muhasebe_hesap_id")]
        public List<int> BorcMuhasebeHesapIdleri { get; set; }

        /// <summary>
        /// Muhasebe fişi alacak muhasebe hesapları fiş satırlarının muhasebe hesap idleri.
        /// </summary>
        [JsonPropertyName("alacak_muhasebe_hesap_id")]
        public List<int> AlacakMuhasebeHesapIdleri { get; set; }

        /// <summary>
        /// Muhasebe fişi muhasebe hesapları fiş satırlarının muhasebe hesap kodları.
        /// Borç ve alacak bilgisi dikkate alınmaz.
        /// </summary>
        [JsonPropertyName("muhasebe_hesabi")]
        public List<string> MuhasebeHesaplari { get; set; }

        /// <summary>
        /// Muhasebe fişi borç muhasebe hesapları fiş satırlarının muhasebe hesap kodları.
        /// </summary>
        [JsonPropertyName("borc_muhasebe_hesabi")]
        public List<string> BorcMuhasebeHesaplari { get; set; }

        /// <summary>
        /// Muhasebe fişi alacak muhasebe hesapları fiş satırlarının muhasebe hesap kodları.
        /// </summary>
        [JsonPropertyName("alacak_muhasebe_hesabi")]
        public List<string> AlacakMuhasebeHesaplari { get; set; }

        /// <summary>
        /// Sinif kurucusu.
        /// </summary>
        public MuhasebeFisiFiltre()
        {
            // Every list starts empty rather than null, so CreateBuilder can call Any and Cast on
            // them without null checks; a deserializer that writes null over a list would break
            // that.
            Idler = new List<int>();
            Turler = new List<EMFICHE_TRCODE>();
            MuhasebeHesapIdleri = new List<int>();
            BorcMuhasebeHesapIdleri = new List<int>();
            AlacakMuhasebeHesapIdleri = new List<int>();
            MuhasebeHesaplari = new List<string>();
            BorcMuhasebeHesaplari = new List<string>();
            AlacakMuhasebeHesaplari = new List<string>();
        }

        /// <summary>
        /// Filtreden yeni bir sql sorgusu iceren bir sql kosul builderi olusturur.
        /// </summary>
        public SqlConditionBuilder CreateBuilder(short firmaNo, short donemNo)
        {
            // Table names use a three-digit firm and two-digit period, so firm 5 and period 1 give
            // LG_005 and LG_005_01.
            var firmaNoIfade = firmaNo.ToString().PadLeft(3, '0');
            var donemNoIfade = donemNo.ToString().PadLeft(2, '0');
            var parameterHelper = new ParameterHelper();

            var builder = new SqlConditionBuilder();
            builder.AddIn("LOGICALREF", Idler);
            // The enum list is cast to short so the IN list holds the numeric TRCODE values.
            builder.AddIn("TRCODE", Turler.Cast<short>());
            builder.AddMin("DATE_", TarihIlk);
            builder.AddMax("DATE_", TarihSon);
            builder.AddId("PROJECTREF", ProjeId);
            builder.AddEqual("CANCELLED", IptalEdildi);

            // Whitespace-only project codes add no condition at all.
            if (!string.IsNullOrWhiteSpace(ProjeKodu))
            {
                // The project code is placed in the SQL text through EscapeString, so every string
                // that reaches the query must pass through that helper.
                builder.Add($"PROJECTREF IN (SELECT LOGICALREF FROM LG_{firmaNoIfade}_PROJECT WHERE CODE = '{parameterHelper.EscapeString(ProjeKodu)}')");
            }

            // The account ID lists are joined straight into the text; they are ints, so no
            // escaping is applied. An empty list adds nothing, because an empty IN list is not
            // valid SQL.
            if (MuhasebeHesapIdleri.Any())
            {
                builder.Add($"LOGICALREF IN (SELECT ACCFICHEREF FROM LG_{firmaNoIfade}_{donemNoIfade}_EMFLINE WHERE ACCOUNTREF IN ({string.Join(",", MuhasebeHesapIdleri)}))");
            }

            if (BorcMuhasebeHesapIdleri.Any())
            {
                // SIGN = 0 marks debit lines and SIGN = 1 marks credit lines, matching the Borc
                // and Alacak lists.
                builder.Add($"LOGICALREF IN (SELECT ACCFICHEREF FROM LG_{firmaNoIfade}_{donemNoIfade}_EMFLINE WHERE ACCOUNTREF IN ({string.Join(",", BorcMuhasebeHesapIdleri)}) AND SIGN = 0)");
            }

            if (AlacakMuhasebeHesapIdleri.Any())
            {
                builder.Add($"LOGICALREF IN (SELECT ACCFICHEREF FROM LG_{firmaNoIfade}_{donemNoIfade}_EMFLINE WHERE ACCOUNTREF IN ({string.Join(",", AlacakMuhasebeHesapIdleri)}) AND SIGN = 1)");
            }

            // Each account code becomes its own subquery, and they are ORed inside one set of
            // brackets. The whole group is one condition, so it is combined with the other filters
            // as a unit.
            if (MuhasebeHesaplari.Any())
            {
                builder.Add($"(" +
                    string.Join(" OR ", MuhasebeHesaplari.Select(x => MuhasebeHesabiKosul(firmaNo, donemNo, x))) + ")");
            }

            if (BorcMuhasebeHesaplari.Any())
            {
                builder.Add($"(" +
                    string.Join(" OR ", BorcMuhasebeHesaplari.Select(x => MuhasebeHesabiKosul(firmaNo, donemNo, x, 0))) + ")");
            }

            if (AlacakMuhasebeHesaplari.Any())
            {
                builder.Add($"(" +
                    string.Join(" OR ", AlacakMuhasebeHesaplari.Select(x => MuhasebeHesabiKosul(firmaNo, donemNo, x, 1))) + ")");
            }

            return builder;
        }

        /// <summary>
        /// With sign null, both debit and credit lines match, which is what the unsigned lists rely
        /// on.
        /// </summary>
        private string MuhasebeHesabiKosul(short firmaNo, short donemNo, string muhasebeKodu, short? sign = null)
        {
            var parameterHelper = new ParameterHelper();
            var firmaNoIfade = firmaNo.ToString().PadLeft(3, '0');
            var donemNoIfade = donemNo.ToString().PadLeft(2, '0');
            var muhasebeKoduIfade = parameterHelper.EscapeString(muhasebeKodu);
            // No space is put before AND: it follows the closing quote of the LIKE pattern directly.
            var signIfade = sign.HasValue ? $"AND SIGN = {sign}" : string.Empty;

            // The trailing % makes a code match itself and every account below it, so "120" also
            // matches "120.01".
            return $"LOGICALREF IN (SELECT ACCFICHEREF FROM LG_{firmaNoIfade}_{donemNoIfade}_EMFLINE WHERE ACCOUNTCODE LIKE '{muhasebeKoduIfade}%'{signIfade})";
        }
    }
}
