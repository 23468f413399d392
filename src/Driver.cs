using System;
using System.ComponentModel;

namespace Gardavex.Driver
{
    /// <summary>
    /// Contains data about the GardaVex Driver communication.
    /// </summary>
    public class Communication
    {
        /// <summary>
        /// Filled from the root registry key by GetCommunicationFromRegistry. Any field can be null
        /// when its value is missing.
        /// </summary>
        private string url;
        private string language;
        private String buildTime;
        private String buildType;

        /// <summary>
        /// Gets or sets the build type.
        /// </summary>
        public string BuildType
        {
            get { return buildType; }
            set { buildType = value; }
        }

        /// <summary>
        /// Gets or sets the build time.
        /// </summary>
        public String BuildTime
        {
            get { return buildTime; }
            set { buildTime = value; }
        }

        /// <summary>
        /// Gets or sets the url of the GardaVex communication hand shake.
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }


        /// <summary>
        /// Gets or sets the language of the driver.
        /// </summary>
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// Gets the driver version based on registered configurations.
        /// </summary>
        /// <returns>The driver version.</returns>
        public string getVersion()
        {
            // Reads the registry on every call. Example: BuildTime "B7", BuildType "p", singleton
            // on and configuration numbers 1.3.0 and 1.4.0 give "B7-tp-s1(1.3.0:1.4.0)". A null
            // BuildTime adds nothing to the string.
            String version = this.BuildTime + "-t" + this.BuildType + "-s" + (RegistryHandler.IsSingletonMode() ? "1" : "0");

            BindingList<Configuration> configurations = RegistryHandler.GetConfigurationsFromRegistry();
            
            version += "(";
            foreach (Configuration configuration in configurations)
            {
                version += configuration.ConfigurationNumber + ":";
            }
            if (configurations.Count > 0)
            {
                // Drops the trailing ':' left by the loop. This is skipped for an empty list so
                // that the '(' is kept, giving "()".
                version = version.Substring(0, version.Length - 1);
            }
            version += ")";

            return version;
        }
    }


    /// <summary>
    /// Contains data about the connection to the GardaVex server.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// The name is the registry key name, not a stored value. CryptData is kept in the registry
        /// as "1" or "0".
        /// </summary>
        private string url;
        private bool cryptData;
        private string name;
        private string loginUrl;
        private String configurationNumber;

        public String ConfigurationNumber
        {
            get { return configurationNumber; }
            set { configurationNumber = value; }
        }

        /// <summary>
        /// Gets or sets the configuration name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets a value if the data should be encrypted or not.
        /// </summary>
        public bool CryptData
        {
            get { return cryptData; }
            set { cryptData = value; }
        }

        /// <summary>
        /// Gets or sets the url to the GardaVex server.
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        /// <summary>
        /// Gets or sets the login url.
        /// </summary>
        public string LoginUrl
        {
            get { return loginUrl; }
            set { loginUrl = value; }
        }
    }

    /// <summary>
    /// Contains data about an organisation.
    /// </summary>
    public class Organisation
    {
        /// <summary>
        /// Number is the key name under Orgs, and Username is stored as its Name value.
        /// Configuration holds a configuration name, not a Configuration object.
        /// </summary>
        private string number;
        private string username;
        private string cryptedKey;
        private String configuration;

        public Organisation() { }

        /// <summary>
        /// Initiates an Organisation element.
        /// </summary>
        /// <param name="number"></param>
        /// <param name="username"></param>
        /// <param name="cryptedKey"></param>
        public Organisation(string number, string username, string cryptedKey)
        {
            // Configuration stays null here. AddOrganisationToRegistry throws until it is set.
            this.number = number;
            this.username = username;
            this.cryptedKey = cryptedKey;
        }

        /// <summary>
        /// Gets or sets the number of the organisation.
        /// </summary>
        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        /// <summary>
        /// Gets or sets the crypted key for communicationg over GardaVex.
        /// </summary>
        public string CryptedKey
        {
            get { return cryptedKey; }
            set { cryptedKey = value; }
        }

        /// <summary>
        /// Gets or sets the username of the organisation.
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        /// <summary>
        /// Gets or sets the configuration of the organisation.
        /// </summary>
        public string Configuration
        {
            get { return configuration; }
            set { configuration = value; }
        }
    }

    /// <summary>
    /// Application event args.
    /// </summary>
    public class OrganisationEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are fixed at construction and are exposed read-only.
        /// </summary>
        private Organisation organisation;
        private bool isNew;

        /// <summary>
        /// The organisation.
        /// </summary>
        public Organisation Organisation
        {
            get
            {
                return organisation;
            }
        }

        /// <summary>
        /// True if is a new organisation to the registry.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return isNew;
            }
        }

        /// <summary>
        /// Initiates a new OrganisationEventArgs event args with an Organisation and isNew.
        /// </summary>
        /// <param name="organisation">The organisation.</param>
        /// <param name="isNew">True if is a new organisation, false otherwise.</param>
        public OrganisationEventArgs(Organisation organisation, bool isNew)
        {
            this.organisation = organisation;
            this.isNew = isNew;
        }
    }
}
