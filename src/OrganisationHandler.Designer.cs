using System;
using System.Windows.Forms;

namespace Gardavex.Driver
{
    public partial class OrganisationHandler : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.deleteOrganisationButton = new System.Windows.Forms.Button();
            this.addOrganisationButton = new System.Windows.Forms.Button();
            this.editOrganisationButton = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.organisationTab = new System.Windows.Forms.TabPage();
            this.organisationView = new System.Windows.Forms.DataGridView();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.menuStrip1.SuspendLayout();
            this.organisationTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.organisationView)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            //
            // deleteOrganisationButton
            //
            this.deleteOrganisationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteOrganisationButton.Enabled = false;
            this.deleteOrganisationButton.Location = new System.Drawing.Point(413, 288);
            this.deleteOrganisationButton.Name = "deleteOrganisationButton";
            this.deleteOrganisationButton.Size = new System.Drawing.Size(75, 23);
            this.deleteOrganisationButton.TabIndex = 2;
            this.deleteOrganisationButton.Text = "Ta bort";
            this.deleteOrganisationButton.UseVisualStyleBackColor = true;
            this.deleteOrganisationButton.Click += new System.EventHandler(this.deleteOrganisationButton_Click);
            //
            // addOrganisationButton
            //
            this.addOrganisationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addOrganisationButton.Location = new System.Drawing.Point(256, 288);
            this.addOrganisationButton.Name = "addOrganisationButton";
            this.addOrganisationButton.Size = new System.Drawing.Size(75, 23);
            this.addOrganisationButton.TabIndex = 3;
            this.addOrganisationButton.Text = "Lägg till";
            this.addOrganisationButton.UseVisualStyleBackColor = true;
            this.addOrganisationButton.Click += new System.EventHandler(this.addOrganisationButton_Click);
            //
            // editOrganisationButton
            //
            this.editOrganisationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editOrganisationButton.Enabled = false;
            this.editOrganisationButton.Location = new System.Drawing.Point(335, 288);
            this.editOrganisationButton.Name = "editOrganisationButton";
            this.editOrganisationButton.Size = new System.Drawing.Size(75, 23);
            this.editOrganisationButton.TabIndex = 4;
            this.editOrganisationButton.Text = "Redigera";
            this.editOrganisationButton.UseVisualStyleBackColor = true;
            this.editOrganisationButton.Click += new System.EventHandler(this.editOrganisationButton_Click);
            //
            // menuStrip1
            //
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(499, 24);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.helpToolStripMenuItem.Text = "Hjälp";
            //
            // aboutMenuItem
            //
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(97, 22);
            this.aboutMenuItem.Text = "Om ";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            //
            // organisationTab
            //
            this.organisationTab.Controls.Add(this.organisationView);
            this.organisationTab.Location = new System.Drawing.Point(4, 22);
            this.organisationTab.Name = "organisationTab";
            this.organisationTab.Padding = new System.Windows.Forms.Padding(3);
            this.organisationTab.Size = new System.Drawing.Size(469, 227);
            this.organisationTab.TabIndex = 0;
            this.organisationTab.Text = "Organisationer";
            this.organisationTab.UseVisualStyleBackColor = true;
            //
            // organisationView
            //
            this.organisationView.AllowUserToResizeRows = false;
            this.organisationView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.organisationView.BackgroundColor = System.Drawing.Color.White;
            this.organisationView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.organisationView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.organisationView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.organisationView.DefaultCellStyle = dataGridViewCellStyle2;
            this.organisationView.GridColor = System.Drawing.Color.White;
            this.organisationView.Location = new System.Drawing.Point(0, 0);
            this.organisationView.Margin = new System.Windows.Forms.Padding(0);
            this.organisationView.MultiSelect = false;
            this.organisationView.Name = "organisationView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.organisationView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.organisationView.Size = new System.Drawing.Size(473, 227);
            this.organisationView.TabIndex = 0;
            //
            // tabControl
            //
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControl.Controls.Add(this.organisationTab);
            this.tabControl.Location = new System.Drawing.Point(12, 27);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(477, 253);
            this.tabControl.TabIndex = 0;
            //
            // OrganisationHandler
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 321);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.editOrganisationButton);
            this.Controls.Add(this.addOrganisationButton);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.deleteOrganisationButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "OrganisationHandler";
            this.Text = "Exempelbankens skrivare för e-faktura";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.organisationTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.organisationView)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button deleteOrganisationButton;
        private System.Windows.Forms.Button addOrganisationButton;
        private System.Windows.Forms.Button editOrganisationButton;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.TabPage organisationTab;
        private System.Windows.Forms.DataGridView organisationView;
        private System.Windows.Forms.TabControl tabControl;
    }
}
