/*
 * Shows a modal about box with the version from the registry's communication settings, the
 * application build version and two checkboxes that write mode flags straight back to the
 * registry. The constructor loads the icon from the embedded resource set, builds the controls,
 * then fills their text through ResourceUtil. The version string is kept in a field so the
 * clipboard button can copy it later.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gardavex.Driver
{
    public class AboutWindow : Form
    {
        /// <summary>
        /// Version text read from the communication settings in the constructor; clipboard_Click
        /// copies this exact string.
        /// </summary>
        String version;
        private GroupBox productGroup;
        private Label versionLabel;
        private Button clipboard;
        private Label buildLabel;
        private CheckBox InvoiceMode;
        private CheckBox CloseDialog;

        public AboutWindow()
        {
            System.Reflection.Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Gardavex.Driver.project", thisExe);
            Icon = (Icon)rm.GetObject("projectIcon");
            // Must run before the lines below, because it creates the group box, labels and
            // checkboxes they assign to.
            InitializeComponent();
            productGroup.Text = ResourceUtil.getResource("productInformation");
            Communication communication=RegistryHandler.GetCommunicationFromRegistry();
            this.buildLabel.Text = Application.ProductVersion;
            // The box shows the inverse of singleton mode: checked means singleton mode is off.
            // The CheckedChanged handlers are already wired by InitializeComponent, so a change
            // here writes the same value back to the registry.
            this.InvoiceMode.Checked = !RegistryHandler.IsSingletonMode();
            this.CloseDialog.Checked = RegistryHandler.IsCloseDialogMode();
            version = communication.getVersion();
            // The version resource is a format string whose first placeholder receives the
            // version.
            versionLabel.Text = string.Format(ResourceUtil.getResource("version"), version);
            Text = string.Format(ResourceUtil.getResource("about"), ResourceUtil.getResource("appTitle"));
            clipboard.Text=ResourceUtil.getResource("clipboard");
          
        }

        private void AboutWindow_Load(object sender, EventArgs e)
        {

        }

        private void clipboard_Click(object sender, EventArgs e)
        {
            // Copies only the communication version, not the build number shown in buildLabel.
            Clipboard.SetText(version);
        }

        private void InvoiceMode_CheckedChanged(object sender, EventArgs e)
        {
            // Inverted again on the way out, so the registry stores singleton mode while the box
            // shows its opposite.
            RegistryHandler.UpdateSingletonMode(!InvoiceMode.Checked);
        }

        private void CloseDialog_CheckedChanged(object sender, EventArgs e)
        {
            RegistryHandler.UpdateCloseDialogMode(CloseDialog.Checked);
        }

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
            this.productGroup = new System.Windows.Forms.GroupBox();
            this.CloseDialog = new System.Windows.Forms.CheckBox();
            this.InvoiceMode = new System.Windows.Forms.CheckBox();
            this.buildLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.clipboard = new System.Windows.Forms.Button();
            this.productGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // productGroup
            // 
            this.productGroup.Controls.Add(this.CloseDialog);
            this.productGroup.Controls.Add(this.InvoiceMode);
            this.productGroup.Controls.Add(this.buildLabel);
            this.productGroup.Controls.Add(this.versionLabel);
            this.productGroup.Location = new System.Drawing.Point(5, 6);
            this.productGroup.Name = "productGroup";
            this.productGroup.Size = new System.Drawing.Size(273, 147);
            this.productGroup.TabIndex = 0;
            this.productGroup.TabStop = false;
            this.productGroup.Text = "groupBox1";
            // 
            // CloseDialog
            // 
            this.CloseDialog.AutoSize = true;
            this.CloseDialog.Location = new System.Drawing.Point(11, 112);
            this.CloseDialog.Name = "CloseDialog";
            this.CloseDialog.Size = new System.Drawing.Size(85, 17);
            this.CloseDialog.TabIndex = 4;
            this.CloseDialog.Text = "Close Dialog";
            this.CloseDialog.UseVisualStyleBackColor = true;
            this.CloseDialog.CheckedChanged += new System.EventHandler(this.CloseDialog_CheckedChanged);
            // 
            // InvoiceMode
            // 
            this.InvoiceMode.AutoSize = true;
            this.InvoiceMode.Location = new System.Drawing.Point(11, 89);
            this.InvoiceMode.Name = "InvoiceMode";
            this.InvoiceMode.Size = new System.Drawing.Size(91, 17);
            this.InvoiceMode.TabIndex = 3;
            this.InvoiceMode.Text = "Invoice Mode";
            this.InvoiceMode.UseVisualStyleBackColor = true;
            this.InvoiceMode.CheckedChanged += new System.EventHandler(this.InvoiceMode_CheckedChanged);
            // 
            // buildLabel
            // 
            this.buildLabel.AutoSize = true;
            this.buildLabel.Location = new System.Drawing.Point(8, 60);
            this.buildLabel.Name = "buildLabel";
            this.buildLabel.Size = new System.Drawing.Size(35, 13);
            this.buildLabel.TabIndex = 2;
            this.buildLabel.Text = "label2";
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(8, 27);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(35, 13);
            this.versionLabel.TabIndex = 1;
            this.versionLabel.Text = "label1";
            // 
            // clipboard
            // 
            this.clipboard.Location = new System.Drawing.Point(162, 167);
            this.clipboard.Name = "clipboard";
            this.clipboard.Size = new System.Drawing.Size(116, 23);
            this.clipboard.TabIndex = 1;
            this.clipboard.Text = "button1";
            this.clipboard.UseVisualStyleBackColor = true;
            this.clipboard.Click += new System.EventHandler(this.clipboard_Click);
            // 
            // AboutWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(299, 271);
            this.Controls.Add(this.clipboard);
            this.Controls.Add(this.productGroup);
            this.Name = "AboutWindow";
            this.Text = "AboutWindow";
            this.Load += new System.EventHandler(this.AboutWindow_Load);
            this.productGroup.ResumeLayout(false);
            this.productGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
