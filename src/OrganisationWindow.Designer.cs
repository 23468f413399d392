namespace Gardavex.Driver
{
    partial class OrganisationWindow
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
            this.cancelBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.organisationGroup = new System.Windows.Forms.GroupBox();
            this.configurationDropDown = new System.Windows.Forms.ComboBox();
            this.configurationLbl = new System.Windows.Forms.Label();
            this.installationCodeLbl = new System.Windows.Forms.Label();
            this.userNameLbl = new System.Windows.Forms.Label();
            this.organisationNameLbl = new System.Windows.Forms.Label();
            this.installationcodeTxt = new System.Windows.Forms.TextBox();
            this.usernameTxt = new System.Windows.Forms.TextBox();
            this.organisationTxt = new System.Windows.Forms.TextBox();
            this.organisationGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelBtn
            // 
            this.cancelBtn.Location = new System.Drawing.Point(261, 156);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 0;
            this.cancelBtn.Text = "Avbryt";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new System.Drawing.Point(180, 156);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(75, 23);
            this.saveBtn.TabIndex = 1;
            this.saveBtn.Text = "Spara";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // organisationGroup
            // 
            this.organisationGroup.Controls.Add(this.configurationDropDown);
            this.organisationGroup.Controls.Add(this.configurationLbl);
            this.organisationGroup.Controls.Add(this.installationCodeLbl);
            this.organisationGroup.Controls.Add(this.userNameLbl);
            this.organisationGroup.Controls.Add(this.organisationNameLbl);
            this.organisationGroup.Controls.Add(this.installationcodeTxt);
            this.organisationGroup.Controls.Add(this.usernameTxt);
            this.organisationGroup.Controls.Add(this.organisationTxt);
            this.organisationGroup.Location = new System.Drawing.Point(13, 13);
            this.organisationGroup.Name = "organisationGroup";
            this.organisationGroup.Size = new System.Drawing.Size(329, 137);
            this.organisationGroup.TabIndex = 2;
            this.organisationGroup.TabStop = false;
            this.organisationGroup.Text = "Organisation";
            // 
            // configurationDropDown
            // 
            this.configurationDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.configurationDropDown.FormattingEnabled = true;
            this.configurationDropDown.Location = new System.Drawing.Point(128, 108);
            this.configurationDropDown.Name = "configurationDropDown";
            this.configurationDropDown.Size = new System.Drawing.Size(195, 21);
            this.configurationDropDown.TabIndex = 7;
            this.configurationDropDown.SelectedIndexChanged += new System.EventHandler(this.configurationDropDown_SelectedIndexChanged);
            // 
            // configurationLbl
            // 
            this.configurationLbl.AutoSize = true;
            this.configurationLbl.Location = new System.Drawing.Point(8, 112);
            this.configurationLbl.Name = "configurationLbl";
            this.configurationLbl.Size = new System.Drawing.Size(47, 13);
            this.configurationLbl.TabIndex = 6;
            this.configurationLbl.Text = "Produkt:";
            // 
            // installationCodeLbl
            // 
            this.installationCodeLbl.AutoSize = true;
            this.installationCodeLbl.Location = new System.Drawing.Point(7, 84);
            this.installationCodeLbl.Name = "installationCodeLbl";
            this.installationCodeLbl.Size = new System.Drawing.Size(83, 13);
            this.installationCodeLbl.TabIndex = 5;
            this.installationCodeLbl.Text = "Installationskod:";
            // 
            // userNameLbl
            // 
            this.userNameLbl.AutoSize = true;
            this.userNameLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.userNameLbl.Location = new System.Drawing.Point(7, 56);
            this.userNameLbl.Name = "userNameLbl";
            this.userNameLbl.Size = new System.Drawing.Size(82, 13);
            this.userNameLbl.TabIndex = 4;
            this.userNameLbl.Text = "Användarnamn:";
            // 
            // organisationNameLbl
            // 
            this.organisationNameLbl.AutoSize = true;
            this.organisationNameLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.organisationNameLbl.Location = new System.Drawing.Point(7, 28);
            this.organisationNameLbl.Name = "organisationNameLbl";
            this.organisationNameLbl.Size = new System.Drawing.Size(115, 13);
            this.organisationNameLbl.TabIndex = 3;
            this.organisationNameLbl.Text = "Organisationens namn:";
            // 
            // installationcodeTxt
            // 
            this.installationcodeTxt.Location = new System.Drawing.Point(128, 82);
            this.installationcodeTxt.Name = "installationcodeTxt";
            this.installationcodeTxt.Size = new System.Drawing.Size(195, 20);
            this.installationcodeTxt.TabIndex = 2;
            // 
            // usernameTxt
            // 
            this.usernameTxt.Location = new System.Drawing.Point(128, 54);
            this.usernameTxt.Name = "usernameTxt";
            this.usernameTxt.Size = new System.Drawing.Size(195, 20);
            this.usernameTxt.TabIndex = 1;
            // 
            // organisationTxt
            // 
            this.organisationTxt.Location = new System.Drawing.Point(128, 26);
            this.organisationTxt.Name = "organisationTxt";
            this.organisationTxt.Size = new System.Drawing.Size(195, 20);
            this.organisationTxt.TabIndex = 0;
            // 
            // OrganisationWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 210);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.organisationGroup);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrganisationWindow";
            this.ShowIcon = false;
            this.Text = "Organisation";
            this.organisationGroup.ResumeLayout(false);
            this.organisationGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.GroupBox organisationGroup;
        private System.Windows.Forms.Label organisationNameLbl;
        private System.Windows.Forms.TextBox installationcodeTxt;
        private System.Windows.Forms.TextBox usernameTxt;
        private System.Windows.Forms.TextBox organisationTxt;
        private System.Windows.Forms.Label installationCodeLbl;
        private System.Windows.Forms.Label userNameLbl;
        private System.Windows.Forms.Label configurationLbl;
        private System.Windows.Forms.ComboBox configurationDropDown;
    }
}
