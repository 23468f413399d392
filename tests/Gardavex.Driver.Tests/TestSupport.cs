using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The tests share one registry (HKEY_CURRENT_USER under the HOME that the test command sets).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gardavex.Driver.Tests
{
    /// <summary>
    /// A plain HTTP listener on 127.0.0.1 that answers every request with the headers and body
    /// set on it, and keeps the last request's headers and body.
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>();
        public string Body = "";
        public WebHeaderCollection RequestHeaders;
        public byte[] RequestBody;
        public readonly string Url;

        public TestServer()
        {
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    var headers = new WebHeaderCollection();
                    var head = new StringBuilder();
                    while (!head.ToString().EndsWith("\r\n\r\n")) head.Append((char)stream.ReadByte());
                    foreach (string line in head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Skip(1))
                    {
                        headers.Add(line.Substring(0, line.IndexOf(':')), line.Substring(line.IndexOf(':') + 1).Trim());
                    }
                    if (headers["Expect"] != null) Send(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                    var body = new byte[int.Parse(headers["Content-Length"] ?? "0")];
                    for (int read = 0; read < body.Length; ) read += stream.Read(body, read, body.Length - read);
                    RequestHeaders = headers;
                    RequestBody = body;

                    byte[] answer = Encoding.GetEncoding(1252).GetBytes(Body);
                    string response = "HTTP/1.1 200 OK\r\nConnection: close\r\nContent-Length: " + answer.Length + "\r\n";
                    foreach (var header in Headers) response += header.Key + ": " + header.Value + "\r\n";
                    Send(stream, response + "\r\n");
                    stream.Write(answer, 0, answer.Length);
                }
            }
        }

        private static void Send(Stream stream, string text)
        {
            byte[] bytes = Latin1.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// The file's bytes out of Uploader's multipart/form-data body, which must open with the
        /// file part's delimiter and end with the closing one.
        /// </summary>
        public byte[] UploadedFile()
        {
            string body = Latin1.GetString(RequestBody);
            string delimiter = "--" + RequestHeaders["Content-Type"].Split(new[] { "boundary=" }, StringSplitOptions.None)[1];
            Assert.StartsWith(delimiter + "\r\nContent-Disposition: form-data; name=\"filename\"", body);
            Assert.EndsWith("\r\n" + delimiter + "--\r\n", body);
            const string fileHeader = "Content-Type: application/pdf\r\n\r\n";
            int start = body.IndexOf(fileHeader) + fileHeader.Length;
            int end = body.IndexOf("\r\n" + delimiter, start);
            return Latin1.GetBytes(body.Substring(start, end - start));
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    public static class TestSupport
    {
        public const string GardavexKey = "Software\\LanteTix\\GardaVex";

        /// <summary>An empty registry and the English texts.</summary>
        public static void Reset()
        {
            if (Registry.CurrentUser.OpenSubKey(GardavexKey) != null)
            {
                Registry.CurrentUser.DeleteSubKeyTree(GardavexKey);
            }
            ResourceUtil.installLanguage = "en";
        }

        /// <summary>Installs a configuration as EntryPoint does from registry.txt, and registers one organisation on it.</summary>
        public static Organisation Install(string url, bool cryptData, string singleton = "0")
        {
            Reset();
            RegistryHandler.CreateConfiguration(new Configuration() { Name = "Test", Url = url, LoginUrl = url, ConfigurationNumber = "1.3.0", CryptData = cryptData }, "B7", "en", "p", singleton);
            var organisation = new Organisation("1001", "acme", "K3y-Acme-7") { Configuration = "Test" };
            RegistryHandler.AddOrganisationToRegistry(organisation);
            // Mono's registry, within one process: a key deleted, then created again by a path
            // that ends in a backslash, opens only once it is created by its plain path too.
            Registry.CurrentUser.CreateSubKey(GardavexKey + "\\Pdf").Close();
            return organisation;
        }

        /// <summary>The bytes XORed with the organisation's crypted key, as a CryptData configuration sends them.</summary>
        public static byte[] Xor(byte[] bytes, Organisation organisation)
        {
            byte[] key = Encoding.ASCII.GetBytes(organisation.CryptedKey);
            return bytes.Select((b, i) => (byte)(b ^ key[i % key.Length])).ToArray();
        }

        public static string MakePdf()
        {
            string pdf = Path.Combine(Path.GetTempPath(), "gardavex-test-" + Guid.NewGuid() + ".pdf");
            var bytes = new byte[3000];
            new Random(7).NextBytes(bytes);
            Encoding.ASCII.GetBytes("%PDF-1.4\n").CopyTo(bytes, 0);
            File.WriteAllBytes(pdf, bytes);
            return pdf;
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>Disposes the main window and stops its polling, which would take the next test's PDFs.</summary>
        public static void Dispose(Gardavex.Driver.Singleton.SingletonMain main)
        {
            ((System.Windows.Forms.Timer)Field(main, "timer")).Stop();
            main.Dispose();
        }

        /// <summary>Runs the form's message loop until done() holds or the form closes itself, at most 20 seconds.</summary>
        public static void RunUntil(Form form, Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            bool timedOut = false;
            using (var timer = new System.Windows.Forms.Timer() { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    timedOut = DateTime.Now > end;
                    if (done() || timedOut) { timer.Stop(); form.Close(); }
                };
                timer.Start();
                Application.Run(form);
            }
            Assert.False(timedOut, "the form did not get there in time");
        }
    }
}
