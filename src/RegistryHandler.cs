/*
 * Reads and writes the application's settings as a key tree under HKEY_CURRENT_USER. Every value
 * it writes is a string, except the queued PDF paths. The root key holds Language, BuildTime,
 * BuildType, Singleton and CloseDialog, with Configurations\<name>, Orgs\<number> and Pdf below
 * it. CreateConfiguration builds or resets the tree from install data. The organisation methods
 * add, replace and delete org keys, each of which refers to a configuration by name. The list
 * readers turn keys back into objects and skip incomplete entries. The Pdf key works as a queue:
 * WritePdfToRegistry adds paths and GetPdfsFromRegistry drains them. Each method opens and closes
 * its own keys and keeps no state between calls.
 */
using Microsoft.Win32;
using Gardavex.Driver.Singleton;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;

namespace Gardavex.Driver
{
    /// <summary>
    /// Class that handles the GardaVex registry. Reads, verifies and manipulates. 
    /// </summary>
    public sealed class RegistryHandler
    {
        private static Logger LOGGER = Logger.getLogger(typeof(RegistryHandler));

        /// <summary>
        /// Creates the GardaVex Configuration (such as test or prod) to registry.
        /// </summary>
        /// <param name="configuration"></param>
        /// <exception cref="RegistryException"></exception>
        public static void CreateConfiguration(Configuration configuration, String buildTime, String language, String buildType, String singleton)
        {
            // Nothing is written when the stored BuildTime equals buildTime and this configuration
            // is already there. With the same BuildTime and a configuration not yet there (the
            // next one of the same install file), it is added beside the others. Otherwise the
            // whole root key is deleted and rebuilt, including Orgs, Pdf, Singleton, CloseDialog
            // and every configuration.
            LOGGER.Log("CreateConfiguration: " + configuration.ConfigurationNumber + ", " + configuration.CryptData + ", " + configuration.LoginUrl + ", " + configuration.Name + ", " + configuration.Url);

            // The configuration's name becomes its key name. Name itself is not stored as a value,
            // and readers take it back from the key name.
            String configurationsKey = "Software\\LanteTix\\GardaVex\\Configurations\\" + configuration.Name;

            RegistryKey rootRegistryKey = Registry.CurrentUser;

            String gardavexKey = "Software\\LanteTix\\GardaVex\\";

            // Opened writable. This is null when the root key is absent, and then everything below
            // is created fresh.
            RegistryKey regGardavexCommunication = rootRegistryKey.OpenSubKey(gardavexKey, true);

            // We found the communication key. This is already created from the installing script.
            if (regGardavexCommunication != null)
            {
                // If the install time is the same, the same text file is read again and its
                // configurations are found here. Return and don't do anything for one that
                // exists; write one that doesn't, keeping the rest of the tree.
                if (buildTime.Equals(regGardavexCommunication.GetValue("BuildTime")))
                {
                    // ConfigurationExists opens the configuration key separately and checks only
                    // that it is present, not its values.
                    if (ConfigurationExists(configuration.Name))
                    {
                        LOGGER.Log("BuildTime is the same, not writing new configuration");
                        regGardavexCommunication.Close();
                        return;
                    }
                }
                else
                {
                    LOGGER.Log("BuildTime is different, erasing old configuration.");
                    // The handle opened above still refers to the deleted key. It is only closed,
                    // and a new root key is created below.
                    rootRegistryKey.DeleteSubKeyTree(gardavexKey);
                }
                regGardavexCommunication.Close();
            }

            LOGGER.Log("Creating reg key " + gardavexKey);

            // Reached both after a reset and when a new configuration joins under the same
            // BuildTime. In the second case the four root values are rewritten from the install
            // file, so a Singleton value changed through UpdateSingletonMode is replaced as well.
            regGardavexCommunication = rootRegistryKey.CreateSubKey(gardavexKey);
            regGardavexCommunication.SetValue("Language", language);
            regGardavexCommunication.SetValue("BuildTime", buildTime);
            regGardavexCommunication.SetValue("BuildType", buildType);
            regGardavexCommunication.SetValue("Singleton", singleton);
            regGardavexCommunication.Close();

            String registryPdfKey = "Software\\LanteTix\\GardaVex\\Pdf\\";

            // Created empty here because WritePdfToRegistry only opens the Pdf key and does
            // nothing when it is missing.
            rootRegistryKey.CreateSubKey(registryPdfKey).Close();


            // Opened writable so that the values of an existing key are overwritten in place;
            // otherwise the key is created.
            RegistryKey regConfiguration = rootRegistryKey.OpenSubKey(configurationsKey, true);
            if (regConfiguration == null)
            {
                LOGGER.Log("Creating reg key " + registryPdfKey);

                regConfiguration = rootRegistryKey.CreateSubKey(configurationsKey);
            }
            else
            {
                LOGGER.Log(registryPdfKey + " already exists");
            }
            
            // The flag is stored as the string 1 or 0, and the readers treat only 1 as true.
            // ConfigurationNumber is the value that Communication.getVersion joins into its
            // version string.
            regConfiguration.SetValue("CryptData", configuration.CryptData ? "1" : "0");
            regConfiguration.SetValue("LoginURL", configuration.LoginUrl);
            regConfiguration.SetValue("URL", configuration.Url);
            regConfiguration.SetValue("ConfigurationNumber", configuration.ConfigurationNumber);

            regConfiguration.Close();


            rootRegistryKey.Close();

            LOGGER.Log("CreateConfiguration finished");
        }

        /// <summary>
        /// Adds a new organisation to the registry.
        /// </summary>
        /// <param name="organisation">The Organisation to be added.</param>
        /// <exception cref="RegistryException"></exception>
        public static void AddOrganisationToRegistry(Organisation organisation)
        {
            LOGGER.Log("AddOrganisationToRegistry for " + organisation.Number);

            // The organisation number is the key name and is not stored as a value. It comes back
            // as the subkey name in GetOrganisationsFromRegistry.
            String orgPath = "Software\\LanteTix\\GardaVex\\Orgs\\" + organisation.Number;

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            // Opened read-only, only to test whether this number is already taken.
            RegistryKey orgRegistryKey = rootRegistryKey.OpenSubKey(orgPath);

            // An existing number is rejected here, and a missing configuration name just below.
            // Both throw RegistryException with an empty message, so only the log tells the two
            // cases apart.
            if (orgRegistryKey != null)
            {
                LOGGER.Log(orgPath + " reg key not found");
                orgRegistryKey.Close();
                throw new RegistryException("");
            }

            if (organisation.Configuration == null)
            {
                LOGGER.Log("Org config not found");
                throw new RegistryException("");
            }

            // Created only after both checks, so a rejected call leaves the registry unchanged.
            orgRegistryKey = rootRegistryKey.CreateSubKey(orgPath);

            // Username is stored under the value Name and CryptedKey under CryptKey. Empty strings
            // are accepted here, but they make GetOrganisationsFromRegistry skip the entry.
            orgRegistryKey.SetValue("Name", organisation.Username);
            orgRegistryKey.SetValue("CryptKey", organisation.CryptedKey);
            orgRegistryKey.SetValue("Configuration", organisation.Configuration);

            orgRegistryKey.Close();
            rootRegistryKey.Close();

            LOGGER.Log("AddOrganisationToRegistry finished");
        }

        /// <summary>
        /// Updates an existing organisation in the registry.
        /// </summary>
        /// <param name="organisation">The Organisation to be updated.</param>
        /// <param name="oldOrganisationNumber">The old Organisation number we're looking for.</param>
        /// <exception cref="RegistryException"></exception>
        public static void EditOrganisationRegistry(Organisation organisation, String oldOrganisationNumber)
        {
            LOGGER.Log("EditOrganisationRegistry");

            // Built from the new number, to see whether that number is already used.
            String orgPath = "Software\\LanteTix\\GardaVex\\Orgs\\" + organisation.Number;

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            RegistryKey orgRegistryKey = rootRegistryKey.OpenSubKey(orgPath);

            // A key under the new number is accepted only when the number did not change. A rename
            // onto another organisation's number throws before anything is deleted. For example,
            // editing 100 to 200 while 200 exists throws, while editing 100 and keeping 100 goes
            // on.
            if (orgRegistryKey != null)
            {
                LOGGER.Log(orgPath + " reg key found");
                orgRegistryKey.Close();

                if (!organisation.Number.Equals(oldOrganisationNumber))
                {
                    LOGGER.Log("Org num doesn't match old org num: " + organisation.Number + ", " + oldOrganisationNumber);
                    throw new RegistryException("");
                }
            }
            else
            {
                LOGGER.Log(orgPath + " reg key not found");
            }

            // The old key is deleted before the new one is added because AddOrganisationToRegistry
            // throws when the number already exists, as it does when the number is kept. If the
            // add then throws, for instance on a null Configuration, the old key is already gone.
            rootRegistryKey.Close();

            /*
             * Delete registry for old name.
             * This is done because we're going to create a new registry structure and add the org to registry.
             */
            DeleteOrganisationRegistry(oldOrganisationNumber);

            // Create new registry.
            AddOrganisationToRegistry(organisation);

            LOGGER.Log("EditOrganisationRegistry finished");
        }

        /// <summary>
        /// Reads the GardaVex handshake for the current build number.
        /// </summary>
        /// <returns>The Communication object.</returns>
        public static Communication GetCommunicationFromRegistry()
        {
            LOGGER.Log("GetCommunicationFromRegistry");

            String gardavexKey = "Software\\LanteTix\\GardaVex";

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            // Opened read-only. When the root key is missing, the returned Communication has every
            // property null, Language included.
            rootRegistryKey = rootRegistryKey.OpenSubKey(gardavexKey);

            Communication communication = new Communication();

            if (rootRegistryKey != null)
            {
                LOGGER.Log(gardavexKey + " reg key found");

                // sv is used only when the root key exists but has no Language value.
                communication.Language = "sv"; // Default language.

                if (rootRegistryKey.GetValue("Language") != null)
                {
                    // The casts expect string values, as CreateConfiguration writes them; a value
                    // of another kind would throw InvalidCastException.
                    communication.Language = (String)rootRegistryKey.GetValue("Language");
                }
                if (rootRegistryKey.GetValue("BuildTime") != null)
                {
                    communication.BuildTime = (String)rootRegistryKey.GetValue("BuildTime");
                }
                if (rootRegistryKey.GetValue("BuildType") != null)
                {
                    communication.BuildType = (String)rootRegistryKey.GetValue("BuildType");
                }
                
            
                rootRegistryKey.Close();

            }
            else
            {
                LOGGER.Log(gardavexKey + " reg key not found");
            }

            // Url is never filled in by this method, so it is logged and returned as null.
            LOGGER.Log("GetCommunicationFromRegistry finished. com: " + communication.BuildTime + ", " + communication.BuildType + ", " + communication.Language + ", " + communication.Url);

            return communication;
        }

        /// <summary>
        /// Deletes an organisation registry.
        /// </summary>
        /// <param name="organisationNumber">The organisation number of the organisation to be deleted.</param>
        /// <exception cref="RegistryException"></exception>
        public static void DeleteOrganisationRegistry(String organisationNumber)
        {
            LOGGER.Log("DeleteOrganisationRegistry");

            String orgPath = "Software\\LanteTix\\GardaVex\\Orgs\\" + organisationNumber;

            RegistryKey rootRegistryKey = Registry.CurrentUser;

            // With throwOnMissingSubKey false, an absent organisation is not an error.
            // DeleteSubKey removes only keys without subkeys, and org keys written by
            // AddOrganisationToRegistry hold only values.
            rootRegistryKey.DeleteSubKey(orgPath, false);

            rootRegistryKey.Close();

            LOGGER.Log("DeleteOrganisationRegistry finished");
        }

        /// <summary>
        /// Checks if the Configuration exists.
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns>True if the Configuration exists.</returns>
        public static bool ConfigurationExists(String configuration)
        {
            LOGGER.Log("ConfigurationExists");

            String configPath = "Software\\LanteTix\\GardaVex\\Configurations\\"+ configuration;

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            // Only presence matters here. A configuration key without URL or CryptData counts as
            // existing, yet GetConfigurationsFromRegistry leaves it out of its list.
            rootRegistryKey = rootRegistryKey.OpenSubKey(configPath);

            bool keyExists = false;

            // Verify the key exists
            if (rootRegistryKey != null)
            {
                LOGGER.Log(configPath + " key found");
                
                keyExists = true;
            } 
            else
            {
                LOGGER.Log(configPath + " reg key not found");
            }
            
            if (rootRegistryKey != null)
                rootRegistryKey.Close();

            LOGGER.Log("ConfigurationExists finished. keyExists: " + keyExists);

            return keyExists;
        }

        /// <summary>
        /// Gets Configuration data for the provided configuration name.
        /// </summary>
        /// <param name="configuration">The name of the Configuration to be fetched.</param>
        /// <returns>Configuration data.</returns>
        public static Configuration GetConfiguration(String configuration)
        {
            LOGGER.Log("GetConfiguration");

            String configPath = "Software\\LanteTix\\GardaVex\\Configurations\\" + configuration;

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            // Returns null when the key is missing. Missing values leave the matching properties
            // null and CryptData false.
            rootRegistryKey = rootRegistryKey.OpenSubKey(configPath);

            Configuration conf = null;

            if (rootRegistryKey != null)
            {
                LOGGER.Log(configPath + " reg key found");

                conf = new Configuration();
                conf.Name = configuration;

                if (rootRegistryKey.GetValue("URL") != null)
                {
                    conf.Url = (String)rootRegistryKey.GetValue("URL");
                }
                if (rootRegistryKey.GetValue("LoginURL") != null)
                {
                    conf.LoginUrl = (String)rootRegistryKey.GetValue("LoginURL");
                }
                if (rootRegistryKey.GetValue("ConfigurationNumber") != null)
                {
                    conf.ConfigurationNumber = (String)rootRegistryKey.GetValue("ConfigurationNumber");
                }
                if (rootRegistryKey.GetValue("CryptData") != null)
                {
                    // GetValue returns an object, so Equals is true only for the string 1. Any
                    // other value or value kind leaves CryptData false.
                    if (rootRegistryKey.GetValue("CryptData").Equals("1"))
                    {
                        conf.CryptData = true;
                    }
                }

                rootRegistryKey.Close();
            }
            else
            {
                LOGGER.Log(configPath + " reg key not found");
            }
            
            // Configuration does not override ToString, so this logs the type name, or nothing
            // when conf is null.
            LOGGER.Log("GetConfiguration finished. conf: " + conf);

            return conf;
        }

        /// <summary>
        /// Gets a list of orgs from the registry.
        /// </summary>
        /// <returns>A list of Organisations.</returns>
        public static BindingList<Organisation> GetOrganisationsFromRegistry()
        {
            LOGGER.Log("GetOrganisationsFromRegistry");

            BindingList<Organisation> organisations = new BindingList<Organisation>();

            String orgsPath = "Software\\LanteTix\\GardaVex\\Orgs";

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            // Read-only. Without an Orgs key the list is empty, which Main reports as having no
            // organisations.
            rootRegistryKey = rootRegistryKey.OpenSubKey(orgsPath);

            if (rootRegistryKey != null)
            {
                LOGGER.Log(orgsPath + " reg key found");

                // The subkey names are the organisation numbers and become Organisation.Number.
                String[] orgIdentifiers = rootRegistryKey.GetSubKeyNames();

                LOGGER.Log("sub key names for " + orgsPath + ": " + String.Join(", ", orgIdentifiers));

                foreach (String orgIdentifier in orgIdentifiers)
                {
                    RegistryKey subKey = rootRegistryKey.OpenSubKey(orgIdentifier);
                    if (subKey != null)
                    {
                        LOGGER.Log("Sub key " + orgIdentifier + " found");

                        String subKeyOrgName = (String)subKey.GetValue("Name");
                        String subKeyCryptedKey = (String)subKey.GetValue("CryptKey");
                        String subKeyConfig = (String)subKey.GetValue("Configuration");

                        // An organisation is listed only when Name, CryptKey and Configuration are
                        // all non-empty and its configuration key exists. Any other entry is
                        // skipped without an error, with only a log line.
                        if (subKeyOrgName != null && subKeyOrgName.Length > 0 &&
                            subKeyCryptedKey != null && subKeyCryptedKey.Length > 0 &&
                            subKeyConfig != null && subKeyConfig.Length > 0)
                        {
                            LOGGER.Log("Org data fetched from reg");

                            bool confExists = ConfigurationExists(subKeyConfig);

                            LOGGER.Log("Conf exists? " + confExists);

                            // If the config exists.
                            if (confExists) 
                            {
                                Organisation org = new Organisation(orgIdentifier, subKeyOrgName, subKeyCryptedKey);
                                org.Configuration = subKeyConfig;

                                organisations.Add(org);
                            }
                        }
                        else
                        {
                            LOGGER.Log("Unexpected org data fetched from reg");
                        }

                        subKey.Close();
                    }
                    else
                    {
                        LOGGER.Log("Sub key " + orgIdentifier + " not found");
                    }
                }

                rootRegistryKey.Close();
            }
            else
            {
                LOGGER.Log(orgsPath + " reg key not found");
            }

            LOGGER.Log("GetOrganisationsFromRegistry finished. " + organisations.Count + " orgs found");

            return organisations;
        }

        /// <summary>
        /// Gets a list of Configurations from the registry.
        /// </summary>
        /// <returns>A list of Configurations.</returns>
        public static BindingList<Configuration> GetConfigurationsFromRegistry()
        {
            LOGGER.Log("GetConfigurationsFromRegistry");

            BindingList<Configuration> configurations = new BindingList<Configuration>();

            String confsPath = "Software\\LanteTix\\GardaVex\\Configurations";

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            rootRegistryKey = rootRegistryKey.OpenSubKey(confsPath);

            if (rootRegistryKey != null)
            {
                LOGGER.Log(confsPath + " reg key found");

                // The subkey names are configuration names and become Configuration.Name.
                String[] confIdentifiers = rootRegistryKey.GetSubKeyNames();

                LOGGER.Log("Sub key names for " + confsPath + ": " + String.Join(", ", confIdentifiers));

                foreach (String confIdentifier in confIdentifiers)
                {
                    RegistryKey subKey = rootRegistryKey.OpenSubKey(confIdentifier);
                    if (subKey != null)
                    {
                        LOGGER.Log(confIdentifier + " found");

                        String subKeyUrl = (String)subKey.GetValue("URL");
                        String subKeyCryptData = (String)subKey.GetValue("CryptData");
                        String subKeyLoginUrl = (String)subKey.GetValue("LoginURL");
                        String subKeyConfigurationNumber = (String)subKey.GetValue("ConfigurationNumber");
                        bool cryptData = false;

                        // URL and CryptData must be non-empty. LoginURL and ConfigurationNumber
                        // may be missing and then stay null.
                        if (subKeyUrl != null && subKeyUrl.Length > 0 &&
                            subKeyCryptData != null && subKeyCryptData.Length > 0
                            )
                        {
                            LOGGER.Log("Conf data fetched from reg");
                            // Only the string 1 turns on encryption, matching what
                            // CreateConfiguration stores.
                            if (subKeyCryptData.Equals("1"))
                            {
                                cryptData = true;
                            }

                            Configuration conf = new Configuration();
                            conf.CryptData = cryptData;
                            conf.Url = subKeyUrl;
                            conf.Name = confIdentifier;
                            conf.LoginUrl = subKeyLoginUrl;
                            conf.ConfigurationNumber = subKeyConfigurationNumber;

                            configurations.Add(conf);
                        } 
                        else
                        {
                            LOGGER.Log("Unexpected conf data fetched from reg");
                        }

                        subKey.Close();
                    }
                    else
                    {
                        LOGGER.Log(confIdentifier + " not found");
                    }
                }

                rootRegistryKey.Close();

            }
            else 
            {
                LOGGER.Log(confsPath + " reg key not found");
            }

            LOGGER.Log("GetConfigurationsFromRegistry finished");

            // Returns an empty list, not null, when the key is missing or every entry is
            // incomplete; checkConfigurations warns in that case.
            return configurations;
        }
        /// <summary>
        /// Checks if the singleton mode is activated.
        /// </summary>
        /// <returns></returns>
        public static bool IsSingletonMode()
        {
            LOGGER.Log("IsSingletonMode");

            String gardavexKey = "Software\\LanteTix\\GardaVex";

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            // A missing root key, a missing value, or any value other than the string 1 all give
            // false.
            rootRegistryKey = rootRegistryKey.OpenSubKey(gardavexKey, true);

            bool isSingletonMode = false;

            if (rootRegistryKey != null)
            {
                LOGGER.Log(gardavexKey + " reg key found");

                String singletonMode = (String)rootRegistryKey.GetValue("Singleton");

                LOGGER.Log("Singleton value: " + singletonMode);

                if (singletonMode != null && singletonMode.Equals("1"))
                {
                    isSingletonMode = true;
                }

                rootRegistryKey.Close();
            }
            else
            {
                LOGGER.Log(gardavexKey + " reg key not found");
            }

            LOGGER.Log("IsSingletonMode finished");

            return isSingletonMode;
        }

        /// <summary>
        /// Writes 1 or 0 to the root Singleton value, which Main reads on the next start. When the
        /// root key is missing nothing is written, and only a log line remains. A
        /// CreateConfiguration call that writes the root values replaces this value.
        /// </summary>
        public static void UpdateSingletonMode(bool mode)
        {
            String gardavexKey = "Software\\LanteTix\\GardaVex";

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            rootRegistryKey = rootRegistryKey.OpenSubKey(gardavexKey, true);

            if (rootRegistryKey != null)
            {
                LOGGER.Log(gardavexKey + " reg key found");

                if (mode)
                {
                    rootRegistryKey.SetValue("Singleton", "1");
                } 
                else
                {
                    rootRegistryKey.SetValue("Singleton", "0");
                }
                rootRegistryKey.Close();
            }
            else
            {
                LOGGER.Log(gardavexKey + " reg key not found");
            }
        }

        /// <summary>
        /// Follows the same pattern for CloseDialog, which IsCloseDialogMode reads back.
        /// CreateConfiguration never writes this value, so after a reset of the tree it is absent
        /// and reads as false.
        /// </summary>
        public static void UpdateCloseDialogMode(bool mode)
        {
            String gardavexKey = "Software\\LanteTix\\GardaVex";

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            rootRegistryKey = rootRegistryKey.OpenSubKey(gardavexKey, true);

            if (rootRegistryKey != null)
            {
                LOGGER.Log(gardavexKey + " reg key found");

                if (mode)
                {
                    rootRegistryKey.SetValue("CloseDialog", "1");
                }
                else
                {
                    rootRegistryKey.SetValue("CloseDialog", "0");
                }
                rootRegistryKey.Close();
            }
            else
            {
                LOGGER.Log(gardavexKey + " reg key not found");
            }
        }

        /// <summary>
        /// Only the string 1 gives true; a missing root key or a missing value gives false.
        /// </summary>
        public static bool IsCloseDialogMode()
        {
            String gardavexKey = "Software\\LanteTix\\GardaVex";

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            rootRegistryKey = rootRegistryKey.OpenSubKey(gardavexKey, true);

            bool isCloseDialogMode = false;

            if (rootRegistryKey != null)
            {
                String closeDialogMode = (String)rootRegistryKey.GetValue("CloseDialog");

                if (closeDialogMode != null && closeDialogMode.Equals("1"))
                {
                    isCloseDialogMode = true;
                }

                rootRegistryKey.Close();
            }

            return isCloseDialogMode;
        }

        /// <summary>
        /// Stores the path as UTF-8 bytes in a binary value named by a new GUID, so paths queued by
        /// several processes never overwrite each other. Nothing is written when the Pdf key is
        /// missing.
        /// </summary>
        public static void WritePdfToRegistry(String pdf)
        {
            LOGGER.Log("WritePdfToRegistry: " + pdf);

            String registryPdfKey = "Software\\LanteTix\\GardaVex\\Pdf";

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            rootRegistryKey = rootRegistryKey.OpenSubKey(registryPdfKey, true);

            if (rootRegistryKey != null)
            {
                LOGGER.Log(registryPdfKey + " reg key found");

                byte[] bytes = Encoding.UTF8.GetBytes(pdf);

                LOGGER.Log("Deserialized PDF length: " + bytes.Length);

                rootRegistryKey.SetValue(Guid.NewGuid().ToString(), bytes, RegistryValueKind.Binary);

                rootRegistryKey.Close();
            }
            else
            {
                LOGGER.Log(registryPdfKey + " reg key not found");
            }

            LOGGER.Log("WritePdfToRegistry finished");

        }

        /// <summary>
        /// Reads back only binary values, each decoded as UTF-8 into a RegistryPdf. A value is
        /// returned and deleted when File.Exists holds for its Pdf. Otherwise it stays in the key
        /// and is tried again on the next call.
        /// </summary>
        public static BindingList<RegistryPdf> GetPdfsFromRegistry()
        {
            String registryPdfKey = "Software\\LanteTix\\GardaVex\\Pdf";

            RegistryKey rootRegistryKey = Registry.CurrentUser;
            // Opened writable because matched values are deleted during the read.
            rootRegistryKey = rootRegistryKey.OpenSubKey(registryPdfKey, true);

            BindingList<RegistryPdf> registryPdfList = new BindingList<RegistryPdf>();

            if (rootRegistryKey != null)
            {
                // GetValueNames returns an array filled up front, so deleting values inside the
                // loop does not disturb the iteration.
                String[] valueNames = rootRegistryKey.GetValueNames();

                foreach (string valueName in valueNames)
                {
                    if (rootRegistryKey.GetValueKind(valueName).Equals(RegistryValueKind.Binary))
                    {
                        byte[] bytes = (byte[]) rootRegistryKey.GetValue(valueName);

                        RegistryPdf registryPdf = new RegistryPdf(Encoding.UTF8.GetString(bytes));

                        if (File.Exists(registryPdf.Pdf)) 
                        {
                            registryPdfList.Add(registryPdf);

                            rootRegistryKey.DeleteValue(valueName);
                        }
                    }
                }

                rootRegistryKey.Close();
            }

            return registryPdfList;
        }
    }
}
