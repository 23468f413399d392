/*
 * Exercises the driver's server communication against a local TestServer: each test sets its
 * response headers and body, then reads back the request headers and uploaded bytes it recorded.
 * CommunicationUtil.testClient is checked for how the server_version and sync_result headers map
 * to its status. Uploader.Upload is checked for how a response becomes an UploadedEventArgs and
 * how progress events are raised. UploadComponent.DoUpload is checked for the path from a
 * DriverJob to the upload, including key-based XOR and a missing configuration. Unreachable
 * servers are a URL built from TestServer.FreePort with no server started on it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Gardavex.Driver.Tests
{
    public class CommunicationUtilTests
    {
        [Fact]
        public void TheTestCallTellsSuccessNoMatchNotImplementedAndError()
        {
            // One util instance serves three calls, so each case changes only the header that
            // moves it to the next status.
            using (var server = new TestServer())
            {
                var organisation = TestSupport.Install(server.Url, false);
                var util = new CommunicationUtil();

                // With server_version present, sync_result 202 counts as Success; Message is
                // passed as the assertion text so a failure shows it.
                server.Headers["server_version"] = "1";
                server.Headers["sync_result"] = "202";
                util.testClient(server.Url, organisation);
                Assert.True(util.Status == CommunicationUtil.CommunicationStatus.Success, util.Message);
                Assert.Equal("client_check", server.RequestHeaders["func"]);
                Assert.Equal("acme", server.RequestHeaders["customer_id"]);
                Assert.Equal("K3y-Acme-7", server.RequestHeaders["crypt_key"]);

                // Code 300 maps to NoMatch, and the response body becomes the Message.
                server.Headers["sync_result"] = "300";
                server.Body = "Unknown organisation";
                util.testClient(server.Url, organisation);
                Assert.Equal(CommunicationUtil.CommunicationStatus.NoMatch, util.Status);
                Assert.Equal("Unknown organisation", util.Message);

                // Without server_version the status is NotImplemented, although sync_result still
                // reads 300.
                server.Headers.Remove("server_version");
                util.testClient(server.Url, organisation);
                Assert.Equal(CommunicationUtil.CommunicationStatus.NotImplemented, util.Status);
            }

            // A fresh instance, so no status from the calls above can carry over.
            var nothingListening = new CommunicationUtil();
            nothingListening.testClient("http://127.0.0.1:" + TestServer.FreePort() + "/", new Organisation("1", "a", "k"));
            Assert.Equal(CommunicationUtil.CommunicationStatus.Error, nothingListening.Status);
        }
    }

    public class UploaderTests
    {
        /// <summary>
        /// Uploads a 2500-byte zero stream for an organisation installed without encryption and
        /// collects every progress event. Both handlers have run by the time Upload returns, since
        /// result is read right after the call.
        /// </summary>
        private static UploadedEventArgs Upload(string url, out List<UploadEventArgs> progress)
        {
            var organisation = TestSupport.Install(url, false);
            var job = new DriverJob() { Pdf = "invoice.pdf", Organisation = organisation };
            UploadedEventArgs result = null;
            var events = new List<UploadEventArgs>();
            var uploader = new Uploader();
            uploader.onUploadProgress += (s, e) => events.Add(e);
            uploader.onFileUploaded += (s, e) => result = e;
            uploader.Upload(job, RegistryHandler.GetCommunicationFromRegistry(), new MemoryStream(new byte[2500]));
            progress = events;
            Assert.Same(job, result.Job);
            return result;
        }

        /// <summary>
        /// The null row leaves sync_result unset, which gives status 404 and the generic header
        /// instead of the server's text. Codes 200, 201 and 300 all pass through unchanged.
        /// </summary>
        [Theory]
        [InlineData("200", 200, "Invoice received")]
        [InlineData("201", 201, "Invoice received")]
        [InlineData("300", 300, "Invoice received")]
        [InlineData(null, 404, "Error in transfer")]
        public void TheSyncResultAndHeaderTextComeBackWithTheResponse(string syncResult, int status, string header)
        {
            using (var server = new TestServer())
            {
                server.Headers["sync_header_text"] = "Invoice received";
                if (syncResult != null) server.Headers["sync_result"] = syncResult;
                server.Body = "Stored\n\nas 42.pdf";
                List<UploadEventArgs> progress;

                var result = Upload(server.Url, out progress);

                Assert.Equal(status, result.Status);
                Assert.Equal(header, result.Header);
                // The body "Stored\n\nas 42.pdf" comes back as two lines joined by
                // Environment.NewLine, so the empty line is dropped.
                Assert.Equal("Stored" + System.Environment.NewLine + "as 42.pdf", result.Response);
                Assert.Equal("sync", server.RequestHeaders["func"]);
                // Progress is reported per 1024-byte block: 2500 bytes give 1024, then 2048, then
                // 2500 after the last 452 bytes. Each event carries the full 2500 as its total.
                Assert.Equal(new long[] { 1024, 2048, 2500 }, progress.Select(e => e.BytesRead));
                Assert.All(progress, e => Assert.Equal(2500, e.TotalBytes));
            }
        }

        [Fact]
        public void NoSyncResultAndAnEmptyBodyGiveTheGenericError()
        {
            using (var server = new TestServer())
            {
                List<UploadEventArgs> progress;
                var result = Upload(server.Url, out progress);

                // With no headers and no body, the response text falls back to the
                // uploadErrorMessage resource.
                Assert.Equal(404, result.Status);
                Assert.Equal(ResourceUtil.getResource("uploadErrorMessage"), result.Response);
            }
        }

        [Fact]
        public void ANonNumericSyncResultOrAnUnreachableServerIsAnUploadError()
        {
            List<UploadEventArgs> progress;
            using (var server = new TestServer())
            {
                // A sync_result that does not parse as a number is treated like a missing one.
                server.Headers["sync_result"] = "ok";
                var result = Upload(server.Url, out progress);
                Assert.Equal(404, result.Status);
                Assert.Equal("Error in transfer", result.Header);
            }

            // A failed connection yields the same 404 and header as a bad response, rather than an
            // exception escaping Upload.
            var unreachable = Upload("http://127.0.0.1:" + TestServer.FreePort() + "/", out progress);
            Assert.Equal(404, unreachable.Status);
            Assert.Equal("Error in transfer", unreachable.Header);
        }
    }

    public class UploadComponentTests
    {
        [Fact]
        public void WithCryptDataTheFileIsSentXoredWithTheOrganisationsKey()
        {
            using (var server = new TestServer())
            {
                server.Headers["sync_result"] = "200";
                // Passing true installs an organisation whose uploads are XORed with its key.
                var organisation = TestSupport.Install(server.Url, true);
                string pdf = TestSupport.MakePdf();
                byte[] plain = File.ReadAllBytes(pdf);
                UploadedEventArgs result = null;

                var component = new UploadComponent(new DriverJob() { Pdf = pdf, Organisation = organisation });
                component.onUploadProgress += (s, e) => { };
                component.onFileUploaded += (s, e) => result = e;
                component.DoUpload();

                Assert.Equal(200, result.Status);
                // The server receives the XORed bytes, while the PDF on disk keeps its plain
                // content.
                Assert.Equal(TestSupport.Xor(plain, organisation), server.UploadedFile());
                Assert.Equal(plain, File.ReadAllBytes(pdf));
            }
        }

        [Fact]
        public void AnOrganisationWhoseConfigurationIsGoneGetsTheNoConfigurationError()
        {
            var organisation = TestSupport.Install("http://127.0.0.1:" + TestServer.FreePort() + "/", false);
            // The URL is unreachable anyway, but the expected message is noConfigError, not the
            // transfer error.
            organisation.Configuration = "Gone";
            UploadedEventArgs result = null;

            var component = new UploadComponent(new DriverJob() { Pdf = TestSupport.MakePdf(), Organisation = organisation });
            component.onUploadProgress += (s, e) => { };
            component.onFileUploaded += (s, e) => result = e;
            component.DoUpload();

            Assert.Equal(404, result.Status);
            Assert.Equal(ResourceUtil.getResource("noConfigError"), result.Response);
        }
    }
}
