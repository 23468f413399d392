/*
 * Drives the program's windows inside the test process: private controls and handlers are reached
 * by reflection through TestSupport.Field and Call, and each form's message loop runs under
 * TestSupport.RunUntil. A TestServer supplies the server's answers, and each test resets the
 * registry through TestSupport.Install, which registers organisation 1001 on configuration "Test".
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Gardavex.Driver.Singleton;
using Xunit;

namespace Gardavex.Driver.Tests
{
    public class OrganisationWindowTests
    {
        /// <summary>
        /// Fills the window's private text boxes by field name, as a user would type into them.
        /// </summary>
        private static void Fill(OrganisationWindow window, string number, string username, string code)
        {
            ((TextBox)TestSupport.Field(window, "organisationTxt")).Text = number;
            ((TextBox)TestSupport.Field(window, "usernameTxt")).Text = username;
            ((TextBox)TestSupport.Field(window, "installationcodeTxt")).Text = code;
        }

        [Fact]
        public void AddingAndEditingSaveAfterTheServerAcceptsTheTestCall()
        {
            using (var server = new TestServer())
            {
                server.Headers["server_version"] = "1";
                // A 202 answer to the test call lets the window save the organisation.
                server.Headers["sync_result"] = "202";
                TestSupport.Install(server.Url, false);
                OrganisationEventArgs saved = null;

                // A null organisation opens the window for adding, and the saved event reports
                // IsNew.
                var add = new OrganisationWindow(null);
                add.OnOrganisationSaved += (s, e) => saved = e;
                Fill(add, "2002", "nordic", "N0rd-Key-42");
                TestSupport.Call(add, "saveBtn_Click", null, null);
                Assert.True(saved.IsNew);
                // The username travels to the server in the customer_id header.
                Assert.Equal("nordic", server.RequestHeaders["customer_id"]);

                // Editing the organisation just saved, with a new number, 2002 becomes 3003.
                var edit = new OrganisationWindow(saved.Organisation);
                edit.OnOrganisationSaved += (s, e) => saved = e;
                Fill(edit, "3003", "nordic", "N0rd-Key-43");
                TestSupport.Call(edit, "saveBtn_Click", null, null);
                Assert.False(saved.IsNew);

                var organisations = RegistryHandler.GetOrganisationsFromRegistry();
                // 1001 comes from Install; 2002 is gone, so the edit replaced that entry instead
                // of adding one.
                Assert.Equal(new[] { "1001", "3003" }, organisations.Select(o => o.Number).OrderBy(n => n));
                Assert.Equal("N0rd-Key-43", organisations.Single(o => o.Number == "3003").CryptedKey);
                Assert.Equal("Test", organisations.Single(o => o.Number == "3003").Configuration, ignoreCase: true);
            }
        }
    }

    public class AboutWindowTests
    {
        [Fact]
        public void TheSwitchesWriteInvoiceModeAndCloseDialogMode()
        {
            // Singleton value defaults to "0".
            TestSupport.Install("http://127.0.0.1:8765/sync", false);
            using (var about = new AboutWindow())
            {
                // With singleton off, the invoice-mode box starts checked. Unchecking it is what
                // turns singleton mode on below.
                Assert.True(((CheckBox)TestSupport.Field(about, "InvoiceMode")).Checked);

                ((CheckBox)TestSupport.Field(about, "InvoiceMode")).Checked = false;
                ((CheckBox)TestSupport.Field(about, "CloseDialog")).Checked = true;
                Assert.True(RegistryHandler.IsSingletonMode());
                Assert.True(RegistryHandler.IsCloseDialogMode());
                // Build time, the mode part, "s" with the singleton value, then the configuration
                // numbers in parentheses.
                Assert.Equal("B7-tp-s0(1.3.0)", TestSupport.Field(about, "version"));
            }
        }
    }

    public class PrintCommunicationDialogTests
    {
        private static string Text(Form form, string control)
        {
            return ((Control)TestSupport.Field(form, control)).Text;
        }

        /// <summary>
        /// One success in three languages, and two statuses outside the success and warning cases,
        /// both ending as failures.
        /// </summary>
        [Theory]
        [InlineData("200", "printDone", "en")]
        [InlineData("200", "printDone", "sv")]
        [InlineData("200", "printDone", "no")]
        [InlineData("300", "printFailed", "de")]
        [InlineData("500", "printFailed", "en")]
        public void TheDialogSendsThePdfAndShowsTheServersAnswer(string syncResult, string info, string language)
        {
            using (var server = new TestServer())
            {
                server.Headers["sync_result"] = syncResult;
                server.Headers["sync_header_text"] = "Invoice received";
                server.Body = "Stored 42.pdf";
                var organisation = TestSupport.Install(server.Url, false);
                string pdf = TestSupport.MakePdf();
                // The info text is compared through getResource, so the check holds whatever the
                // language.
                ResourceUtil.installLanguage = language;

                var dialog = new GardaVexPrintCommunicationDialog(organisation, pdf);
                // The response is written in the finished handler, so a non-empty text means the
                // upload has ended.
                TestSupport.RunUntil(dialog, () => Text(dialog, "responseText") != "");

                Assert.Equal(File.ReadAllBytes(pdf), server.UploadedFile());
                Assert.Equal("Invoice received", Text(dialog, "headerLabel"));
                Assert.Equal(ResourceUtil.getResource(info), Text(dialog, "infoLabel"));
                Assert.Equal("Stored 42.pdf", Text(dialog, "responseText"));
                // setTexts ran, so the close button has a caption.
                Assert.NotEqual("", Text(dialog, "closeBtn"));
            }
        }

        [Fact]
        public void WithTheCloseDialogSwitchOnASuccessfulUploadClosesTheDialog()
        {
            using (var server = new TestServer())
            {
                server.Headers["sync_result"] = "200";
                var organisation = TestSupport.Install(server.Url, false);
                RegistryHandler.UpdateCloseDialogMode(true);

                var dialog = new GardaVexPrintCommunicationDialog(organisation, TestSupport.MakePdf());
                // The condition never holds, so RunUntil returns without failing only if the
                // dialog closes itself within 20 seconds.
                TestSupport.RunUntil(dialog, () => false);
                Assert.NotNull(server.RequestBody);
            }
        }
    }

    public class SingletonMainTests
    {
        [Fact]
        public void AQueuedPdfIsSentForTheOnlyOrganisationShownAndCleanedAway()
        {
            using (var server = new TestServer())
            {
                server.Headers["sync_result"] = "200";
                server.Body = "Stored 42.pdf";
                TestSupport.Install(server.Url, false, "1");
                string pdf = TestSupport.MakePdf();
                RegistryHandler.WritePdfToRegistry(pdf);

                var main = new SingletonMain();
                // The grid's job list, read directly to follow each job's status.
                var jobs = (BindingList<DriverJob>)TestSupport.Field(main, "driverJobs");
                DriverJob job = null;
                string details = null;
                TestSupport.RunUntil(main, () =>
                {
                    // The details check keeps this block to a single run once the job has
                    // succeeded.
                    if (details == null && jobs.Count == 1 && jobs[0].Status == DriverJob.PrintStatus.Success)
                    {
                        job = jobs[0];
                        // The details link of the finished row, then the clean button.
                        TestSupport.Call(main, "cellContentClick", null, new DataGridViewCellEventArgs(2, 0));
                        // The details link must have opened exactly one dialog, which shows the
                        // job's stored response.
                        var dialog = Application.OpenForms.OfType<GardaVexPrintCommunicationDialog>().Single();
                        details = ((Control)TestSupport.Field(dialog, "responseText")).Text;
                        dialog.Close();
                        // A fresh job starts in Wait, so the clean button has an unfinished row to
                        // leave behind.
                        jobs.Add(new DriverJob());
                        TestSupport.Call(main, "cleanPrint_Click", null, null);
                    }
                    return details != null;
                });

                Assert.Equal("1001", job.Organisation.Number);
                Assert.Equal(ResourceUtil.getResource("printDone"), job.Info);
                Assert.Equal("Stored 42.pdf", job.Response);
                Assert.Equal("Stored 42.pdf", details);
                Assert.Equal(File.ReadAllBytes(pdf), server.UploadedFile());
                // Cleaning removed the finished job and kept only the waiting one.
                Assert.Equal(DriverJob.PrintStatus.Wait, jobs.Single().Status);
                TestSupport.Dispose(main);
            }
        }

        [Fact]
        public void AnAnswerOutsideTheKnownCodesEndsTheJobAsFailed()
        {
            using (var server = new TestServer())
            {
                server.Headers["sync_result"] = "500";
                TestSupport.Install(server.Url, false, "1");
                RegistryHandler.WritePdfToRegistry(TestSupport.MakePdf());

                var main = new SingletonMain();
                var jobs = (BindingList<DriverJob>)TestSupport.Field(main, "driverJobs");
                TestSupport.RunUntil(main, () => jobs.Count == 1 && jobs[0].Status == DriverJob.PrintStatus.Error);

                Assert.Equal(ResourceUtil.getResource("printFailed"), jobs[0].Info);
                TestSupport.Dispose(main);
            }
        }

        [Fact]
        public void PdfsThatCameWithNoOrganisationAreSentOnceOneIsRegistered()
        {
            using (var server = new TestServer())
            {
                server.Headers["sync_result"] = "200";
                var organisation = TestSupport.Install(server.Url, false, "1");
                RegistryHandler.DeleteOrganisationRegistry(organisation.Number);
                RegistryHandler.WritePdfToRegistry(TestSupport.MakePdf());

                var main = new SingletonMain();
                var jobs = (BindingList<DriverJob>)TestSupport.Field(main, "driverJobs");
                bool secondQueued = false;
                TestSupport.RunUntil(main, () =>
                {
                    // The no-organisations warning is answered, then an organisation is registered.
                    foreach (Form warning in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList())
                    {
                        warning.Close();
                        RegistryHandler.AddOrganisationToRegistry(organisation);
                    }
                    // A batch a second or more later asks for the organisation again.
                    if (!secondQueued && (long)TestSupport.Field(main, "elapsedTime") >= 1000)
                    {
                        secondQueued = true;
                        RegistryHandler.WritePdfToRegistry(TestSupport.MakePdf());
                    }
                    // Both jobs must succeed, which shows the first one waited for the
                    // organisation instead of failing.
                    return jobs.Count == 2 && jobs.All(j => j.Status == DriverJob.PrintStatus.Success);
                });

                Assert.All(jobs, j => Assert.Equal("1001", j.Organisation.Number));
                TestSupport.Dispose(main);
            }
        }
    }
}
