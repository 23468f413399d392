using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gardavex.Driver
{
    public partial class OrganisationWindow : Form
    {
        // The event the will be sent when the Organisation has been added or edited
        public event EventHandler<OrganisationEventArgs> OnOrganisationSaved;

        // The event the will be sent when the adding or editing of the organisation was cancelled
        public event EventHandler<OrganisationEventArgs> OnOrganisationCancelled;

        // Holds the Organisation used by the window
        private Organisation organisation;

        // Indicates if the dialog is used for Adding or Editing an Organisation
        private Boolean IsNew = false;

        // Used in the edit view. Holds the old Organisation number so the original organisation can be replaced in the registry
        private String oldOrganisationNumber = null;

        // Used in the edit view. Holds the old Username so it can be restored if the edit is cancelled
        private String oldUserName = null;

        // Used in the edit view. Holds the old InstallationCode so it can be restored if the edit is cancelled
        private String oldInstallationCode = null;

        // Used in the edit view. Holds the old Configuration so it can be restored if the edit is cancelled
        private String oldConfiguration = null;

        // Initializes a new instance of the OrganisationWindow class
        public OrganisationWindow(Organisation organisation)
        {

            InitializeComponent();

 
                BindingList<Configuration> list = RegistryHandler.GetConfigurationsFromRegistry();

                configurationDropDown.DataSource = list;
                configurationDropDown.DisplayMember = "Name";
                configurationDropDown.ValueMember = "Name";
            
            // With a single configuration the drop-down is hidden. It stays bound, so its only
            // entry is still selected and used on save.
            if (list.Count == 1)
            {
                configurationDropDown.Visible = false;
                configurationLbl.Visible = false;
            }
          



            // Sets the name of the group
            this.organisationGroup.Text = ResourceUtil.getResource("organisationGroupTitle");

            // Sets the label that indicates the organisation name
            this.organisationNameLbl.Text = ResourceUtil.getResource("organisationNameLbl");

            // Sets the label that indicates the user name
            this.userNameLbl.Text = ResourceUtil.getResource("userNameLbl");

            // Sets the label that indicates the installation code
            this.installationCodeLbl.Text = ResourceUtil.getResource("installationCodeLbl");

            // Sets the button to Cancel
            this.cancelBtn.Text = ResourceUtil.getResource("cancel");

            // Sets the label that indicates the configuration
            this.configurationLbl.Text = ResourceUtil.getResource("configurationLbl");

            // Sets the button to Save
            this.saveBtn.Text = ResourceUtil.getResource("save");

            // Sets so that KeyDown event is propagated to the form before it reaches the control with focus 
            // This is done to allow the use of enter button in the window
            this.KeyPreview = true;
            // Register a keydown eventhandler method
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ActiveForm_KeyDown);

            // A null organisation means add mode. A fresh Organisation is created and the cancel
            // restore is skipped.
            if (organisation == null)
            {
                this.organisation = new Organisation();
                this.Text = ResourceUtil.getResource("organisationAddTitle");
                IsNew = true;
            }
            else
            {
                // Sets the title for the Window
                this.Text = String.Format(ResourceUtil.getResource("organisationEditTitle"), organisation.Number);

                // Snapshot the values before editing. saveBtn_Click writes the text boxes into
                // this same Organisation object before the test call, and cancel restores these.
                this.oldOrganisationNumber = organisation.Number;
                this.oldUserName = organisation.Username;
                this.oldInstallationCode = organisation.CryptedKey;
                this.oldConfiguration = organisation.Configuration;

               // ValueMember is "Name", so the stored configuration name selects the matching
               // entry. This only works after DataSource and ValueMember are set above.
               configurationDropDown.SelectedValue = organisation.Configuration;

                this.organisation = organisation;
                this.organisationTxt.Text = this.organisation.Number;
                this.usernameTxt.Text = this.organisation.Username;
                this.installationcodeTxt.Text = this.organisation.CryptedKey;
            }
        }

        /// <summary>
        /// With KeyPreview on, Enter anywhere in the form runs the same validation and save as the
        /// Save button.
        /// </summary>
        private void ActiveForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData.Equals(Keys.Enter))
            {
                saveBtn.PerformClick();
            } 
        }

        /// <summary>
        /// Cancel handler. In edit mode it undoes changes that a failed save may have written into
        /// the organisation.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // If the user cancels an edit restore the old Organisation
            if (!IsNew)
            {
                organisation.CryptedKey = this.oldInstallationCode;
                organisation.Number = this.oldOrganisationNumber;
                organisation.Username = this.oldUserName;
                organisation.Configuration = this.oldConfiguration;
            }

            // The cancelled event carries no organisation and IsNew false.
            if (this.OnOrganisationCancelled != null)
                this.OnOrganisationCancelled(this, new OrganisationEventArgs(null, false));

            this.Close();
        }

        /// <summary>
        /// Checks run in order, and the first empty field gets the alert and focus. Only empty text
        /// is rejected; spaces count as filled.
        /// </summary>
        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (organisationTxt.Text.Length == 0)
            {
                MessageBox.Show(ResourceUtil.getResource("organisationFillAlert"));
                organisationTxt.Focus();
            }
            else if (usernameTxt.Text.Length == 0)
            {
                MessageBox.Show(ResourceUtil.getResource("usernameFillAlert"));
                usernameTxt.Focus();
            }
            else if (installationcodeTxt.Text.Length == 0)
            {
                MessageBox.Show(ResourceUtil.getResource("cryptkeyFillAlert"));
                installationcodeTxt.Focus();
            }
            else
            {
                Configuration config = (Configuration)configurationDropDown.SelectedItem;
                // The passed-in object is changed before the test call and the registry write. If
                // either fails, it keeps the new values until cancel restores them.
                organisation.Number = organisationTxt.Text;
                organisation.CryptedKey = installationcodeTxt.Text;
                organisation.Username = usernameTxt.Text;
                organisation.Configuration = config.Name;
            
                // Every exit path below resets the cursor before closing or showing a message.
                this.Cursor = Cursors.WaitCursor;

                // Try to make a test call to the server to see that the credentials are valid
                CommunicationUtil util = new CommunicationUtil();
                util.testClient(config.Url, organisation);
                
                // NotImplemented is accepted like Success, so a configuration with no test call
                // can still be saved.
                if (util.Status.Equals(CommunicationUtil.CommunicationStatus.NotImplemented) || util.Status.Equals(CommunicationUtil.CommunicationStatus.Success))
                {

                    // Connection is okay, continue
                    try
                    {

                        if (IsNew)
                        {
                            RegistryHandler.AddOrganisationToRegistry(organisation);
                           
                        }
                        else
                        {
                            // The old number is passed so the existing entry is replaced even when
                            // the user changed the organisation number.
                            RegistryHandler.EditOrganisationRegistry(organisation, oldOrganisationNumber);

                        }

                        if (this.OnOrganisationSaved != null)
                            this.OnOrganisationSaved(this, new OrganisationEventArgs(organisation, IsNew));

                        this.Cursor = Cursors.Default;
                        this.Close();
                    }
                    catch (RegistryException)
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(ResourceUtil.getResource("organisationAlreadyExistsAlert"));
                    }
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(util.Message);
                }
            

            }
        }

        private void configurationDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

    }
}
