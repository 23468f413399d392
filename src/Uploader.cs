/*
 * Sends a document stream to a server as one multipart/form-data POST and reports progress and the
 * outcome through two events. Upload looks up the configuration for the job's organisation, builds
 * a request with identifying headers, writes a form part header, copies the input stream in
 * CHUNK_SIZE pieces, raising onUploadProgress after each write, and ends with a footer part. It
 * then reads the whole response body as code page 1252 and, on HTTP 200, raises onFileUploaded
 * with the body, the sync_result header as a number and the sync_header_text header. A missing
 * configuration or any exception also raises onFileUploaded, with 404 as the result.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Gardavex.Driver
{
    public sealed class Uploader
    {
        private static Logger LOGGER = Logger.getLogger(typeof(Uploader));
        /// <summary>
        /// Raised synchronously on the uploading thread after each chunk is written, so a slow
        /// handler delays the next write.
        /// </summary>
        public event EventHandler<UploadEventArgs> onUploadProgress;
        /// <summary>
        /// Raised when no configuration is found, when the response status is 200 and a handler is
        /// attached, or when any exception is thrown.
        /// </summary>
        public event EventHandler<UploadedEventArgs> onFileUploaded;
        
        /// <summary>
        /// Progress granularity: a 2500-byte stream that fills the buffer on each read reports
        /// 1024, 2048, then 2500 bytes sent.
        /// </summary>
        public const int CHUNK_SIZE = 1024;//bytes
        public const int STATUS_OK = 200;
        public const int STATUS_WARNING = 201;
        public const int STATUS_TEST_OK = 202;
        public const int STATUS_ERROR = 300;

        /**
         * Start upload 
         */
        public void Upload(DriverJob job, Communication com, Stream streamToUpload)
        {
            LOGGER.Log("Uploading driver job: " + job.Info + ", " + job.Organisation.Number + ", " + job.Pdf + ", " + job.Response + ", " + job.Status);
            // A null result ends the call before any network activity.
            Configuration cfg = RegistryHandler.GetConfiguration(job.Organisation.Configuration);
            // Handlers are copied once here, so subscriptions made during this call only take
            // effect on the next one.
            EventHandler<UploadedEventArgs> myUploadedEvent = onFileUploaded;  
            // if configuration is not found, don't bothe connecting to server
            if (cfg == null)
            {
                LOGGER.Log("Config not found");
                myUploadedEvent(this, new UploadedEventArgs(job, ResourceUtil.getResource("noConfigError"), 404, ResourceUtil.getResource("uploadErrorTitle")));
                return;
            }
            string url = cfg.Url;
            try
            {

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                // Both timeouts are in milliseconds: 60 * 60 * 1000 = 3,600,000 ms, one hour.
                req.Timeout = 60 * 60 * 1000;//timeout equals one hour during upload
                req.ReadWriteTimeout = 60 * 60 * 1000;//timeout equals one hour during writing to server
                req.Method = "POST";
                // The same boundary opens the file part and builds the footer, so the body stays
                // well formed only if the uploaded bytes never contain it.
                string boundary = "---------------------------2336651232145174067468703135";
                // Set content type 
                req.ContentType = string.Format("multipart/form-data; boundary={0}", boundary);
                // Add generic headers
                req.Headers.Add("func", "sync");
                // customer_id and crypt_key come from the organisation and identify the sender to
                // the server.
                req.Headers.Add("customer_id", job.Organisation.Username);
                req.Headers.Add("crypt_key", job.Organisation.CryptedKey);
                req.Headers.Add("driver_version", "2.0");
                req.Headers.Add("language", ResourceUtil.installLanguage);
                req.Headers.Add("product_id", com.getVersion());
                req.Headers.Add("application_version", Application.ProductVersion);

                // Set header flags
                req.KeepAlive = true;

                EventHandler<UploadEventArgs> myUploadEvent = onUploadProgress;
                long bytesSent = 0;

                using (Stream stream = req.GetRequestStream())
                {
                    // Announces a single file field with an empty filename and a PDF content type;
                    // the raw bytes follow directly.
                    string formItem = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"filename\"; filename=\"\"\r\nContent-Type: application/pdf\r\n\r\n", boundary);
                    byte[] formItemBytes = System.Text.Encoding.ASCII.GetBytes(formItem);
                    // Write the request
                    stream.Write(formItemBytes, 0, formItemBytes.Length);

                    // read file, write to stream, notify observers
                    byte[] chunk = new byte[CHUNK_SIZE];
                    int readChars;
                    // Reading Length needs a seekable stream; otherwise it throws and the catch
                    // below reports the failure.
                    long inputLength = streamToUpload.Length;
                    LOGGER.Log("Length of stream to upload: " + inputLength);
                    while ((readChars = streamToUpload.Read(chunk, 0, chunk.Length)) > 0)
                    {
                        bytesSent += readChars;
                        // manage chunk
                        byte[] temp = new byte[readChars];
                        Buffer.BlockCopy(chunk, 0, temp, 0, readChars);
                        stream.Write(temp, 0, temp.Length);
                        // notify observers
                        if (myUploadEvent != null){
                            LOGGER.Log("Triggering upload event");
                            myUploadEvent(this, new UploadEventArgs(inputLength, bytesSent, job));
                        }
                    }
                    LOGGER.Log(bytesSent + " bytes read");
                    
                    //write end of content
                    string footer = string.Format("\r\n--{0}\r\n" +
                    "Content-Disposition: form-data; name=\"ok\" \r\n\r\n" +
                    "Starta inläsningen av filen\r\n"+
                    "--{0}--\r\n",boundary);
                    byte[] buffer = System.Text.Encoding.ASCII.GetBytes(footer);
                    stream.Write(buffer, 0, buffer.Length);
                }

                // Send request to the server
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                // Read response and convert to string using character set code page 1252 which is used by Gardavex
                Stream input = res.GetResponseStream();
                Encoding enc = Encoding.GetEncoding(1252);
                StreamReader sr = new StreamReader(input, enc);
                string responseLine;
                StringBuilder responseBody = new StringBuilder();
                // ReadLine strips line endings: non-empty lines are joined with no separator and
                // only blank lines become newlines, so lines "a", "b", "", "c" become "ab",
                // newline, "c".
                while ((responseLine = sr.ReadLine()) != null)
                {
                    if (responseLine.Length == 0)
                    {
                        responseBody.AppendLine();
                    }
                    else
                    {
                        responseBody.Append(responseLine);
                    }
                }
                LOGGER.Log("Received response: "+responseBody.ToString());
                // If request was successfull...
                if (res.StatusCode == HttpStatusCode.OK)
                {
                    LOGGER.Log("Expected status code");
                    // final call to event handler for confirmation
                    if (myUploadedEvent != null)
                    {
                        string headerText = res.Headers.Get("sync_header_text");
                        // Stays 404 when the server sends no sync_result value.
                        int uploadResult = 404;
                        // something went wrong
                        if (res.Headers.Get("sync_result") == null || res.Headers.Get("sync_result").Equals(""))
                        {
                            LOGGER.Log("Upload error");
                            headerText = ResourceUtil.getResource("uploadErrorTitle");
                            if (responseBody.Length == 0)
                            {
                                LOGGER.Log("Upload error...empty buffer");
                                responseBody.Append(ResourceUtil.getResource("uploadErrorMessage"));

                            }
                        }
                        else
                        {
                            // A non-numeric header makes Convert.ToInt32 throw a FormatException,
                            // which is reported through the catch with that exception's message.
                            uploadResult = Convert.ToInt32(res.Headers.Get("sync_result"));
                            LOGGER.Log("sync_result: " + uploadResult);
                        }

                        myUploadedEvent(this, new UploadedEventArgs(job, responseBody.ToString(), uploadResult, headerText));
                    }
                    else
                    {
                        LOGGER.Log("Upload handler not found");
                    }

                }
                else
                {
                    LOGGER.Log("Unexpected HTTP status code: " + res.StatusCode);
                }


                sr.Close();
                res.Close();
            }
            catch (Exception ex)
            {
                LOGGER.Log("Upload failed", ex);
                // Every failure, including network errors and rejected HTTP statuses, reaches
                // subscribers as result 404 with the exception message as the body.
                myUploadedEvent(this, new UploadedEventArgs(job, ex.Message, 404, ResourceUtil.getResource("uploadErrorTitle")));
            }
        }
    }
}
