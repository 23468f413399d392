/*
 * Appends timestamped lines to one log.txt file in a GardaVex folder under the user's local
 * application data. Each line is tagged with the type passed to getLogger. On every Log call, the
 * folder is created if missing and the file is deleted once it passes 2 MiB. The file is then
 * opened, appended to and closed, so no handle is held between calls.
 */
using System;
using System.Linq;
using System.IO;

namespace Gardavex.Driver
{
    /// <summary>
    /// Logger used for the Gardavex Driver.
    /// </summary>
    public class Logger
    {
        private Type clazz;

        private Logger(Type clazz)
        {
            this.clazz = clazz;
        }

        public static Logger getLogger(Type clazz)
        {
            return new Logger(clazz);
        }

        public void Log(string message)
        {
            Log(message, null);
        }

        public void Log(string message, Exception exception)
        {
            string logFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\GardaVex";
            Log(logFolder, message, exception);
        }

        private void Log(String logDir, String message, Exception exception)
        {
            createDirIfMissing(logDir);
            String logPath = logDir + @"\log.txt";
            // The size check runs before each write, so a file can grow past the limit by one
            // entry before the next call removes it.
            delFileIfTooLarge(logPath);

            // Skriv logg.
            using (StreamWriter logWriter = new StreamWriter(new FileStream(logPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
            {
                // FileShare.ReadWrite lets other writers and readers keep the file open during the
                // write. The FFF format drops trailing zeros of the fraction of a second, so the
                // millisecond part can be shorter or absent.
                logWriter.WriteLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.FFF"), clazz.ToString(), message));
                if (exception != null)
                {
                    logWriter.WriteLine(exception.ToString());
                    logWriter.WriteLine("");
                }
            }
        }

        private static void createDirIfMissing(string dir)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        private static void delFileIfTooLarge(string file)
        {
            FileInfo fileInfo = new FileInfo(file);

            // 2 * 1024 * 1024 is 2,097,152 bytes. The whole file is deleted rather than trimmed,
            // so every older entry is lost at once.
            if (fileInfo.Exists && fileInfo.Length > 2 * 1024 * 1024)
            {
                fileInfo.Delete();
            }
        }
    }
}
