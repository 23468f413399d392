/*
 * Main window that lists organisations from the registry in a grid and lets the user add, edit or
 * delete them. The grid is bound to a BindingList, so adding to or removing from that list changes
 * the rows. Adding and editing go through a modal OrganisationWindow whose saved and cancelled
 * events call back into this form. Deleting removes the registry entry first and then the list
 * item. The organisationWork flag is raised while one of these actions runs and is exposed
 * read-only through OrganisationWork.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gardavex.Driver
{
    public partial class OrganisationHandler : Form
    {
        /// <summary>
        /// Set true at the start of add, edit and delete; for add and edit only the dialog's saved
        /// or cancelled callbacks set it back to false.
        /// </summary>
        bool organisationWork = false;

        public OrganisationHandler()
        {
            System.Reflection.Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Gardavex.Driver.project", thisExe);
            Icon = (Icon)rm.GetObject("projectIcon");

            // Controls exist only after InitializeComponent, so the text assignments below must
            // follow it.
            InitializeComponent();
            Text = ResourceUtil.getResource("appTitle");
            addOrganisationButton.Text = ResourceUtil.getResource("add");
            editOrganisationButton.Text = ResourceUtil.getResource("edit");
            deleteOrganisationButton.Text = ResourceUtil.getResource("remove");
            // The tab is looked up by its designer Name, so renaming the tab page breaks this
            // lookup.
            tabControl.TabPages["organisationTab"].Text = ResourceUtil.getResource("organisations");
            helpToolStripMenuItem.Text = ResourceUtil.getResource("help");
            aboutMenuItem.Text = ResourceUtil.getResource("about");
            BindingList<Organisation> organisations = RegistryHandler.GetOrganisationsFromRegistry();
            organisationView.DataSource = organisations;
            organisationView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            organisationView.RowHeadersVisible = false;
            organisationView.ReadOnly = true;
            // A read-only grid has no row for adding; Mono's grid fails on the first organisation
            // added to an empty list while it keeps one.
            organisationView.AllowUserToAddRows = false;
            organisationView.DataSource = organisations;
            // Indexes 0 to 3 assume the grid generated at least four columns from the bound type.
            // The first three are relabelled and bound by property name, and the fourth is hidden.
            organisationView.Columns[0].HeaderText = ResourceUtil.getResource("organisation");
            organisationView.Columns[1].HeaderText = ResourceUtil.getResource("username");
            organisationView.Columns[2].HeaderText = ResourceUtil.getResource("installationcode");
            organisationView.Columns[0].DataPropertyName = "Number";
            organisationView.Columns[1].DataPropertyName = "Username";
            organisationView.Columns[2].DataPropertyName = "CryptedKey";
            organisationView.Columns[3].Visible = false;
            // Clearing first and then selecting row 0 only when the list is non-empty keeps the
            // edit and delete buttons in step with the selection. With no organisations both stay
            // disabled, as the designer set them.
            organisationView.ClearSelection();
            if (organisations.Count > 0)
            {
                organisationView.Rows[0].Selected = true;
                editOrganisationButton.Enabled = true;
                deleteOrganisationButton.Enabled = true;
            }

            // Double-clicking a row edits it; double-clicking outside the rows adds a new
            // organisation.
            organisationView.MouseDoubleClick += new MouseEventHandler(organisationView_MouseDoubleClick);
            organisationView.MouseClick += new MouseEventHandler(organisationView_MouseClick);

        }
        protected TabControl getTabControl()
        {
            return tabControl;
        }

        private void organisationView_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            // HitTest gives RowIndex -1 for points outside any data row, such as headers or the
            // blank area below the last row.
            int index = this.organisationView.HitTest(e.X, e.Y).RowIndex;
            if (index!=-1)
            {
                editOrganisationButton.PerformClick();
            }
            else
            {
                addOrganisationButton.PerformClick();
            }
        }

        private void organisationView_MouseClick(object sender, MouseEventArgs e)
        {
            int index = this.organisationView.HitTest(e.X, e.Y).RowIndex;
            // Returns early with the buttons unchanged when nothing is selected.
            if (organisationView.SelectedRows.Count == 0)
            {
                return;
            }

            Organisation o = (Organisation)organisationView.SelectedRows[0].DataBoundItem;
            // Buttons are enabled only when the click hit a row and the selected row carries an
            // Organisation. A click in blank space disables both, even if a row is still selected.
            if (index != -1 && o != null)
            {
                editOrganisationButton.Enabled = true;
                deleteOrganisationButton.Enabled = true;
            }
            else
            {
                editOrganisationButton.Enabled = false;
                deleteOrganisationButton.Enabled = false;
            }
        }

        private void addOrganisationButton_Click(object sender, EventArgs e)
        {
            organisationWork = true;
            // Passing null instead of an existing Organisation, unlike
            // editOrganisationButton_Click.
            OrganisationWindow organisationWindow = new OrganisationWindow(null);
            organisationWindow.OnOrganisationSaved += new EventHandler<OrganisationEventArgs>(onOrganisationSaved);
            organisationWindow.OnOrganisationCancelled += new EventHandler<OrganisationEventArgs>(onOrganisationCancelled);
            organisationWindow.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog blocks until the window closes, so any saved or cancelled callback it
            // raised has run before Dispose.
            organisationWindow.ShowDialog();
            organisationWindow.Dispose();

        }

        private void deleteOrganisationButton_Click(object sender, EventArgs e)
        {
            organisationWork = true;
            // Relies on a selected row; the button is enabled only by the constructor after row 0
            // is selected, or by a click that hits a row.
            Organisation organisation = (Organisation)organisationView.SelectedRows[0].DataBoundItem;

            DialogResult dialogResult = MessageBox.Show(ResourceUtil.getResource("confirmOrganisationDelete"),
                ResourceUtil.getResource("confirmOrganisationDeleteTitle"),
                MessageBoxButtons.YesNo);

            if (dialogResult == DialogResult.Yes)
            {
                BindingList<Organisation> organisations = (BindingList<Organisation>)organisationView.DataSource;
                // The registry entry is deleted by organisation number before the item is removed;
                // removing it from the bound list drops its grid row.
                RegistryHandler.DeleteOrganisationRegistry(organisation.Number);
                organisations.Remove(organisation);
                organisationView.Refresh();
                // After removal no row counts as chosen, so both buttons wait for the next row
                // click.
                deleteOrganisationButton.Enabled = false;
                editOrganisationButton.Enabled = false;
            }


            // Reset whether or not the user confirmed.
            organisationWork = false;
            

        }

        private void editOrganisationButton_Click(object sender, EventArgs e)
        {
            // Edit checks for a selected row and shows an alert when there is none.
            if (organisationView.SelectedRows.Count > 0)
            {
                organisationWork = true;
                Organisation organisation = (Organisation)organisationView.SelectedRows[0].DataBoundItem;
                OrganisationWindow organisationWindow = new OrganisationWindow(organisation);
                organisationWindow.OnOrganisationSaved += new EventHandler<OrganisationEventArgs>(onOrganisationSaved);
                organisationWindow.OnOrganisationCancelled += new EventHandler<OrganisationEventArgs>(onOrganisationCancelled);
                organisationWindow.StartPosition = FormStartPosition.CenterParent;
                organisationWindow.ShowDialog();
                organisationWindow.Dispose();
            }
            else
            {

                MessageBox.Show(ResourceUtil.getResource("organisationChooseAlert"));
                
            }
            
        }
        protected void onOrganisationSaved(object sender, OrganisationEventArgs e)
        {
            // Only new organisations are appended to the bound list; for others the grid is only
            // redrawn.
            if (e.IsNew)
            {
                // Make shure new org is updated in the grid.
                BindingList<Organisation> organisations = (BindingList<Organisation>)organisationView.DataSource;
                organisations.Add(e.Organisation);
            }
            organisationView.Refresh();
            organisationWork = false;
        }

        protected void onOrganisationCancelled(object sender, OrganisationEventArgs e)
        {
            organisationWork = false;
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            AboutWindow aboutWindow = new AboutWindow();
            aboutWindow.StartPosition = FormStartPosition.CenterParent;
            aboutWindow.ShowDialog();
            aboutWindow.Dispose();
        }
        /// <summary>
        /// Hides the three organisation buttons on a tab whose Name is exactly printTab and shows
        /// them on any other tab.
        /// </summary>
        protected void SetControllersForTab(TabPage current)
        {
            if (current.Name.Equals("printTab"))
            {
                addOrganisationButton.Visible = false;
                editOrganisationButton.Visible = false;
                deleteOrganisationButton.Visible = false;
            }
            else
            {
                addOrganisationButton.Visible = true;
                editOrganisationButton.Visible = true;
                deleteOrganisationButton.Visible = true;
            }
        }
        public bool OrganisationWork
        {
            get
            {
                return organisationWork;
            }
        }
        
    }
}
