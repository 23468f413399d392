/*
 * Starts the built program under mono as a separate process and checks its effects through the
 * shared registry and a TestServer. The tests cover three starts: a registry.txt next to the
 * executable with no PDF argument, a PDF argument in singleton mode, and a PDF argument for the
 * only organisation with the close-dialog switch on.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Gardavex.Driver.Tests
{
    /// <summary>
    /// The program itself, started as a user starts it: mono Gardavex.Driver.exe [invoice.pdf].
    /// </summary>
    public class EntryPointTests
    {
        // CodeBase: the build's folder, where the program's libraries are, not the runner's shadow copy.
        private static readonly string Exe = new Uri(typeof(EntryPoint).Assembly.CodeBase).LocalPath;
        /// <summary>
        /// The program looks for registry.txt in its own folder, so the file is written next to the
        /// executable.
        /// </summary>
        private static readonly string RegistryTxt = Path.Combine(Path.GetDirectoryName(Exe), "registry.txt");

        private static Process Start(string arguments)
        {
            // The executable path is quoted so that a folder with spaces stays a single argument.
            var start = new ProcessStartInfo("mono", "\"" + Exe + "\" " + arguments) { UseShellExecute = false };
            start.EnvironmentVariables["LANG"] = "en_US.UTF-8";
            return Process.Start(start);
        }

        [Fact]
        public void TheStartInstallsEveryConfigurationOfRegistryTxtAndOpensTheManager()
        {
            TestSupport.Reset();
            // Configurations are split by ';' and fields by '#'; the asserts below read the third
            // field as the crypt flag and the fifth as the configuration number. The following
            // lines hold the remaining values, ending with the singleton flag, 0 here.
            File.WriteAllText(RegistryTxt, "Alpha#http://127.0.0.1:8765/sync#0#http://127.0.0.1:8765/login#2.1.0;Beta#http://127.0.0.1:8765/sync#1#http://127.0.0.1:8765/login#2.2.0\nC1\nen\np\n0\n");
            Process program = Start("");
            try
            {
                // Polls for at most 200 × 100 ms = 20 seconds, until both configurations have been
                // written.
                for (int i = 0; i < 200 && !(RegistryHandler.ConfigurationExists("Alpha") && RegistryHandler.ConfigurationExists("Beta")); i++) Thread.Sleep(100);

                Assert.True(RegistryHandler.GetConfiguration("Beta").CryptData);
                Assert.Equal("2.1.0", RegistryHandler.GetConfiguration("Alpha").ConfigurationNumber);
                // No PDF: the organisation manager stays open.
                Assert.False(program.WaitForExit(1000));
            }
            finally
            {
                program.Kill();
                // Removed so that later starts from this folder don't install the configurations
                // again.
                File.Delete(RegistryTxt);
            }
        }

        [Fact]
        public void InSingletonModeTheMainWindowQueuesAndSendsThePdf()
        {
            using (var server = new TestServer())
            {
                server.Headers["sync_result"] = "200";
                // Singleton value "1": the PDF goes to the main window's queue instead of a
                // dialog.
                TestSupport.Install(server.Url, false, "1");
                string pdf = TestSupport.MakePdf();

                Process program = Start("\"" + pdf + "\"");
                try
                {
                    // Waits for up to 20 seconds until the server has received a request body.
                    for (int i = 0; i < 200 && server.RequestBody == null; i++) Thread.Sleep(100);

                    Assert.Equal(File.ReadAllBytes(pdf), server.UploadedFile());
                    // In singleton mode the main window stays open after sending.
                    Assert.False(program.HasExited);
                }
                finally
                {
                    program.Kill();
                }
            }
        }

        [Fact]
        public void APdfArgumentIsSentForTheOnlyOrganisation()
        {
            using (var server = new TestServer())
            {
                server.Headers["sync_result"] = "200";
                // CryptData on, so the server receives the file XORed with the organisation's key.
                var organisation = TestSupport.Install(server.Url, true);
                // The dialog closes itself after a successful upload, and the program ends.
                RegistryHandler.UpdateCloseDialogMode(true);
                string pdf = TestSupport.MakePdf();

                Process program = Start("\"" + pdf + "\"");
                // With the close-dialog switch on, the program should end by itself; it is killed
                // only if it is still running after 30 seconds.
                bool ended = program.WaitForExit(30000);
                if (!ended) program.Kill();

                Assert.True(ended);
                // XORing with the same key a second time restores the original bytes.
                Assert.Equal(File.ReadAllBytes(pdf), TestSupport.Xor(server.UploadedFile(), organisation));
            }
        }
    }
}
