/*
 * Checks core helpers without a database or server: DateHelper's period edges, how ToList maps
 * DataTable rows onto model types, the per-user reversible encryption of UserCryptoManager, and
 * the ranges Validations accepts for ERP firm and period numbers. Each fact builds its own inputs,
 * so the tests share no state and can run in any order.
 */
using System;
using System.Data;
using R_MES.NG.Core;
using R_MES.NG.Core.Cryptography;
using R_MES.NG.Core.Extensions;
using R_MES.NG.Core.Utils;
using R_MES.NG.Models.RMES;
using Xunit;

namespace RMESNG.Tests
{
    public class CoreRulesTests
    {
        [Fact]
        public void DateHelperGivesTheEdgesOfDayWeekMonthAndYear()
        {
            var helper = new DateHelper();
            var date = new DateTime(2024, 2, 29, 13, 45, 10); // a Thursday in a leap year

            Assert.Equal(new DateTime(2024, 2, 29), helper.GetFirstDateOfDay(date));
            // Each last edge is the start of the next period minus one tick, so it still falls
            // within the same day, week, month or year.
            Assert.Equal(new DateTime(2024, 3, 1).AddTicks(-1), helper.GetLastDateOfDay(date));
            // Weeks start on Monday: the Thursday maps back three days to that Monday. The week
            // ends just before the following Monday seven days later, which here crosses into the
            // next month.
            Assert.Equal(new DateTime(2024, 2, 26), helper.GetFirstDateOfWeek(date));
            Assert.Equal(new DateTime(2024, 3, 4).AddTicks(-1), helper.GetLastDateOfWeek(date));
            Assert.Equal(new DateTime(2024, 2, 1), helper.GetFirstDateOfMonth(date));
            Assert.Equal(new DateTime(2024, 3, 1).AddTicks(-1), helper.GetLastDateOfMonth(date));
            Assert.Equal(new DateTime(2024, 1, 1), helper.GetFirstDateOfYear(date));
            Assert.Equal(new DateTime(2025, 1, 1).AddTicks(-1), helper.GetLastDateOfYear(date));

            // A Sunday belongs to the week that began on the Monday before it.
            var sunday = new DateTime(2024, 3, 3, 23, 0, 0);
            Assert.Equal(new DateTime(2024, 2, 26), helper.GetFirstDateOfWeek(sunday));
        }

        [Fact]
        public void ToListConvertsColumnValuesToThePropertyTypes()
        {
            var table = new DataTable();
            table.Columns.Add("Id", typeof(long));
            table.Columns.Add("Durum", typeof(long));
            table.Columns.Add("Sira", typeof(double));
            table.Columns.Add("UretimId", typeof(int));
            table.Rows.Add(7L, 2L, 3d, DBNull.Value);

            // Rows map onto properties by column name. Id and Durum arrive as long, Sira as double
            // and UretimId as DBNull, so each value is converted to its property's type; the long
            // 2 becomes the enum member Tamamlandi.
            var item = Assert.Single(table.ToList<UretimOperasyon>());

            Assert.Equal(7, item.Id);
            Assert.Equal(UretimOperasyonDurum.Tamamlandi, item.Durum);
            Assert.Equal(3, item.Sira);
            // DBNull leaves the int property at its default, 0, and the conversion does not fail.
            Assert.Equal(0, item.UretimId);

            var other = new DataTable();
            other.Columns.Add("Aktif", typeof(long));
            other.Columns.Add("VarsayilanFirmaNo", typeof(long));
            other.Columns.Add("Tarih", typeof(string));
            other.Rows.Add(1L, 5L, "2024-05-06 07:08:09");

            // The same table feeds three model types, and each type takes only the columns it has
            // properties for. The long 1 becomes true, the long 5 becomes a short, and the text
            // becomes a DateTime.
            var bolum = Assert.Single(other.ToList<Bolum>());
            var kullanici = Assert.Single(other.ToList<Kullanici>());
            var hareket = Assert.Single(other.ToList<OperatorHareketi>());

            Assert.True(bolum.Aktif);
            Assert.Equal((short)5, kullanici.VarsayilanFirmaNo);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), hareket.Tarih);
        }

        [Fact]
        public void UserCryptoManagerRoundTripsAndDependsOnTheUser()
        {
            var first = new UserCryptoManager(1);
            var second = new UserCryptoManager(2);

            var cipher = first.Encrypt("parola");

            Assert.NotEqual("parola", cipher);
            // Encryption is deterministic for a given user number: a fresh manager for user 1
            // gives the same cipher text, while user 2 gives a different one.
            Assert.Equal(cipher, new UserCryptoManager(1).Encrypt("parola"));
            Assert.Equal("parola", first.Decrypt(cipher));
            Assert.NotEqual(cipher, second.Encrypt("parola"));
        }

        [Fact]
        public void ValidationsKeepFirmAndPeriodNumbersInRange()
        {
            // Firm numbers are valid from 1 to 999 and period numbers from 1 to 99. Each bound is
            // tested on both sides.
            Assert.False(Validations.IsValidERPFirmaNo(0));
            Assert.True(Validations.IsValidERPFirmaNo(1));
            Assert.True(Validations.IsValidERPFirmaNo(999));
            Assert.False(Validations.IsValidERPFirmaNo(1000));
            Assert.False(Validations.IsValidERPDonemNo(0));
            Assert.True(Validations.IsValidERPDonemNo(1));
            Assert.True(Validations.IsValidERPDonemNo(99));
            Assert.False(Validations.IsValidERPDonemNo(100));
        }
    }
}
