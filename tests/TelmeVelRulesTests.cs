/*
 * Checks three TelmeVel rules through HUtil and CloudAccessManager: turning a JSON array into a
 * DataTable and back, reading greeting lines from an SMS settings file, and checking a licence
 * config against the device. Each test builds its own input; the settings test makes and removes a
 * temporary directory, and the licence theory varies only the serial and MAC stored in the config.
 */
using System;
using System.Data;
using System.IO;
using CyveZo;
using TelmeVel.GeneralClasses;
using Xunit;

namespace VanSales.Tests
{
    /// <summary>
    /// Rules of TelmeVel: the DataTable-in-a-string replies that every job rests on, the SMS settings
    /// file, and the device check of the cloud licence file.
    /// </summary>
    public class TelmeVelRulesTests
    {
        [Fact]
        public void JsonTableReplyBecomesDataTableAndBack()
        {
            var Util = new HUtil();
            DataTable Table = Util.JSONToDataTableWithJSONNet("[{\"UserKey\":\"K1\",\"CloudUserId\":7,\"Rate\":12.5},{\"UserKey\":\"K2\",\"CloudUserId\":9,\"Rate\":3.0}]");

            Assert.Equal(new[] { "UserKey", "CloudUserId", "Rate" }, new[] { Table.Columns[0].ColumnName, Table.Columns[1].ColumnName, Table.Columns[2].ColumnName });
            Assert.Equal(2, Table.Rows.Count);
            Assert.Equal("K2", Table.Rows[1]["UserKey"]);
            // JSON integers come back as Int64, so the expected value must be 9L; a boxed int 9
            // would not be equal.
            Assert.Equal(9L, Table.Rows[1]["CloudUserId"]);

            // The round trip must keep the double 12.5 and the string key unchanged.
            DataTable Again = Util.JSONToDataTableWithJSONNet(Util.DataTableToJSONWithJSONNet(Table));
            Assert.Equal(12.5, Again.Rows[0]["Rate"]);
            Assert.Equal("K1", Again.Rows[0]["UserKey"]);
        }

        [Fact]
        public void EmptyJsonTableGivesNoRows()
        {
            Assert.Equal(0, new HUtil().JSONToDataTableWithJSONNet("[]").Rows.Count);
        }

        [Fact]
        public void SmsGreetingsKeepTheirOwnLinesBesideTheMonthLines()
        {
            // The trailing separator is needed because the file name is appended by plain string
            // concatenation.
            string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Dir);
            File.WriteAllLines(Dir + "SMSSettings.Config", new[] { "GreetingsBirthday=Happy birthday", "GreetingsBirthdayMonth=Birthday month offer",
                "GreetingsAnniversary=Happy anniversary", "GreetingsAnniversaryMonth=Anniversary month offer" });
            var Conf = new HUtil().ReadSMSSettingsConf(Dir);
            // Deleting before the asserts removes the directory even when an assertion fails.
            Directory.Delete(Dir, true);
            // Each Month key shares its prefix with a plain key, yet each must keep its own line.
            Assert.Equal(("Happy birthday", "Birthday month offer"), (Conf.GreetingsBirthday, Conf.GreetingsBirthdayMonth));
            Assert.Equal(("Happy anniversary", "Anniversary month offer"), (Conf.GreetingsAnniversary, Conf.GreetingsAnniversaryMonth));
        }

        [Theory]
        [InlineData("DEVICE-1", "NA", true)]
        [InlineData("DEVICE-2", "NA", false)]
        [InlineData("DEVICE-1", "00:11:22:33:44:55", false)]
        public void LicenceFileMustMatchTheDevice(string FileSerial, string FileMac, bool Valid)
        {
            // Only a serial of "DEVICE-1" with MAC "NA" is expected to pass; another serial or a
            // concrete MAC fails.
            var Conf = new CloudAccessConfig { HardDiskSerial = FileSerial, MacAddress = FileMac, LicenseKey = "KEY", ClientAccessToken = "TOKEN" };
            var Manager = new CloudAccessManager(new SoftwareInfo { RemoteResourceURL = "http://127.0.0.1:1" }, new CurrentUser { UserId = 1, MachineName = "DEVICE-1" }, Conf, "DEVICE-1", "DEVICE-1");

            // .Result blocks until the asynchronous check finishes.
            Assert.Equal(Valid, Manager.ValidateCloudLicFile().Result);
        }
    }
}
