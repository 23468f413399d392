/*
 * Uploads a job's PDF for an organisation, first XOR-decoding it into a side file when the
 * organisation's configuration asks for that. The constructor takes the file path, organisation
 * and configuration from the job. DoUpload passes the current onUploadProgress and onFileUploaded
 * handlers to a new Uploader, so subscribers must attach before calling it. Upload exceptions are
 * logged and not rethrown, while a failed write of the decoded copy is reported through the
 * uploaded handler.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;

namespace Gardavex.Driver
{
    public class UploadComponent
    {
        private String file;
        private Organisation organisation = null;
        private Configuration config;
        /// <summary>
        /// Backing delegates for the two events. DoUpload copies their current invocation lists
        /// onto the Uploader, so handlers added after that point are not called by it.
        /// </summary>
        private EventHandler<UploadEventArgs> uploadProgress;
        private EventHandler<UploadedEventArgs> fileUploaded;
        private DriverJob job;
        private static Logger LOGGER = Logger.getLogger(typeof(UploadComponent));

        public event EventHandler<UploadEventArgs> onUploadProgress
        {
            // Synchronized locks on the instance, so concurrent add and remove calls on one
            // component cannot lose a handler while delegates are combined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                uploadProgress += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                uploadProgress -= value;
            }
        }

        public event EventHandler<UploadedEventArgs> onFileUploaded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                fileUploaded += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                fileUploaded -= value;
            }
        }
        public UploadComponent(DriverJob job)
        {
            this.job = job;
            file = job.Pdf;
            organisation = job.Organisation;
            // Looked up from job.Organisation.Configuration; DoUpload treats a null result as no
            // decoding.
            config = RegistryHandler.GetConfiguration(job.Organisation.Configuration);
        }

        public int GetFileLength()
        {
            var fileInfo = new FileInfo(file);
            // Reads the length from the file system on each call; after DoUpload has decoded, the
            // path points at the decoded copy.
            return (int)fileInfo.Length;
        }

        public Configuration GetConfiguration()
        {
            return config;
        }

        /// <summary>
        /// XORs val in place with key repeated cyclically; for example, val {0x10,0x20,0x30} with
        /// key {0x01,0x02} becomes {0x11,0x22,0x31}. Since XOR is its own inverse, the same call
        /// both encodes and decodes. Null arrays or an empty key leave val unchanged.
        /// </summary>
        public void decrypt(byte[] val, byte[] key)
        {
            if (val != null && key != null && key.Length > 0)
            {
                int j = 0;
                for (int i = 0; i < val.Length; i++)
                {
                    byte crypted = val[i];
                    val[i] = (byte)(crypted ^ key[j]);
                    j++;
                    if (j >= key.Length) j = 0;
                }
            }

        }

        /// <summary>
        /// Returns false instead of throwing when the file cannot be created or written; the
        /// exception is only logged.
        /// </summary>
        public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            try
            {
                // Open file for writing; the using closes it also when the write throws
                using (System.IO.FileStream _FileStream =
                   new System.IO.FileStream(_FileName, System.IO.FileMode.Create,
                                            System.IO.FileAccess.Write))
                {
                    // Writes a block of bytes to this stream using data from
                    // a byte array.
                    _FileStream.Write(_ByteArray, 0, _ByteArray.Length);
                }

                return true;
            }
            catch (Exception _Exception)
            {
                LOGGER.Log("ByteArrayToFile failed", _Exception);
            }

            // error occured, return false
            return false;
        }

        public void DoUpload()
        {
            LOGGER.Log("Do upload");
            Communication communication=RegistryHandler.GetCommunicationFromRegistry();
            Uploader uploader = new Uploader();
            uploader.onUploadProgress += new EventHandler<UploadEventArgs>(uploadProgress);
            uploader.onFileUploaded += new EventHandler<UploadedEventArgs>(fileUploaded);
            LOGGER.Log("Config " + config?.Name + " when uploading");
            if (config != null)
            {
                LOGGER.Log("CryptData: " + config.CryptData);
                if (config.CryptData)
                {

                    // The whole file is read into memory and decoded with the organisation's key
                    // as ASCII bytes; ASCIIEncoding turns non-ASCII key characters into '?' bytes.
                    Byte[] plainTextBytes = File.ReadAllBytes(file);
                    ASCIIEncoding enc = new ASCIIEncoding();
                    decrypt(plainTextBytes, enc.GetBytes(organisation.CryptedKey));
                    // Without the written copy, an older copy or none would be sent: report the failure.
                    if (!ByteArrayToFile(System.IO.Path.GetDirectoryName(file) + "\\byte-array_decrypt.dat", plainTextBytes))
                    {
                        fileUploaded(this, new UploadedEventArgs(job, ResourceUtil.getResource("uploadErrorMessage"), 404, ResourceUtil.getResource("uploadErrorTitle")));
                        return;
                    }
                    // From here on, file points at the decoded copy, so the upload below and any
                    // later GetFileLength call use it.
                    file = System.IO.Path.GetDirectoryName(file) + "\\byte-array_decrypt.dat";

                }
                
            }
            // FileShare.ReadWrite lets the file open while other handles to it are open for
            // reading or writing.
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read,
                                                   FileShare.ReadWrite))
            {
                try
                {
                    LOGGER.Log("Uploading:............... " +file);
                    // Exceptions from Upload are logged and not rethrown, so DoUpload returns
                    // normally after them.
                    uploader.Upload(job, communication, fs);
                }
                catch (Exception ex)
                {
                    LOGGER.Log("Upload failure", ex);
                }
            }
            
        }
    }
}
