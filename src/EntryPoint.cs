/*
 * Starts the program and chooses a window flow from registry state and the command line. Main
 * first imports registry.txt into the registry through RegistryHandler, then reads the Singleton
 * flag, then scans the arguments for a PDF. That order matters because checkPdf queues the PDF in
 * the registry only when Singleton is already set. In singleton mode a named mutex lets one
 * process run SingletonMain while later processes exit. Otherwise the number of organisations
 * picks the window: the organisation handler when there is no PDF, the send dialog for one
 * organisation, or a selection form whose event opens that dialog.
 */
using Gardavex.Driver.Singleton;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace Gardavex.Driver
{
    /// <summary>
    /// Gardavex driver entry point.
    /// </summary>
    public class EntryPoint
    {
        /// <summary>
        /// Path of the PDF to send, set after escaping and an existence check. Null means there is
        /// no usable PDF argument, and in non-singleton mode that leads to the organisation handler
        /// window.
        /// </summary>
        private String pdf = null;

        /// <summary>
        /// Set from RegistryHandler.IsSingletonMode in Main before checkPdf runs, because checkPdf
        /// reads it to decide whether to queue the PDF in the registry.
        /// </summary>
        public bool Singleton { get; set; }

        public String Pdf
        {
            get { return pdf; }
            set { pdf = value; }
        }

        private static Logger LOGGER = Logger.getLogger(typeof(EntryPoint));

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LOGGER.Log("Entry point");

            EntryPoint ep = new EntryPoint();

            // Checks registry configurations.
            ep.checkConfigurations();

            // Read after checkConfigurations, so a Singleton value from a freshly imported install
            // file already applies on this start.
            ep.Singleton = RegistryHandler.IsSingletonMode();

            // Checks if a PDF was sent to the program.
            ep.checkPdf();

            if (ep.Singleton)
            {
                LOGGER.Log("Singleton mode");

                // The assembly's GuidAttribute gives the mutex its identity, so every copy of the
                // same build shares one name. An assembly without that attribute yields an empty
                // array, and GetValue(0) then throws.
                String appGuid = ((GuidAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), false).GetValue(0)).Value;
                // The doubled braces are literal braces in the format string, so a GUID g gives
                // the name Local\{g}. The Local prefix scopes the mutex to the current session.
                String mutexId = string.Format("Local\\{{{0}}}", appGuid);


                // Created without initial ownership; ownership is taken only by the WaitOne below.
                using (var mutex = new Mutex(false, mutexId))
                {
                    // Grants full control to the world SID so that a process under another account
                    // in the same session can still open the mutex by name.
                    var allowEveryoneRule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
                    var securitySettings = new MutexSecurity();

                    securitySettings.AddAccessRule(allowEveryoneRule);
                    try
                    {
                        mutex.SetAccessControl(securitySettings);
                    }
                    catch (PlatformNotSupportedException)
                    {
                        // Mono has no access rules on mutexes; the mutex works without the rule.
                        LOGGER.Log("Mutex access rule not supported");
                    }

                    var hasHandle = false;
                    try
                    {
                        try
                        {
                            // Waits at most one millisecond, so a process that finds the mutex
                            // held returns at once. By then checkPdf has already queued its PDF in
                            // the registry.
                            hasHandle = mutex.WaitOne(1, false);
                            if (!hasHandle)
                            {
                                LOGGER.Log("Process already started");
                                return;
                            }
                        }
                        catch (AbandonedMutexException)
                        {
                            // An abandoned mutex means the previous owner ended without releasing
                            // it. The wait still grants ownership, so this process continues as
                            // the only one.
                            hasHandle = true;
                        }

                        LOGGER.Log("Starting only process");

                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);

                        SingletonMain singletonMain = new SingletonMain();

                        // Blocks until the singleton form closes, and the mutex stays held for
                        // that whole time.
                        Application.Run(singletonMain);
                    }
                    finally
                    {
                        // Released only when owned, because ReleaseMutex throws on a mutex the
                        // calling thread does not own.
                        if (hasHandle)
                            mutex.ReleaseMutex();
                    }
                }

            }
            else 
            {
                LOGGER.Log("Non-singleton mode");

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                OrganisationHandler organisationHandler = new OrganisationHandler();

                // Without a PDF argument the program only opens the organisation management
                // window.
                if (ep.Pdf == null)
                {
                    LOGGER.Log("No PDF found");

                    Application.Run(organisationHandler);
                }
                else
                {
                    LOGGER.Log("PDF found");

                    // Only organisations with non-empty values and an existing configuration key
                    // are returned, so incomplete entries count as absent here.
                    BindingList<Organisation> organisations = RegistryHandler.GetOrganisationsFromRegistry();

                    // No orgs registered. Alert an error message.
                    if (organisations.Count == 0)
                    {
                        LOGGER.Log("No orgs found");

                        MessageBox.Show(ResourceUtil.getResource("noOrganisationsErrorAlert"), ResourceUtil.getResource("appTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }

                    /*
                     * If there's only one organisation present at the register, 
                     * always choose it and proceed with the sending. 
                     * 
                     * Otherwise, show the 'Organisation selection' dialog for the user to choose an organisation.
                     */
                    if (organisations.Count == 1)
                    {
                        LOGGER.Log("One org found");

                        Organisation organisation = organisations.ElementAt(0);

                        GardaVexPrintCommunicationDialog gardaVexPrintCommunicationDialog =
                            new GardaVexPrintCommunicationDialog(organisation, ep.pdf);

                        Application.Run(gardaVexPrintCommunicationDialog);
                    }
                    else // Print flow.
                    {
                        LOGGER.Log("Multiple orgs found");

                        // The selection form raises OnOrganisationSelected. The handler
                        // onOrganisationSelected then shows the send dialog modally, using the pdf
                        // field of this instance.
                        BeforePrintOrganisationValidator beforePrintOrganisationValidator = new BeforePrintOrganisationValidator(organisations);
                        beforePrintOrganisationValidator.OnOrganisationSelected += ep.onOrganisationSelected;

                        Application.Run(beforePrintOrganisationValidator);
                    }
                }
            }


        }

        /// <summary>
        /// Fired when an Organisation has been selected in the OrganisationHandler dialog.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">OnOrganisationEventArgs data.</param>
        void onOrganisationSelected(object sender, OnOrganisationEventArgs e)
        {
            // Captured before the send dialog opens, because once that dialog is shown ActiveForm
            // would return the dialog instead.
            Form prior = Form.ActiveForm;

            if (e.Organisation != null)
            {
                LOGGER.Log("Org " + e.Organisation.Number + " selected in dialog");
                   
                using (GardaVexPrintCommunicationDialog gardaVexPrintCommunicationDialog =
                    new GardaVexPrintCommunicationDialog(e.Organisation, pdf))
                {
                    gardaVexPrintCommunicationDialog.FormClosing += (o, args) =>
                    {
                        prior.Hide();
                    };

                    prior.Hide();
                    gardaVexPrintCommunicationDialog.ShowDialog();
                    // Disposed once the dialog's own loop has ended, so that the end of the main
                    // form ends Application.Run (Mono's dialog loop would swallow it).
                    prior.Dispose();
                }
            }
            else
            {
                LOGGER.Log("No org selected in dialog");

                prior.Hide();
                prior.Dispose();
            }
        }

        /// <summary>
        /// Escapes wrongly formatted pdf path strings.
        /// </summary>
        /// <param name="pdf"></param>
        /// <returns></returns>
        private String escapeNovaPdf(String pdf)
        {
            // Forward slashes become backslashes, then each doubled backslash after the first
            // character is collapsed once, so a network path keeps its leading double backslash.
            // For example, "C:/a//b.pdf" becomes "C:\a\\b.pdf" and then "C:\a\b.pdf".
            pdf = pdf.Replace("/", @"\");
            // Substring(0, 1) needs at least one character, which holds because checkPdf calls
            // this only for arguments ending in .pdf. For example, //srv/a.pdf becomes
            // \\srv\a.pdf, because the leading pair lies outside the collapsed part.
            pdf = pdf.Substring(0, 1) + pdf.Substring(1).Replace(@"\\", @"\");

            return pdf;
        }

        /// <summary>
        /// Imports the install file, then reads the configurations again. If none exist afterwards,
        /// a warning is shown, but startup continues. The first read only logs the count from
        /// before the import.
        /// </summary>
        private void checkConfigurations()
        {
            LOGGER.Log("Checking configs");

            BindingList<Configuration> configurations = RegistryHandler.GetConfigurationsFromRegistry();

            LOGGER.Log(configurations.Count + " configs found");

            onReadRegistryFile();

            configurations = RegistryHandler.GetConfigurationsFromRegistry();

            if (configurations.Count == 0) {
                MessageBox.Show(ResourceUtil.getResource("configurationEmptyAlert"), ResourceUtil.getResource("appTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void checkPdf()
        {
            LOGGER.Log("Checking PDF");

            // The first element is the program's own path, which is why an argument ending in .exe
            // passes without a warning.
            String[] args = Environment.GetCommandLineArgs();

            LOGGER.Log("Command line args: " + String.Join(" ", args));

            // Every argument is checked in order, so the last valid PDF wins. An argument with any
            // extension other than .exe, or a PDF that does not exist, resets Pdf to null. For
            // example, app.exe a.pdf b.txt ends with a warning and Pdf null. In singleton mode
            // each valid PDF is queued separately.
            foreach (String arg in args)
            {
                // Is a file.
                if (arg.ToLower().EndsWith(".pdf"))
                {
                    LOGGER.Log("PDF: " + arg);

                    // The extension test uses ToLower, so X.PDF also counts. The raw argument is
                    // escaped before the existence check.
                    Pdf = arg;
                    Pdf = escapeNovaPdf(Pdf);

                    // Check if the PDF file exists. Otherwise abort due to clear errors in the platform.
                    if (!File.Exists(Pdf))
                    {
                        LOGGER.Log("Nova PDF not found");

                        MessageBox.Show(ResourceUtil.getResource("novaPdfNotFoundError"), ResourceUtil.getResource("appTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Pdf = null;
                    }
                    else
                    {
                        LOGGER.Log("Writing PDF to registry: " + Pdf);

                        // Written only in singleton mode, because a second process may exit right
                        // after this when it finds the mutex already held.
                        if (Singleton) RegistryHandler.WritePdfToRegistry(Pdf);
                    }
                }
                else
                {
                    if (!arg.ToLower().EndsWith(".exe"))
                    {
                        LOGGER.Log("Unexpected file extension: " + arg);

                        MessageBox.Show(ResourceUtil.getResource("pdfOnlyAlert"), ResourceUtil.getResource("appTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Pdf = null;
                    }
                }
            }
        }

        /// <summary>
        /// Reads an updated registry file that the installation script creates upon install.
        /// </summary>
        private void onReadRegistryFile() {
            LOGGER.Log("Reading registry text file");

            // registry.txt is looked for next to the entry assembly, not in the current directory.
            String dirForRegistryFile = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\";

            if (File.Exists(dirForRegistryFile + "registry.txt"))
            {
                LOGGER.Log("Reg file exists");

                String[] regFileContent = File.ReadAllLines(dirForRegistryFile + "registry.txt", Encoding.Default);

                LOGGER.Log("Reg file content: " + String.Join(Environment.NewLine, regFileContent));

                // We expect at least 5 elements in this file.
                if (regFileContent.Length >= 5)
                {
                    // Line order is fixed: configurations, build time, language, build type,
                    // singleton flag. Lines after the fifth are ignored, and a shorter file
                    // changes nothing.
                    String configurationsString = regFileContent[0];
                    String buildTimeString = regFileContent[1];
                    String languageString = regFileContent[2];
                    String buildType = regFileContent[3];
                    String singleton = regFileContent[4];
                    
                    // Write the install language.
                    ResourceUtil.installLanguage = languageString;

                    // This is the expected configuration structure.
                    // testConfigurationName#testUrl#testConfigurationCrypt#testLoginUrl#1.3.0;otherTestConfigurationName#testUrl#otherTestConfigurationCrypt#testLoginUrl#1.3.0

                    String[] configurations = configurationsString.Split(';');
                    // A trailing semicolon gives an empty entry, which splits into a single part
                    // and is only logged.
                    foreach (String currentConfiguration in configurations) {

                        String[] currentConfigurationParts = currentConfiguration.Split('#');

                        // Parts are name, URL, crypt flag, login URL and configuration number, and
                        // only a flag of 1 enables encryption. Each valid entry gets the same
                        // build time, so after the first write in this run CreateConfiguration
                        // adds each further configuration beside the others.
                        if (currentConfigurationParts.Length == 5)
                        {
                            LOGGER.Log("Expected config parts length");

                            // Write it to the config registry
                            RegistryHandler.CreateConfiguration(new Configuration()
                            {
                                Name = currentConfigurationParts[0],
                                Url = currentConfigurationParts[1],
                                LoginUrl = currentConfigurationParts[3],
                                ConfigurationNumber = currentConfigurationParts[4],
                                CryptData = (currentConfigurationParts[2] == "1")
                            }, 
                            buildTimeString, 
                            languageString, 
                            buildType, 
                            singleton);
                        }
                        else
                        {
                            LOGGER.Log("Unexpected config part length: " + currentConfigurationParts.Length);
                        }
                    }
                }
            }
        }
    }
}
