namespace Gardavex.Driver.Singleton
{
    public partial class SingletonMain : OrganisationHandler
    {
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
            this.resumePrint = new System.Windows.Forms.Button();
            this.cleanPrint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // resumePrint
            // 
            this.resumePrint.Location = new System.Drawing.Point(335, 288);
            this.resumePrint.Name = "resumePrint";
            this.resumePrint.Size = new System.Drawing.Size(75, 23);
            this.resumePrint.TabIndex = 8;
            this.resumePrint.Text = "Starta";
            this.resumePrint.UseVisualStyleBackColor = true;
            this.resumePrint.Click += new System.EventHandler(this.resumePrint_Click);
            // 
            // cleanPrint
            // 
            this.cleanPrint.Location = new System.Drawing.Point(413, 288);
            this.cleanPrint.Name = "cleanPrint";
            this.cleanPrint.Size = new System.Drawing.Size(75, 23);
            this.cleanPrint.TabIndex = 9;
            this.cleanPrint.Text = "Rensa klara";
            this.cleanPrint.UseVisualStyleBackColor = true;
            this.cleanPrint.Click += new System.EventHandler(this.cleanPrint_Click);
            // 
            // SingletonMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 321);
            this.Controls.Add(this.cleanPrint);
            this.Controls.Add(this.resumePrint);
            this.Name = "SingletonMain";
            this.Text = "SingletonMain";
            this.Controls.SetChildIndex(this.resumePrint, 0);
            this.Controls.SetChildIndex(this.cleanPrint, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button resumePrint;
        private System.Windows.Forms.Button cleanPrint;
        private Organisation currentSingletonOrganisation;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.DataGridView driverJobView;
    }
}
