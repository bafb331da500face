/*
 * Reads and writes invoice rows of the current firm and period through the base class query
 * builder and its Insert and Update helpers. Lookups by id and by fiche number build a
 * FaturaFiltre and go through Bul, which sorts the results by DATE_. The four "last added" lookups
 * pick rows by EINVOICE value (0 together with a TRCODE, then 1, 2 or 3) and take one row in
 * descending order. Ekle and Guncelle can also write the saved FICHENO to LogoContext.LDOCNUM.
 * KullanilabilirFaturaNumarasiUret calls FisNumarasiIleBul repeatedly until a number is unused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logo.Core.Data;
using Logo.Core.Sql;
using Logo.Core.Text;
using Logo.Filters;
using Logo.Models;
using System.Text.RegularExpressions;
using static System.FormattableString;

namespace Logo.Repositories
{
    public class LG_FFF_PP_INVOICERepository : PeriodRepositoryBase
    {
        public LG_FFF_PP_INVOICERepository(IDbHelper dbHelper, LogoContext logoContext, FirmContext firmContext, PeriodContext periodContext)
            : base(dbHelper, logoContext, firmContext, periodContext)
        {

        }

        public LG_FFF_PP_INVOICE IdIleBul(int id)
        {
            Check.Reference(id);
            // A one-id filter lets this lookup reuse the same filter path as Bul; FirstOrDefault
            // gives null when no row matches.
            var filtre = new FaturaFiltre { Idler = new List<int> { id } };
            return Bul(filtre)
                .FirstOrDefault();
        }

        public LG_FFF_PP_INVOICE FisNumarasiIleBul(string ficheno, INVOICE_TRCODE? trcode = null)
        {
            Check.NotNull(ficheno, nameof(ficheno));
            var turler = new List<INVOICE_TRCODE>();

            if (trcode.HasValue)
            {
                turler.Add(trcode.Value);
            }

            var filtre = new FaturaFiltre
            {
                FaturaNo = ficheno,
                Turler = turler
            };
            // If several invoices share the number, for example under different TRCODEs when
            // trcode is null, the one with the earliest DATE_ is returned because Bul sorts by
            // DATE_.
            return Bul(filtre).FirstOrDefault();
        }

        public List<LG_FFF_PP_INVOICE> Bul(FaturaFiltre filtre)
        {
            // filtre may be null; the null-conditional then passes a null builder to Where instead
            // of throwing here.
            return From<LG_FFF_PP_INVOICE>()
                .Where(filtre?.CreateBuilder())
                .OrderBy(nameof(LG_FFF_PP_INVOICE.DATE_))
                .ToList();
        }

        public LG_FFF_PP_INVOICE SonEklenenKagitFaturayiAl(INVOICE_TRCODE trcode)
        {
            Check.EnumDefined(trcode, nameof(trcode));
            // TRCODE is passed as a named parameter, while EINVOICE = 0 is written into the SQL
            // text.
            Dictionary<string, object> parameters = new Dictionary<string, object> { { "@TRCODE", trcode } };
            // Among rows with EINVOICE 0 and the given TRCODE, the newest is the one with the
            // greatest FICHENO. The three e-invoice lookups below use the greatest LOGICALREF
            // instead.
            return From<LG_FFF_PP_INVOICE>()
                .Where($"{nameof(LG_FFF_PP_INVOICE.EINVOICE)} = 0 AND " +
                       $"{nameof(LG_FFF_PP_INVOICE.TRCODE)} = @TRCODE", parameters)
                .Limit(1)
                .OrderBy($"{nameof(LG_FFF_PP_INVOICE.FICHENO)} DESC")
                .FirstOrDefault();
        }

        public LG_FFF_PP_INVOICE SonEklenenEFaturayiAl()
        {
            // Rows with EINVOICE 1 of any TRCODE; the row with the highest LOGICALREF is returned,
            // or null if there are none.
            return From<LG_FFF_PP_INVOICE>()
                .Where($"{nameof(LG_FFF_PP_INVOICE.EINVOICE)} = 1")
                .Limit(1)
                .OrderBy($"{nameof(LG_FFF_PP_INVOICE.LOGICALREF)} DESC")
                .FirstOrDefault();
        }

        public LG_FFF_PP_INVOICE SonEklenenEArsiviAl()
        {
            // Same as above, for EINVOICE 2.
            return From<LG_FFF_PP_INVOICE>()
                .Where($"{nameof(LG_FFF_PP_INVOICE.EINVOICE)} = 2")
                .Limit(1)
                .OrderBy($"{nameof(LG_FFF_PP_INVOICE.LOGICALREF)} DESC")
                .FirstOrDefault();
        }

        public LG_FFF_PP_INVOICE SonEklenenEArsivInternetiAl()
        {
            // Same as above, for EINVOICE 3.
            return From<LG_FFF_PP_INVOICE>()
                .Where($"{nameof(LG_FFF_PP_INVOICE.EINVOICE)} = 3")
                .Limit(1)
                .OrderBy($"{nameof(LG_FFF_PP_INVOICE.LOGICALREF)} DESC")
                .FirstOrDefault();
        }

        public void Ekle(LG_FFF_PP_INVOICE invoice, int? ldocnumRef = null)
        {
            Check.NotNull(invoice, nameof(invoice));
            // Insert runs before the counter update, so if the insert fails, LDOCNUM is not
            // touched.
            Insert(invoice);
            // When ldocnumRef is null, zero or negative, the counter update is skipped.
            if (ldocnumRef.HasValue && ldocnumRef.Value > 0)
            {
                LogoContext.LDOCNUM.SonNumarayiGuncelle(ldocnumRef.Value, invoice.FICHENO);
            }
        }

        public int Guncelle(LG_FFF_PP_INVOICE invoice, int? ldocnumRef = null)
        {
            Check.NotNull(invoice, nameof(invoice));
            // Whatever Update returns is handed back unchanged, after the optional counter update.
            var sonuc = Update(invoice);
            if (ldocnumRef.HasValue && ldocnumRef.Value > 0)
            {
                LogoContext.LDOCNUM.SonNumarayiGuncelle(ldocnumRef.Value, invoice.FICHENO);
            }
            return sonuc;
        }

        public string KullanilabilirFaturaNumarasiUret(string ficheno, INVOICE_TRCODE? trcode = null)
        {
            Check.NotNull(ficheno, nameof(ficheno));
            var textHelper = new TextHelper();

            // Each pass is one query: ficheno is replaced with IncrementText's result until no
            // invoice has it (of trcode's type, if given). The number is only checked, not
            // reserved, so it still has to be saved through Ekle.
            while (FisNumarasiIleBul(ficheno, trcode) != null)
            {
                ficheno = textHelper.IncrementText(ficheno);
            }

            return ficheno;
        }

        public bool EFaturaNumarasiKontrolEt(string ficheno)
        {
            Check.NotNull(ficheno, nameof(ficheno));
            // The pattern is anchored at both ends: exactly three uppercase A–Z letters, then
            // exactly 13 digits. "ABC0000000000123" matches; "ABC000000000012" (12 digits) and
            // "abc0000000000123" do not.
            string pattern = @"^[A-Z]{3}\d{13}$";

            return Regex.IsMatch(ficheno, pattern);
        }
    }
}
