/*
 * Shows one upload's progress and the server's answer. The first constructor wraps the
 * organisation and PDF path in a new DriverJob and, once the window is shown, runs an
 * UploadComponent on a separate thread. Its progress and finished events arrive on that thread and
 * are passed to the UI thread with Invoke. The finished event sets the header, the response and a
 * status text, and with the close-dialog switch on, a successful upload closes the window. The
 * second constructor only displays a finished job's Info and Response and starts nothing.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Gardavex.Driver
{
    /// <summary>
    /// Sends a printed PDF to the Gardavex server for an organisation and shows the answer, or
    /// shows the answer of a job that the singleton window has already sent.
    /// </summary>
    public partial class GardaVexPrintCommunicationDialog : Form
    {
        private static Logger LOGGER = Logger.getLogger(typeof(GardaVexPrintCommunicationDialog));

        /// <summary>
        /// Set only by the first constructor; the job-display constructor leaves it null and never
        /// reaches startUpload.
        /// </summary>
        private DriverJob job;

        public GardaVexPrintCommunicationDialog(Organisation organisation, String pdf)
        {
            InitializeComponent();
            setTexts();

            job = new DriverJob();
            job.Pdf = pdf;
            job.Organisation = organisation;

            // The upload starts once the dialog is shown, so that its events have a window to
            // come back to.
            Shown += new EventHandler(startUpload);
        }

        /// <summary>
        /// Hooks no Shown handler, so this window only displays the job's stored texts and sends
        /// nothing.
        /// </summary>
        public GardaVexPrintCommunicationDialog(DriverJob job)
        {
            InitializeComponent();
            setTexts();

            infoLabel.Text = job.Info;
            responseText.Text = job.Response;
        }

        private void setTexts()
        {
            Text = ResourceUtil.getResource("appTitle");
            closeBtn.Text = ResourceUtil.getResource("btnClose");
        }

        /// <summary>
        /// Runs once, on Shown. The handlers are attached before the thread starts, so even the
        /// earliest progress event reaches the dialog.
        /// </summary>
        private void startUpload(object sender, EventArgs e)
        {
            LOGGER.Log("Uploading " + job.Pdf + " for " + job.Organisation.Number);

            UploadComponent uploadComponent = new UploadComponent(job);
            uploadComponent.onUploadProgress += onUploadProgress;
            uploadComponent.onFileUploaded += onFileUploaded;
            // A foreground thread by default, so the process stays alive until DoUpload returns,
            // even after the dialog closes.
            new Thread(new ThreadStart(uploadComponent.DoUpload)).Start();
        }

        private void onUploadProgress(object sender, UploadEventArgs e)
        {
            // Invoke blocks the upload thread until the labels are updated, so progress events are
            // handled one at a time and in order.
            Invoke((MethodInvoker)delegate
            {
                // Example: 1500 of 3000 bytes gives 100.0 * 1500 / 3000 = 50, so the text reads 50
                // percent.
                infoLabel.Text = string.Format(ResourceUtil.getResource("printPercentageSent"), (int)Math.Round(100.0 * e.BytesRead / e.TotalBytes));
                // Once every byte is sent, the percentage is replaced by the processing text while
                // the server works on the file.
                if (e.TotalBytes == e.BytesRead)
                {
                    infoLabel.Text = ResourceUtil.getResource("processPrint");
                }
            });
        }

        private void onFileUploaded(object sender, UploadedEventArgs e)
        {
            Invoke((MethodInvoker)delegate
            {
                LOGGER.Log("Upload finished: " + e.Status);

                // Header and response are shown for every status, failures included, before the
                // switch picks the info text.
                headerLabel.Text = e.Header;
                responseText.Text = e.Response;
                // In the tests, a sync_result of 200 ends in printDone, while 300 and 500 end in
                // printFailed.
                switch (e.Status)
                {
                    case Uploader.STATUS_OK:
                        infoLabel.Text = ResourceUtil.getResource("printDone");
                        // The About window's close-dialog switch: a successful upload needs no
                        // answer from the user.
                        if (RegistryHandler.IsCloseDialogMode())
                        {
                            Close();
                        }
                        break;
                    case Uploader.STATUS_WARNING:
                        infoLabel.Text = ResourceUtil.getResource("printWarning");
                        break;
                    case Uploader.STATUS_ERROR:
                    // 404 and every status not listed above fall through to printFailed.
                    case 404:
                    default:
                        infoLabel.Text = ResourceUtil.getResource("printFailed");
                        break;
                }
            });
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
