/*
 * Runs the program into a fresh folder and reads the catalogue files it writes, and checks the
 * rules those catalogues rest on: the Authorize.Net download step, the Outlook repair remedy and
 * the DI-API help links. The tests that set AUTHORIZE_NET_RESPONSE_CODES_URL share one class, so
 * they never run in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using SBO.KnownError.Model;
using SBO.KnownErrors.Control;
using Xunit;

namespace SBO.KnownErrors.Tests
{
    public class ProgramTests
    {
        private const string UrlSetting = "AUTHORIZE_NET_RESPONSE_CODES_URL";
        private const string AuthorizeNetBaseId = "37c71ed0-bf04-4511-8ed4-597195b2c48b";

        /// <summary>
        /// Only builds a random path under the temp folder and never creates it; Program.Main
        /// creates the folder itself with Directory.CreateDirectory, and the controller's own
        /// constructor gets the path as it is.
        /// </summary>
        private static string NewFolder() => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        private static List<KnownError.Model.KnownError> AuthorizeNetErrors(string downloadJson)
        {
            var download = Path.GetTempFileName();
            File.WriteAllText(download, downloadJson);
            Environment.SetEnvironmentVariable(UrlSetting, "file://" + download);
            return new AuthorizeNetKnownErrorController(NewFolder()).CreateKnownErrors();
        }

        [Theory]
        [InlineData("V1_KnownDiApiErrors.json", 15)]
        [InlineData("V1_AuthorizeKnownErrors.json", 5)]
        [InlineData("V1_B1PrintAndDeliveryErrors.json", 3)]
        [InlineData("V1_CrystalReportErrors.json", 6)]
        [InlineData("V1_CybersourceKnownErrors.json", 2)]
        [InlineData("V1_KnownExchangeErrors.json", 3)]
        [InlineData("V1_KnownOutlookErrors.json", 7)]
        [InlineData("V1_KnownSmtpErrors.json", 10)]
        [InlineData("V1_CayanKnownErrors.json", 0)]
        [InlineData("V1_EwayKnownErrors.json", 0)]
        [InlineData("V1_MonerisKnownErrors.json", 0)]
        [InlineData("V1_ProPayKnownErrors.json", 0)]
        [InlineData("V1_SecureTradingKnownErrors.json", 0)]
        [InlineData("V1_SquareKnownErrors.json", 0)]
        [InlineData("V1_iPaymentKnownErrors.json", 0)]
        public void ProgramWritesEachCatalogue(string fileName, int count)
        {
            // Has to be set before Main, since Main creates the Authorize.Net controller;
            // responseCodes.json is read from the test output folder, and the expected count of 5
            // for the Authorize.Net catalogue rests on that file's content.
            Environment.SetEnvironmentVariable(UrlSetting,
                "file://" + Path.Combine(AppContext.BaseDirectory, "responseCodes.json"));
            var folder = NewFolder();

            Program.Main(new[] { folder });

            using (var stream = File.OpenRead(Path.Combine(folder, fileName)))
            {
                var serializer = new DataContractJsonSerializer(typeof(List<KnownError.Model.KnownError>));
                // Reads the file back with the same list type Program writes, so the count is the
                // number of entries in the JSON array; the catalogues expected at 0 must still be
                // written, as empty arrays.
                Assert.Equal(count, ((List<KnownError.Model.KnownError>)serializer.ReadObject(stream)).Count);
            }
        }

        [Fact]
        public void AuthorizeNetDownloadSkipsCodesAHandWrittenCauseNames()
        {
            // Codes 3 and 2 both come in, yet only two ids come out: base+"1" and base+"-2". Code
            // 3 adds no entry of its own, and code 2 becomes base+"-2" with a help link ending in
            // code=2.
            var errors = AuthorizeNetErrors(
                "[{\"code\":\"3\",\"text\":\"Declined\"},{\"code\":\"2\",\"text\":\"Declined\"}]");

            Assert.Equal(new[] { AuthorizeNetBaseId + "1", AuthorizeNetBaseId + "-2" }, errors.Select(e => e.Id));
            Assert.Equal("https://developer.authorize.net/api/reference/responseCodes.html?code=2",
                errors[1].Solutions.Single().MoreInfo);
        }

        [Fact]
        public void AuthorizeNetEmptyDownloadLeavesOnlyTheEccEntry()
        {
            // With an empty array nothing is added from the download, so the single base+"1" entry
            // comes from elsewhere.
            Assert.Equal(new[] { AuthorizeNetBaseId + "1" }, AuthorizeNetErrors("[]").Select(e => e.Id));
        }

        [Fact]
        public void FailedAuthorizeNetDownloadStopsTheRun()
        {
            // The folder in this path is never created, so the file cannot exist; Main has no
            // catch, so the WebException reaches the caller.
            Environment.SetEnvironmentVariable(UrlSetting, "file://" + Path.Combine(NewFolder(), "missing.json"));

            Assert.Throws<WebException>(() => Program.Main(new[] { NewFolder() }));
        }
    }

    public class CatalogueTests
    {
        [Fact]
        public void OutlookOffersTheRepairRemedyOnEntries1267Only()
        {
            // Id[^1..] keeps only the last character of each id, so the result lists the final
            // digits of the entries with the repair remedy, in catalogue order.
            var withRepair = new OutlookKnownErrorController(".").CreateKnownErrors()
                .Where(e => e.Solutions.Any(s => s.Text == "Try to repair the Microsoft Office installation on the machine"))
                .Select(e => e.Id[^1..]);

            Assert.Equal(new[] { "1", "2", "6", "7" }, withRepair);
        }

        [Fact]
        public void DiApiSharedRemedyCarriesEachEntrysOwnLink()
        {
            var errors = new KnownDiApiErrorController(".").CreateKnownErrors();
            // Single throws unless exactly one entry has the code as its first cause and that
            // entry has exactly one Tomcat remedy, so the lookup also checks these.
            string TomcatLink(string code) => errors.Single(e => e.Causes[0].CauseString == code)
                .Solutions.Single(s => s.Title == "Wrong configuration of Tomcat Server").MoreInfo;

            Assert.Equal("https://support.helpcenter.example/hc/en-us/articles/360021619554", TomcatLink("-10"));
            Assert.Equal("https://support.helpcenter.example/hc/en-us/articles/360021809273", TomcatLink("-4008"));
        }
    }
}
