/*
 * Turns PDFs found in the registry into upload jobs shown on a print tab, ties each job to an
 * organisation and uploads them one at a time. A 20 ms timer polls the registry and adds new jobs
 * as waiting. It then either reuses the current organisation or asks for one, through a dialog
 * when several exist. A 200 ms timer starts the next waiting job that has an organisation, but
 * only while no job is in Work, and runs that upload on its own thread. Upload events are passed
 * back with Invoke, so the job list and the grid are only touched on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Gardavex.Driver.Singleton
{
    public partial class SingletonMain
    {
        /// <summary>
        /// Backs the grid. Other methods cast DataSource back to BindingList&lt;DriverJob&gt;, so
        /// the source must stay this type.
        /// </summary>
        private BindingList<DriverJob> driverJobs = new BindingList<DriverJob>();
        /// <summary>
        /// Milliseconds counted as one timer interval per poll tick, not measured time. At 1000 or
        /// more the next batch asks for an organisation again, and setting it to -1000 lengthens
        /// the reuse window.
        /// </summary>
        private long elapsedTime = 0;
        /// <summary>
        /// Makes the first batch after start always ask for an organisation, whatever elapsedTime
        /// holds.
        /// </summary>
        private bool firstPrint = true;
        /// <summary>
        /// Set when the organisation choice is declined. It keeps the resume button shown on the
        /// print tab until the button is pressed.
        /// </summary>
        private bool printCancelled = false;

        public SingletonMain()
        {
            InitializeComponent();
            
            resumePrint.Text = ResourceUtil.getResource("resumePrintBtn");
            cleanPrint.Text = ResourceUtil.getResource("cleanPrintBtn");

            //Initialize buttons
            resumePrint.Visible = false;
            // Both buttons start hidden; tabControl_Selecting and onOrganisationSelected show
            // them.
            cleanPrint.Visible = false;

            Text = ResourceUtil.getResource("appTitle");
            getTabControl().ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
            // The grid and its tab are built here in code. SetupPrintView must run before the
            // timers start, because their ticks cast the grid's DataSource.
            this.driverJobView = new DataGridView();
            TabPage printTab = new TabPage(ResourceUtil.getResource("invoices"));
            printTab.Name = "printTab";
            
            getTabControl().TabPages.Add(printTab);
            printTab.Controls.Add(driverJobView);

            SetupPrintView();
            getTabControl().Selecting += new TabControlCancelEventHandler(tabControl_Selecting);


            // Windows Forms timers tick on the UI thread, so polling and upload scheduling never
            // run at the same time as other UI-thread code.
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Tick += this.timer_Tick;
            this.timer.Interval = 20;
            this.timer.Enabled = true;
            this.timer.Start();

            // This timer is kept only in a local variable, so nothing shown here stops it.
            var uploadTimer = new System.Windows.Forms.Timer();
            uploadTimer.Tick += this.uploadTick;
            uploadTimer.Interval = 200;
            uploadTimer.Enabled = true;
            uploadTimer.Start();

        }

        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {

            // The tab being selected; SelectedTab can still be the one being left.
            var selectedTab = e.TabPage;

            // Both buttons are hidden first so that leaving the print tab hides them; only the
            // print tab shows them again.
            resumePrint.Visible = false;
            cleanPrint.Visible = false;
            

            if (selectedTab.Name.Equals("printTab"))
            {
                cleanPrint.Visible = true;
                if (printCancelled)
                {
                    // Resume appears only after a declined choice, because it reruns the
                    // organisation check for the jobs left waiting.
                    resumePrint.Visible = true;
                }
            }
            
            SetControllersForTab(selectedTab);
        }

        private void onOrganisationSelected(object sender, OnOrganisationEventArgs e)
        {
            if (e.Organisation != null)
            {
                ((Form)sender).Close();
                // Runs only when a choice was made. The organisation is stored and given to every
                // job still lacking one, and elapsedTime becomes -1000 so batches over the next
                // 2000 ms of ticks reuse it without asking.
                this.currentSingletonOrganisation = e.Organisation;
                this.AttachOrganisationOnPrintJob();
                elapsedTime = -1000;
                this.timer.Enabled = true;
                this.driverJobView.Refresh();
                this.driverJobView.AutoResizeColumns();
                
            }
            else
            {
                // Declining leaves current jobs without an organisation, and polling stops until
                // resume calls OnCheckOrganisation again.
                this.currentSingletonOrganisation = null;
                // The validator disposes itself once this returns. Disposed here, before the
                // message box, it would end the message box's loop instead of its own (Mono).
                ((Form)sender).Close();
                this.timer.Enabled = false;
                this.elapsedTime = -1000;
                System.Windows.Forms.MessageBox.Show(ResourceUtil.getResource("printCancelled"), ResourceUtil.getResource("appTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                printCancelled = true;
                resumePrint.Visible = true;
            }

        }

        

        /// <summary>
        /// Starts at most one upload per tick, and only when no assigned job is in Work, which
        /// keeps uploads strictly one after another. Jobs without an organisation are skipped in
        /// both passes, so they wait until one is attached.
        /// </summary>
        private void uploadTick(object sender, EventArgs e)
        {
            var jobs = (BindingList<DriverJob>)driverJobView.DataSource;
            DriverJob jobStart = null;
            bool hasWork = false;
            foreach (var job in jobs)
            {
                if (job.Organisation == null)
                {
                    continue;
                }
                if(job.Status == DriverJob.PrintStatus.Work)
                {
                    hasWork = true;
                }
                if (hasWork)
                {
                    break;
                }
            }

            if (!hasWork)
            {
                // Takes the first waiting job in list order, so jobs upload in the order they were
                // added.
                foreach (var job in jobs)
                {
                    if (job.Organisation == null)
                    { 
                        continue;
                    }
                    if (job.Status == DriverJob.PrintStatus.Wait)
                    {
                        jobStart = job;
                        // Marking Work here, on the UI thread before the thread starts, makes the
                        // next tick see a running job and not start a second upload.
                        jobStart.Status = DriverJob.PrintStatus.Work;
                    }

                    if (jobStart != null)
                    {
                        break;
                    }
                }
            }

            if (jobStart != null)
            {
                jobStart.Info = string.Format(ResourceUtil.getResource("printStart"), jobStart.Organisation.Number);
                this.driverJobView.Refresh();
                this.driverJobView.AutoResizeColumns();
                // The upload runs on a separate thread. The handlers wired below pass its events
                // to the UI thread with Invoke before touching the job or the grid.
                var driverUpload = new UploadComponent(jobStart);
                driverUpload.onUploadProgress += this.onUploadProgress;
                driverUpload.onFileUploaded += this.onFileUploaded;
                var thread = new Thread(new ThreadStart(driverUpload.DoUpload));
                thread.Start();
            }
        }

        /// <summary>
        /// Rewrites the job's text with the percentage sent, then with the processing text once all
        /// bytes are read.
        /// </summary>
        public void onUploadProgress(object sender, UploadEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate
            {

                // Example: 512 of 2048 bytes gives 100.0 * 512 / 2048 = 25. The double literal
                // keeps the division from being integer division.
                int percentage = (int)Math.Round(100.0 * e.BytesRead / e.TotalBytes);
                e.Job.Info = string.Format(ResourceUtil.getResource("printPercentageSent"), percentage);
                if (e.TotalBytes == e.BytesRead)
                {
                    e.Job.Info = ResourceUtil.getResource("processPrint");
                }
                this.driverJobView.Refresh();
                this.driverJobView.AutoResizeColumns();

            });

        }

        /// <summary>
        /// Stores the server response on the job and sets a final status from the upload's status
        /// code. Any outcome moves the job out of Work, so uploadTick starts the next waiting job
        /// on its following tick.
        /// </summary>
        private void onFileUploaded(object sender, UploadedEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate
            {
                e.Job.Response = e.Response;
                // Codes 300 and 404, and any code not handled here, mean failure, so the job
                // leaves Work and the next upload can start.
                switch (e.Status)
                {
                    case Uploader.STATUS_OK:
                        e.Job.Info = ResourceUtil.getResource("printDone");
                        e.Job.Status = DriverJob.PrintStatus.Success;
                        break;
                    case Uploader.STATUS_WARNING:
                        e.Job.Info = ResourceUtil.getResource("printWarning");
                        e.Job.Status = DriverJob.PrintStatus.Warning;
                        break;
                    case Uploader.STATUS_ERROR:
                        e.Job.Info = ResourceUtil.getResource("printFailed");
                        e.Job.Status = DriverJob.PrintStatus.Error;
                        break;
                    case 404:
                    default:
                        e.Job.Info = ResourceUtil.getResource("printFailed");
                        e.Job.Status = DriverJob.PrintStatus.Error;
                        break;

                }
                this.driverJobView.Refresh();
                this.driverJobView.AutoResizeColumns();
            });
        }

        /// <summary>
        /// Does nothing while the base form reports OrganisationWork; those ticks are not counted
        /// in elapsedTime either.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (OrganisationWork)
            {
                return;
            }
            elapsedTime += timer.Interval;
            var pdfsToPrint = RegistryHandler.GetPdfsFromRegistry();

            if (pdfsToPrint.Count > 0)
            {
                getTabControl().SelectedTab = getTabControl().TabPages["printTab"];
                this.Activate();

                // Polling pauses while the batch is handled, because OnCheckOrganisation may show
                // modal windows and ticks would still fire during them. The paths below and the
                // selection handler turn it back on.
                this.timer.Enabled = false;

                var jobs = (BindingList<DriverJob>)this.driverJobView.DataSource;
                driverJobView.SuspendLayout();
                foreach (var pdf in pdfsToPrint)
                {
                    var job = new DriverJob();
                    job.Pdf = pdf.Pdf;
                    job.Status = DriverJob.PrintStatus.Wait;
                    job.Info = ResourceUtil.getResource("waitForOrganisation");
                    // Each registry entry becomes a new waiting job with no organisation;
                    // uploadTick ignores it until one is attached.
                    jobs.Add(job);
                }
                driverJobView.ResumeLayout();
                // Example: after a dialog choice elapsedTime is -1000, so 100 ticks of 20 must add
                // 2000 before a batch asks again. Batches arriving earlier reuse the current
                // organisation.
                if (firstPrint || elapsedTime >= 1000)
                {
                    firstPrint = false;
                    this.OnCheckOrganisation();
                }
                else
                {
                    this.timer.Enabled = true;
                    this.AttachOrganisationOnPrintJob();
                }
            }
        }

        /// <summary>
        /// Gives each job its own Organisation holding the current one's four properties, so
        /// replacing or clearing currentSingletonOrganisation later does not alter jobs already
        /// assigned. Returns null when none is chosen.
        /// </summary>
        private Organisation CloneOrganisation()
        {
            if (this.currentSingletonOrganisation != null)
            {
                return new Organisation()
                {
                    Configuration = this.currentSingletonOrganisation.Configuration,
                    CryptedKey = this.currentSingletonOrganisation.CryptedKey,
                    Number = this.currentSingletonOrganisation.Number,
                    Username = this.currentSingletonOrganisation.Username
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Picks the organisation for jobs that have none. No organisations shows a warning, one is
        /// used directly, and several open a modal dialog whose result arrives in
        /// onOrganisationSelected.
        /// </summary>
        private void OnCheckOrganisation()
        {
            var organisations = RegistryHandler.GetOrganisationsFromRegistry();

            // With no organisations, the jobs stay unassigned and polling goes on, so a later
            // batch asks again.
            if (organisations.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(ResourceUtil.getResource("noOrganisationsErrorAlert"), ResourceUtil.getResource("appTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.timer.Enabled = true;
                return;
            }
            // A single organisation is taken without asking. elapsedTime restarts at 0, giving a
            // shorter reuse window than a dialog choice.
            if (organisations.Count == 1)
            {
                this.currentSingletonOrganisation = organisations.ElementAt(0);
                this.elapsedTime = 0;
                this.AttachOrganisationOnPrintJob();
                this.timer.Enabled = true;
            }
            if (organisations.Count > 1)
            {
                var validator = new BeforePrintOrganisationValidator(organisations);
                validator.StartPosition = FormStartPosition.CenterParent;
                validator.OnOrganisationSelected += this.onOrganisationSelected;
                // ShowDialog blocks until the dialog closes. onOrganisationSelected runs in that
                // time and either re-enables the poll timer or leaves it stopped.
                validator.ShowDialog();
                validator.Dispose();
            }
        }

        /// <summary>
        /// Attaches a copy of the current organisation to every job that has none, including jobs
        /// from earlier batches. With no current organisation the jobs stay unassigned and keep
        /// their waiting text.
        /// </summary>
        private void AttachOrganisationOnPrintJob()
        {
            var jobs = (BindingList<DriverJob>)this.driverJobView.DataSource;
            foreach(var row in jobs)
            {
                
                if (row.Organisation == null)
                {
                    row.Organisation = this.CloneOrganisation();
                    if (row.Organisation != null)
                    {
                        row.Info = string.Format(ResourceUtil.getResource("printWait"), row.Organisation.Number);
                    }
                }
            }
        }

        /// <summary>
        /// Binds three columns to the DriverJob properties Image, Info and Action. Columns are not
        /// generated, so only these three show.
        /// </summary>
        private void SetupPrintView()
        {
            this.driverJobView.AutoGenerateColumns = false;
            this.driverJobView.Columns.Add(new DataGridViewImageColumn());
            this.driverJobView.Columns.Add(new DataGridViewTextBoxColumn());
            // Column order matters: the DataPropertyName lines below address columns by index, and
            // cellContentClick acts only on the link column at index 2.
            this.driverJobView.Columns.Add(new DataGridViewLinkColumn());

            this.driverJobView.DataSource = driverJobs;


            this.driverJobView.Dock = DockStyle.Fill;
            this.driverJobView.AllowUserToResizeRows = false;
            this.driverJobView.BackgroundColor = System.Drawing.Color.White;
            this.driverJobView.ScrollBars = ScrollBars.Vertical;
            this.driverJobView.Width = 500;
            this.driverJobView.Height = 400;
            this.driverJobView.BorderStyle = BorderStyle.None;
            this.driverJobView.GridColor = Color.White;

            this.driverJobView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.driverJobView.RowHeadersVisible = false;
            this.driverJobView.ColumnHeadersVisible = false;
            this.driverJobView.ReadOnly = true;
            this.driverJobView.AllowUserToAddRows = false;
            this.driverJobView.AllowUserToDeleteRows = false;
            this.driverJobView.AllowUserToResizeColumns = false;


            var rowTemplate = this.driverJobView.RowTemplate;
            rowTemplate.Height = 50;
            rowTemplate.MinimumHeight = 50;
            
            this.driverJobView.Columns[0].DataPropertyName = "Image";
            this.driverJobView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;

            this.driverJobView.Columns[1].DataPropertyName = "Info";
            this.driverJobView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            this.driverJobView.Columns[2].DataPropertyName = "Action";
            this.driverJobView.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;

            // Selection colours equal the normal colours, so selected rows look unselected.
            this.driverJobView.DefaultCellStyle.SelectionBackColor = driverJobView.DefaultCellStyle.BackColor;
            this.driverJobView.DefaultCellStyle.SelectionForeColor = driverJobView.DefaultCellStyle.ForeColor;

            this.driverJobView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.driverJobView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            this.driverJobView.ClearSelection();
            this.driverJobView.CellContentClick += this.cellContentClick;


        }

        /// <summary>
        /// Opens a non-modal dialog for a job when its link cell is clicked, but only once the job
        /// has finished. Clicks on waiting and working jobs are ignored.
        /// </summary>
        private void cellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell clickedCell = this.driverJobView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            DriverJob job = (DriverJob)this.driverJobView.Rows[e.RowIndex].DataBoundItem;

            if (clickedCell.GetType() != typeof(DataGridViewLinkCell))
            {
                return;
            }
            if(job.Status == DriverJob.PrintStatus.Wait ||
                job.Status == DriverJob.PrintStatus.Work)
            {
                return;
            }

            var communication = new GardaVexPrintCommunicationDialog(job);
            communication.Show();
            
        }

        /// <summary>
        /// Clears the cancelled state and asks for an organisation again, which attaches it to
        /// every job left waiting without one.
        /// </summary>
        private void resumePrint_Click(object sender, EventArgs e)
        {
            printCancelled = false;
            
            resumePrint.Visible = false;
            this.OnCheckOrganisation();
            
        }

        private void cleanPrint_Click(object sender, EventArgs e)
        {
            var jobs = (BindingList<DriverJob>)this.driverJobView.DataSource;
            // Removals are collected first because removing from the list while enumerating it
            // would throw InvalidOperationException.
            var jobsToRemove = new BindingList<DriverJob>();
            foreach(var job in jobs)
            {
                bool remove = false;

                // Only finished jobs (Error, Success and Warning) are removed. Waiting and working
                // jobs stay, so the running upload and the jobs queued after it keep their rows.
                switch(job.Status)
                {
                    case DriverJob.PrintStatus.Error:
                        remove = true;
                        break;
                    case DriverJob.PrintStatus.Success:
                        remove = true;
                        break;
                    case DriverJob.PrintStatus.Warning:
                        remove = true;
                        break;
                    case DriverJob.PrintStatus.Work:
                        remove = false;
                        break;
                    case DriverJob.PrintStatus.Wait:
                        remove = false;
                        break;
                }

                if (remove)
                {
                    jobsToRemove.Add(job);
                }
            }

            foreach(var job in jobsToRemove)
            {
                jobs.Remove(job);
            }
            
            this.driverJobView.Refresh();
            this.driverJobView.AutoResizeColumns();

        }
    }
}
