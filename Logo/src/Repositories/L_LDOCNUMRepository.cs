/*
 * Finds L_LDOCNUM rows and keeps their LASTASGND value in step with issued numbers. Every template
 * search starts with FIRMID IN (0, firmNo), so rows with FIRMID 0 come back for every firm
 * alongside the firm's own rows, and then narrows by DOCIDEN and APPMODULE. SonNumarayiGuncelle
 * reloads the row by reference and writes it through the base Update only when the given number
 * follows the stored one.
 */
using Logo.Core.Data;
using Logo.Core.Text;
using Logo.Models;
using System.Collections.Generic;

namespace Logo.Repositories
{
    public class L_LDOCNUMRepository : LogoRepositoryBase
    {
        public L_LDOCNUMRepository(IDbHelper dbHelper, LogoContext logoContext)
            : base(dbHelper, logoContext)
        {
        }

        public L_LDOCNUM ReferansIleBul(int logicalref)
        {
            Check.Reference(logicalref, "logicalref");

            return From<L_LDOCNUM>().Where($"LOGICALREF = {logicalref}").FirstOrDefault();
        }

        public List<L_LDOCNUM> EFaturaEArsivSablonlariniBul(short firmNo)
        {
            Check.FirmNo(firmNo, "firmNo");

            // The AND after the firm test joins it to the whole parenthesized OR group, so the
            // firm test applies to all three DOCIDEN and APPMODULE pairs.
            var builder = new System.Text.StringBuilder();

            builder.AppendLine($"FIRMID IN (0, {firmNo}) AND");

            builder.AppendLine("(");

            builder.AppendLine("    (DOCIDEN = 1 AND APPMODULE = 35) OR"); // E-Fatura
            builder.AppendLine("    (DOCIDEN = 2 AND APPMODULE = 44) OR"); // E-Arsiv
            builder.AppendLine("    (DOCIDEN = 3 AND APPMODULE = 45)"); // E-Arsiv Internet

            builder.AppendLine(")");

            return From<L_LDOCNUM>().Where(builder.ToString()).ToList();
        }

        public List<L_LDOCNUM> FaturaSablonlariniBul(short firmNo)
        {
            Check.FirmNo(firmNo, "firmNo");

            // There is no DOCIDEN test here, so rows of any document type in APPMODULE 4 or 7 are
            // returned.
            var condition = $"FIRMID IN (0, {firmNo}) AND APPMODULE IN (4, 7)";

            return From<L_LDOCNUM>().Where(condition).ToList();
        }

        public List<L_LDOCNUM> IrsaliyeSablonlariniBul(short firmNo)
        {
            Check.FirmNo(firmNo, "firmNo");

            var condition = $"FIRMID IN (0, {firmNo}) AND APPMODULE IN (3, 6)";

            return From<L_LDOCNUM>().Where(condition).ToList();
        }

        public List<L_LDOCNUM> FaturaTuruIleBul(short firmNo, INVOICE_TRCODE trcode)
        {
            Check.FirmNo(firmNo, "firmNo");

            // The enum is cast to short so that its numeric value, not its name, goes into the
            // SQL. The next method repeats this shape with STFICHE_TRCODE and APPMODULE 3 and 6.
            var condition = $"FIRMID IN (0, {firmNo}) AND DOCIDEN = {(short)trcode} AND APPMODULE IN (4, 7)";

            return From<L_LDOCNUM>().Where(condition).ToList();
        }

        public List<L_LDOCNUM> IrsaliyeTuruIleBul(short firmNo, STFICHE_TRCODE trcode)
        {
            Check.FirmNo(firmNo, "firmNo");

            var condition = $"FIRMID IN (0, {firmNo}) AND DOCIDEN = {(short)trcode} AND APPMODULE IN (3, 6)";

            return From<L_LDOCNUM>().Where(condition).ToList();
        }

        public List<L_LDOCNUM> EFaturaSablonBul(short firmNo)
        {
            Check.FirmNo(firmNo, "firmNo");

            // This method and the next two each match one pair from the combined search above.
            // EIrsaliyeSablonBul uses APPMODULE 46, which the combined search does not include.
            var condition = $"FIRMID IN (0, {firmNo}) AND DOCIDEN = 1 AND APPMODULE = 35";

            return From<L_LDOCNUM>().Where(condition).ToList();
        }

        public List<L_LDOCNUM> EArsivSablonBul(short firmNo)
        {
            Check.FirmNo(firmNo, "firmNo");

            var condition = $"FIRMID IN (0, {firmNo}) AND DOCIDEN = 2 AND APPMODULE = 44";

            return From<L_LDOCNUM>().Where(condition).ToList();
        }

        public List<L_LDOCNUM> EArsivInternetSablonBul(short firmNo)
        {
            Check.FirmNo(firmNo, "firmNo");

            var condition = $"FIRMID IN (0, {firmNo}) AND DOCIDEN = 3 AND APPMODULE = 45";

            return From<L_LDOCNUM>().Where(condition).ToList();
        }

        public List<L_LDOCNUM> EIrsaliyeSablonBul(short firmNo)
        {
            Check.FirmNo(firmNo, "firmNo");

            var condition = $"FIRMID IN (0, {firmNo}) AND DOCIDEN = 1 AND APPMODULE = 46";

            return From<L_LDOCNUM>().Where(condition).ToList();
        }

        public void SonNumarayiGuncelle(int logicalref, string fisNo)
        {
            Check.Reference(logicalref, "logicalref");
            Check.NotNull(fisNo, "fisNo");

            // Reloading by reference gives the stored LASTASGND; if the row is missing, the call
            // ends with no change and no error.
            L_LDOCNUM numara = ReferansIleBul(logicalref);

            if (numara == null)
                return;

            var textHelper = new TextHelper();

            // The row is written only if fisNo equals TextHelper.IncrementText applied to the
            // stored value. Any other fisNo, or a blank stored value, leaves the row untouched.
            if (!string.IsNullOrWhiteSpace(numara.LASTASGND) && fisNo == textHelper.IncrementText(numara.LASTASGND))
            {
                numara.LASTASGND = fisNo;

                // Update also stamps the modification fields and increments RECSTATUS if the model
                // is a ManipulatableModel.
                Update(numara);
            }
        }
    }
}
