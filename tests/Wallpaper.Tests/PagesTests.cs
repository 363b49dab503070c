/*
 * Checks the complaint form and the report queue without WPF. Complaints go through
 * ComplaintHelper to a LocalHttpServer whose address is set in WALLPAPER_SERVER_FEEDBACK; each
 * test reads the single request the server recorded, or sees that none was recorded. The report
 * test queues four messages through AnalysisReportHelper, reads them back from the LiteDB file
 * directly, and then checks that closing removes that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LiteDB;
using Newtonsoft.Json.Linq;
using Wallpaper.Enums;
using Wallpaper.Helpers;
using Wallpaper.Models;
using Wallpaper.Tests.Support;
using Xunit;

namespace Wallpaper.Tests
{
    // Settings (ConfigHelper) and the upload's checks (UploadViewModel) are not tested here: every
    // ConfigHelper instance reads its default zoom text through LanguageHelper (WPF's Application)
    // and the screen size through user32/gdi32, and UploadViewModel's constructor and checks read
    // LanguageHelper too, so neither runs without the WPF runtime.
    public class PagesTests
    {
        /// <summary>
        /// Each test runs with the per-user data roots under the temporary folder.
        /// </summary>
        public PagesTests() => TempAppData.Use();

        /// <summary>
        /// Only the details and the phone vary between tests; the other fields, and one three-byte
        /// photo, are always the same.
        /// </summary>
        private static ComplaintModel Complaint(string details, string phone) => new ComplaintModel
        {
            ProjectName = "Wallpaper",
            ComplaintDetails = details,
            PhoneNumber = phone,
            OrderNumber = "20240101001",
            Photos = new List<byte[]> { new byte[] { 1, 2, 3 } }
        };

        [Fact]
        public async Task ComplaintIsPostedWithTheFieldsOfTheForm()
        {
            using var server = new LocalHttpServer();
            server.Routes["/complaint"] = "{}";
            Environment.SetEnvironmentVariable("WALLPAPER_SERVER_FEEDBACK", server.BaseUrl);

            // SubmitAsync returns the language keys of its error messages; an empty array means
            // the post succeeded.
            string[] errors = await ComplaintHelper.SubmitAsync(Complaint("The wallpaper was not set.", "13800000000"));

            Assert.Empty(errors);
            string request = Assert.Single(server.Requests);
            // The server records each request as path, one space, then the body, so the JSON
            // starts right after that prefix.
            Assert.StartsWith("/complaint ", request);
            var body = JObject.Parse(request.Substring("/complaint ".Length));
            Assert.Equal("Wallpaper", (string)body["ProjectName"]);
            Assert.Equal("The wallpaper was not set.", (string)body["ComplaintDetails"]);
            Assert.Equal("13800000000", (string)body["PhoneNumber"]);
            Assert.Equal("20240101001", (string)body["OrderNumber"]);
            // Photos travel as base64 strings in the JSON body.
            Assert.Equal(Convert.ToBase64String(new byte[] { 1, 2, 3 }), (string)body["Photos"][0]);
        }

        /// <summary>
        /// A details field of blanks only counts as empty, and a ten-digit phone number is refused
        /// where eleven digits pass.
        /// </summary>
        [Theory]
        [InlineData("   ", "13800000000", "L_ComplaintDetailsNullTip")]
        [InlineData("details", "1380000000", "L_ComplaintPhoneErrorTip")]
        public async Task ComplaintWithARequiredFieldEmptyOrWrongIsNotSent(string details, string phone, string expected)
        {
            using var server = new LocalHttpServer();
            server.Routes["/complaint"] = "{}";
            Environment.SetEnvironmentVariable("WALLPAPER_SERVER_FEEDBACK", server.BaseUrl);

            string[] errors = await ComplaintHelper.SubmitAsync(Complaint(details, phone));

            Assert.Equal(new[] { expected }, errors);
            // A form that fails validation never reaches the server.
            Assert.Empty(server.Requests);
        }

        [Fact]
        public async Task ComplaintRefusedByTheServerReportsFailure()
        {
            // No route is registered, so the server answers 404, and that is reported as the fail
            // key.
            using var server = new LocalHttpServer();
            Environment.SetEnvironmentVariable("WALLPAPER_SERVER_FEEDBACK", server.BaseUrl);

            string[] errors = await ComplaintHelper.SubmitAsync(Complaint("details", "13800000000"));

            Assert.Equal(new[] { "L_ComplaintFailTip" }, errors);
        }

        [Fact]
        public void ReportQueueIsStoredInLiteDbAndDeletedOnClose()
        {
            // A new repository gives a fresh queue, and its path is read for the checks below.
            AnalysisReportHelper.uetMsgRepository = new BingUetMsgRepository();
            string dbPath = AnalysisReportHelper.uetMsgRepository._dbPath;

            AnalysisReportHelper.Report_InitRalvovan();
            AnalysisReportHelper.Report_LoginRalvovan();
            AnalysisReportHelper.Report_PurchaseRalvovan(12.5);
            AnalysisReportHelper.Report_CustomEvent("OpenVip");

            // Shared mode lets the test open the database file while the helper may still hold it.
            using (var db = new LiteDatabase(new ConnectionString { Filename = dbPath, Connection = ConnectionType.Shared }))
            {
                var messages = db.GetCollection<BingUetMsgModel>(BingUetMsgRepository.CollectionName).FindAll().ToList();
                // Messages are stored in call order, one for each report call.
                Assert.Equal(new[] { BingUetMsgTypeEnum.Activation, BingUetMsgTypeEnum.Login, BingUetMsgTypeEnum.Purchase, BingUetMsgTypeEnum.Custom },
                    messages.Select(m => m.BingUetMsgType));
                Assert.Equal("UserLogin", messages[1].ActionName);
                Assert.Equal(12.5, messages[2].Price);
                Assert.Equal("OpenVip", messages[3].ActionName);
                // Nothing has been sent, so every queued message is still marked unsent.
                Assert.All(messages, m => Assert.False(m.IsSended));
            }

            // Closing the client drops whatever is still queued.
            AnalysisReportHelper.CloseRalvovanAnalysis();
            // Closing the client removes the whole database file, not just its rows.
            Assert.False(File.Exists(dbPath));
        }
    }
}
