/*
 * The tests here cover what happens before and at login: the login page after start, the cloud
 * sign-in and licence calls made directly on CloudAccessManager, company and user login behind the
 * licence, and the enquiry form. Each test starts a fresh harness. Results are checked in screen
 * text, in HorizonMainClass state, and by reading the server's stored enquiries directly over
 * HTTP.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CyveZo;
using TelmeVel.GeneralClasses;
using TorroVan.ViewModels;
using TorroVan.Views;
using Xunit;

namespace VanSales.Tests
{
    /// <summary>
    /// Start, cloud sign-in, licence, company and user login; the sales enquiry.
    /// </summary>
    public class StartAndLoginTests
    {
        [Fact]
        public async Task StartShowsLoginPageWithTheCloudSignIn()
        {
            await using var h = await AppHarness.Start();
            // Start leaves LoginPage on top, so no one is logged in yet.
            Assert.IsType<LoginPage>(h.Screen.CurrentPage);
            string Screen = h.Screen.Render();
            Assert.Contains("#CloudUserNameEntry", Screen);
            Assert.Contains("KERALA", Screen);
        }

        [Fact]
        public async Task CloudSignInIsAcceptedAndTheLicenceRefused()
        {
            await using var h = await AppHarness.Start();
            var Cam = new CloudAccessManager(HorizonMainClass.SftInfo, HorizonMainClass.UserInfo, HorizonMainClass.CloudAccessConf, AppHarness.Device, AppHarness.Device);

            // The demo user signs in and gets user id 1; a wrong password must throw exactly
            // System.Exception.
            Assert.Equal(1, await Cam.AuthenticateUser("demo", "demo123"));
            await Assert.ThrowsAsync<System.Exception>(() => Cam.AuthenticateUser("demo", "wrong"));
            // The licence-info call may throw any exception type, while AuthenticateClient must
            // throw exactly System.Exception.
            await Assert.ThrowsAnyAsync<System.Exception>(() => Cam.GetDataClientLicInfo());
            await Assert.ThrowsAsync<System.Exception>(() => Cam.AuthenticateClient("ANY-LICENCE"));

            await h.Do("type CloudUserNameEntry demo");
            await h.Do("type CloudPasswordEntry demo123");
            // On screen, Verify ends in a connectivity message even though the sign-in itself is
            // accepted.
            Assert.Contains("Please Check Connectivity", await h.Do("tap Verify"));
        }

        [Fact]
        public async Task BehindTheLicenceTheRightUserReachesHomeAndAWrongPasswordIsRefused()
        {
            await using var h = await AppHarness.Start();
            string Refused = await h.LoginBehindLicence("ADMIN", "wrong");
            Assert.Contains("Login Failed", Refused);
            // The company chosen on LoginPage is already set before the password fails, so
            // choosing the company does not wait for the user check.
            Assert.Equal("VANDEMO", HorizonMainClass.CompanyInfo.DBname);
            Assert.Equal("2026", HorizonMainClass.CompanyInfo.FinYrCd);
            await h.Do("answer Ok");
            await h.Do("type PasswordEntry admin&1");     // a delimiter in the password stays in it
            Assert.Contains("Login Failed", await h.Do("tap Login"));
            await h.Do("answer Ok");

            await h.Do("type PasswordEntry admin");
            await h.Do("tap Login");
            // The right password reaches the home page and loads user 1 and the company
            // configuration.
            Assert.IsType<HomeScreenPage>(h.Screen.CurrentPage);
            Assert.Equal(1, HorizonMainClass.UserInfo.UserId);
            Assert.True(HorizonMainClass.CompanyConfig.AUTOGENERATEEINVOICEFOREACHBILL);
        }

        [Fact]
        public async Task EnquiryIsSavedAndTheFormCleared()
        {
            await using var h = await AppHarness.Start();
            await h.Do("type EnquiryNameEntry Anil Traders");
            await h.Do("type EnquiryEmailEntry anil@example.com");
            await h.Do("type EnquiryPhoneEntry 9876543210");
            await h.Do("pick EnquiryStatePicker KERALA");
            string Screen = await h.Do("tap Submit Enquiry");
            Assert.Contains("get in touch", Screen);
            await h.Do("answer Ok");
            // Submitting clears the form's bound fields, which is checked on the view model.
            Assert.Equal("", ((LoginViewModel)h.Screen.CurrentPage.BindingContext).EnquiryName);

            // The server is read directly over HTTP, with the DataStore header, so the check
            // doesn't rely on the app.
            var Saved = await new HttpClient().SendAsync(new HttpRequestMessage(HttpMethod.Get, h.Url + "/LeadManagement/LeadManagement_GetEnquiries") { Headers = { { "DataStore", "LeadManager" } } });
            string Body = await Saved.Content.ReadAsStringAsync();
            Assert.Contains("Anil Traders", Body);
            Assert.Contains("KERALA", Body);
        }

        [Fact]
        public async Task ShortPhoneNumberIsNotSent()
        {
            await using var h = await AppHarness.Start();
            await h.Do("type EnquiryNameEntry Anil Traders");
            await h.Do("type EnquiryEmailEntry anil@example.com");
            await h.Do("type EnquiryPhoneEntry 98765");
            // A five-digit phone number ends in the retry message, which is what this test counts
            // as not sent.
            Assert.Contains("Please try again", await h.Do("tap Submit Enquiry"));
        }
    }
}
