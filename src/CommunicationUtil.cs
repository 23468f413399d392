/*
 * Checks a client configuration against a server with a single POST that carries an organisation's
 * credentials and the communication settings read from the registry. testClient records the
 * outcome in Status and puts the response body or the error text in Message. Callers run
 * testClient and then read both properties, which keep their values until the next call.
 */
using System;
using System.Net;
using System.Text;
using System.IO;

namespace Gardavex.Driver
{
    class CommunicationUtil
    {
        private static Logger LOGGER = Logger.getLogger(typeof(CommunicationUtil));

        private string message;
        private CommunicationStatus status;
        internal CommunicationUtil.CommunicationStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// The organisation's Number is logged and the registry is read before the try block, so a
        /// null organisation or a failing registry read throws to the caller and Status is not set
        /// to Error.
        /// </summary>
        public void testClient(string url, Organisation organisation)
        {
            LOGGER.Log("Testing client: " + url + ", " + organisation.Number);
            // NotImplemented is the starting value, and every path through the try block or the
            // catch overwrites it.
            status = CommunicationStatus.NotImplemented;
            HttpWebResponse webResponse = null;
            Communication communication = RegistryHandler.GetCommunicationFromRegistry();

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // The timeout is in milliseconds, so 3000 gives three seconds. A timeout raises a
                // WebException, which the catch below turns into Error.
                request.Timeout = 3000;
                request.Method = "POST";
                request.Headers.Add("func", "client_check");
                request.Headers.Add("customer_id", organisation.Username);
                request.Headers.Add("crypt_key", organisation.CryptedKey);
                request.Headers.Add("driver_version", "2.0");
                request.Headers.Add("language", communication.Language);
                request.Headers.Add("product_id", communication.getVersion());
                request.KeepAlive = true;
                webResponse = (HttpWebResponse)request.GetResponse();

                // The body is always decoded as code page 1252, whatever charset the response
                // declares.
                Encoding responseEncoding = Encoding.GetEncoding(1252);
                StreamReader responseStreamReader = new StreamReader(webResponse.GetResponseStream(), responseEncoding);
                string responseBody = responseStreamReader.ReadToEnd();
                message = responseBody;
                LOGGER.Log("Received response: " + message);
                responseStreamReader.Close();

                string serverVersion = webResponse.Headers.Get("server_version");
                LOGGER.Log("Server version is " + serverVersion);
                // When the server_version header is missing, the result is NotImplemented whatever
                // the body contains.
                if (serverVersion != null)
                {
                    string syncResult = webResponse.Headers.Get("sync_result");
                    LOGGER.Log("Sync result: " + syncResult);
                    // Only the exact string "202" in sync_result counts as Success. Any other
                    // value, including a missing header, gives NoMatch.
                    if ("202".Equals(syncResult))
                    {
                        status = CommunicationStatus.Success;
                    }
                    else
                    {
                        status = CommunicationStatus.NoMatch;
                    }
                }
                else
                {
                    status = CommunicationStatus.NotImplemented;
                }
                webResponse.Close();
            }
            catch (Exception e)
            {
                // Any failure here ends as Error, and the exception text replaces Message. This
                // includes HTTP error statuses, which GetResponse raises as WebException.
                LOGGER.Log("Test client failed", e);
                status = CommunicationStatus.Error;
                message = e.Message;
            }
            finally
            {
                // The response may already be closed by the try block. This second close covers
                // exceptions thrown after the response was obtained, and a failure here is only
                // logged.
                if (webResponse != null)
                {
                    try
                    {
                        webResponse.Close();
                    }
                    catch (Exception e)
                    {
                        LOGGER.Log("Failed to close response", e);
                    }
                }
            }
        }


        public enum CommunicationStatus { Success, Error, NotImplemented, NoMatch }
    }
}
