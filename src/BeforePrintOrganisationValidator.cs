using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gardavex.Driver
{
    /// <summary>
    /// This win form is used for validating which organisation to use when PostscriptOutputType is "J"
    /// and more than one organisation is registered in the registry.
    /// The organisation is needed to translate Anyboxes "J" to the correct "M" id,
    /// to be able to set the correct variables etc.
    /// </summary>
    public partial class BeforePrintOrganisationValidator : Form
    {
        public event EventHandler<OnOrganisationEventArgs> OnOrganisationSelected;

        public BeforePrintOrganisationValidator(BindingList<Organisation> organisations)
        {
            InitializeComponent();
            this.Text = ResourceUtil.getResource("appTitle");

            organisationDropDown.DisplayMember = "Number";
            organisationDropDown.DataSource = organisations;
            // Binding the data source selects the first item. Setting -1 clears that selection, so
            // OK cannot pass with a default nobody chose.
            organisationDropDown.SelectedIndex = -1;
        }

        /// <summary>
        /// With no selection, only a warning is shown. With a selection, the event is raised, but
        /// this form stays open and closing it is left to the subscriber.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            if (organisationDropDown.SelectedItem == null)
            {
                MessageBox.Show(ResourceUtil.getResource("multipleOrganisationsBeforePrintTitle"),
                        ResourceUtil.getResource("appTitle"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                );
            }
            else
            {
                Organisation organisation = (Organisation)organisationDropDown.SelectedItem;
                if (OnOrganisationSelected != null)
                {
                    OnOrganisationSelected(this, new OnOrganisationEventArgs(organisation));
                }
            }
        }

        /// <summary>
        /// Raises the event with a null organisation so subscribers can tell a cancel from a
        /// choice. Afterwards the form is closed and disposed, so the instance cannot be shown
        /// again.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            if (OnOrganisationSelected != null)
            {
                OnOrganisationSelected(this, new OnOrganisationEventArgs(null));
            }
            Close();
            Dispose();
        }
    }

    /// <summary>
    /// Organisation is null when the dialog was cancelled.
    /// </summary>
    public class OnOrganisationEventArgs : EventArgs
    {
        private Organisation organisation;

        public Organisation Organisation
        {
            get { return organisation; }
        }

        public OnOrganisationEventArgs(Organisation organisation)
        {
            this.organisation = organisation;
        }
    }
}
