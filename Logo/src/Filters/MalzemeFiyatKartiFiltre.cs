/*
 * Turns the filter's fields into conditions on ACTIVE, PTYPE, CARDREF, UOMREF, PRIORITY, ORDERNR,
 * a BEGDATE/ENDDATE window, GRPCODE, BRANCH and a flag bit of EXTACCESSFLAGS.
 */
using Logo.Core.Sql;
using Logo.Models;
using System;
using System.Collections.Generic;

namespace Logo.Filters
{
    /// <summary>
    /// Item price card filter. Each null or empty field adds no condition.
    /// </summary>
    public class MalzemeFiyatKartiFiltre
    {
        public bool? Kullanimda { get; set; }

        public PRCLIST_PTYPE? Tur { get; set; }

        public int? MalzemeId { get; set; }

        public int? BirimId { get; set; }

        public short? Oncelik { get; set; }

        public short? Siralama { get; set; }

        public DateTime? GecerliOlduguTarih { get; set; }

        public string GrupKodu { get; set; }

        public List<short> Isyerleri { get; set; }

        public bool? EMagazadaErisilebilir { get; set; }

        public MalzemeFiyatKartiFiltre()
        {
            Isyerleri = new List<short>();
        }

        public SqlConditionBuilder CreateBuilder()
        {
            var result = new SqlConditionBuilder();
            result.AddEqualInvert("ACTIVE", Kullanimda);
            result.AddEqual("PTYPE", Tur);
            result.AddId("CARDREF", MalzemeId);
            result.AddId("UOMREF", BirimId);
            result.AddEqual("PRIORITY", Oncelik);
            result.AddEqual("ORDERNR", Siralama);
            // A card is valid on the given date when that date falls within BEGDATE and ENDDATE.
            result.AddMax("BEGDATE", GecerliOlduguTarih);
            // The same date serves as the upper limit for BEGDATE in the call above and as the
            // lower limit for ENDDATE here.
            result.AddMin("ENDDATE", GecerliOlduguTarih);
            result.AddLike("GRPCODE", GrupKodu);
            // Isyerleri starts empty, so BRANCH is compared only against values the caller adds.
            result.AddIn("BRANCH", Isyerleri);

            if (EMagazadaErisilebilir.HasValue)
            {
                // Same bit value 4 test as in MalzemeFiltre: true requires it to be set, false
                // requires it to be clear, and null adds nothing.
                string op = EMagazadaErisilebilir.Value ? "<>" : "=";
                result.Add("EXTACCESSFLAGS & 4 " + op + " 0");
            }
            return result;
        }
    }
}
