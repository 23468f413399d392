/*
 * Calls RegistryHandler directly against the shared registry, which each test empties first
 * through Reset or Install. The tests cover how configurations are created, how organisations are
 * added, edited and listed, how the PDF queue hands out entries, how the singleton switch is read,
 * the version string built from the registry, and how the install language picks the texts.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Gardavex.Driver.Tests
{
    public class RegistryHandlerTests
    {
        /// <summary>
        /// Creates both configurations with the same build time, language and singleton value "0".
        /// </summary>
        private static void CreateFromRegistryTxt(string buildTime)
        {
            // The first line of registry.txt as EntryPoint hands it on: several configurations, one build time.
            RegistryHandler.CreateConfiguration(new Configuration() { Name = "Test", Url = "http://127.0.0.1:8765/sync", LoginUrl = "http://127.0.0.1:8765/login", ConfigurationNumber = "1.3.0", CryptData = false }, buildTime, "en", "p", "0");
            RegistryHandler.CreateConfiguration(new Configuration() { Name = "Prod", Url = "http://127.0.0.1:8765/sync", LoginUrl = "http://127.0.0.1:8765/login", ConfigurationNumber = "1.4.0", CryptData = true }, buildTime, "en", "p", "0");
        }

        [Fact]
        public void OneInstallFileWritesAllItsConfigurationsAndOnlyANewBuildTimeClearsTheTree()
        {
            TestSupport.Reset();
            CreateFromRegistryTxt("B7");
            Assert.Equal(new[] { "1.3.0", "1.4.0" }, RegistryHandler.GetConfigurationsFromRegistry().Select(c => c.ConfigurationNumber).OrderBy(n => n));
            Assert.True(RegistryHandler.GetConfiguration("Prod").CryptData);

            RegistryHandler.AddOrganisationToRegistry(new Organisation("1001", "acme", "K3y-Acme-7") { Configuration = "Prod" });
            // Writing again with the same build time keeps the registered organisation.
            CreateFromRegistryTxt("B7");
            Assert.Single(RegistryHandler.GetOrganisationsFromRegistry());

            // A new build time empties the tree of organisations, then writes both configurations
            // again.
            CreateFromRegistryTxt("B8");
            Assert.Empty(RegistryHandler.GetOrganisationsFromRegistry());
            Assert.Equal(2, RegistryHandler.GetConfigurationsFromRegistry().Count);
        }

        [Fact]
        public void AddingTakesNeitherAnExistingNumberNorAnOrganisationWithoutConfiguration()
        {
            TestSupport.Install("http://127.0.0.1:8765/sync", false);

            // The number 1001 is already taken by Install.
            Assert.Throws<RegistryException>(() => RegistryHandler.AddOrganisationToRegistry(new Organisation("1001", "other", "key") { Configuration = "Test" }));
            // No configuration was set, so adding is refused.
            Assert.Throws<RegistryException>(() => RegistryHandler.AddOrganisationToRegistry(new Organisation("2002", "other", "key")));
            // Neither failed add left an entry behind; only Install's organisation remains.
            Assert.Equal("acme", RegistryHandler.GetOrganisationsFromRegistry().Single().Username);
        }

        [Fact]
        public void AnEditMayRenumberButNotTakeAnotherOrganisationsNumber()
        {
            TestSupport.Install("http://127.0.0.1:8765/sync", false);
            RegistryHandler.AddOrganisationToRegistry(new Organisation("2002", "nordic", "N0rd-Key-42") { Configuration = "Test" });

            // Renumbering 1001 to 2002 would clash with the organisation just added.
            Assert.Throws<RegistryException>(() => RegistryHandler.EditOrganisationRegistry(new Organisation("2002", "acme", "K3y-Acme-7") { Configuration = "Test" }, "1001"));

            // A free number is accepted, and 1001's entry is replaced by 3003.
            RegistryHandler.EditOrganisationRegistry(new Organisation("3003", "acme", "K3y-Acme-7") { Configuration = "Test" }, "1001");
            Assert.Equal(new[] { "2002", "3003" }, RegistryHandler.GetOrganisationsFromRegistry().Select(o => o.Number).OrderBy(n => n));
        }

        [Fact]
        public void TheListLeavesOutEntriesWithAnEmptyValueOrAConfigurationThatIsGone()
        {
            TestSupport.Install("http://127.0.0.1:8765/sync", false);
            // An empty crypted key leaves this entry out of the list.
            RegistryHandler.AddOrganisationToRegistry(new Organisation("2002", "nordic", "") { Configuration = "Test" });
            // No configuration named "Removed" exists, so this entry is left out too.
            RegistryHandler.AddOrganisationToRegistry(new Organisation("3003", "gone", "key") { Configuration = "Removed" });

            Assert.Equal("1001", RegistryHandler.GetOrganisationsFromRegistry().Single().Number);
        }

        [Fact]
        public void ThePdfQueueHandsOnExistingFilesOnceAndKeepsEntriesWhoseFileIsMissing()
        {
            TestSupport.Install("http://127.0.0.1:8765/sync", false, "1");
            string pdf = TestSupport.MakePdf();
            string missing = pdf + ".missing.pdf";
            RegistryHandler.WritePdfToRegistry(pdf);
            // Queued although no file exists at that path yet.
            RegistryHandler.WritePdfToRegistry(missing);

            Assert.Equal(pdf, RegistryHandler.GetPdfsFromRegistry().Single().Pdf);
            // A second read is empty, so each existing file is handed out only once.
            Assert.Empty(RegistryHandler.GetPdfsFromRegistry());

            File.WriteAllText(missing, "%PDF");
            // The missing entry was kept, and it comes out once its file exists.
            Assert.Equal(missing, RegistryHandler.GetPdfsFromRegistry().Single().Pdf);
        }

        [Fact]
        public void OnlyTheValueOneSwitchesSingletonModeOn()
        {
            // Any value other than "1", here "yes", leaves singleton mode off.
            TestSupport.Install("http://127.0.0.1:8765/sync", false, "yes");
            Assert.False(RegistryHandler.IsSingletonMode());

            TestSupport.Install("http://127.0.0.1:8765/sync", false, "1");
            Assert.True(RegistryHandler.IsSingletonMode());
        }
    }

    public class CommunicationTests
    {
        [Fact]
        public void TheVersionNamesBuildTypeSingletonAndEveryConfigurationNumber()
        {
            TestSupport.Reset();
            // With an empty registry the build time and configuration list are empty, and the
            // singleton value reads as 0.
            Assert.Equal("-t-s0()", RegistryHandler.GetCommunicationFromRegistry().getVersion());

            RegistryHandler.CreateConfiguration(new Configuration() { Name = "Test", Url = "u", LoginUrl = "l", ConfigurationNumber = "1.3.0" }, "B7", "en", "p", "1");
            RegistryHandler.CreateConfiguration(new Configuration() { Name = "Prod", Url = "u", LoginUrl = "l", ConfigurationNumber = "1.4.0" }, "B7", "en", "p", "1");
            string version = RegistryHandler.GetCommunicationFromRegistry().getVersion();
            // The order of the configuration numbers is not fixed, so either order passes.
            Assert.True(version == "B7-tp-s1(1.3.0:1.4.0)" || version == "B7-tp-s1(1.4.0:1.3.0)", version);
        }
    }

    public class ResourceUtilTests
    {
        /// <summary>
        /// Each install language picks its own texts. An empty one falls back to the current
        /// culture, sv-SE here, which gives Swedish.
        /// </summary>
        [Theory]
        [InlineData("en", "Save")]
        [InlineData("de", "Speichern")]
        [InlineData("no", "&Lagre")]
        [InlineData("sv", "Spara")]
        [InlineData("", "Spara")]
        public void TheInstallLanguageOrElseTheCultureChoosesTheTexts(string language, string save)
        {
            // Language and culture are shared state, so both are saved here and restored in
            // finally for later tests.
            var culture = Thread.CurrentThread.CurrentCulture;
            ResourceUtil.installLanguage = language;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("sv-SE");
            try
            {
                Assert.Equal(save, ResourceUtil.getResource("save"));
            }
            finally
            {
                ResourceUtil.installLanguage = "en";
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
