using System;
using System.IO;

namespace Layer3BackgroundEditor
{
    //Writes each error to a file of its own in the Logs folder beside the program.
    class ErrorLog
    {
        public string LogError(Exception exception)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "Error " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-fff") + ".log");
            File.WriteAllText(path, DateTime.Now + Environment.NewLine + exception + Environment.NewLine);
            return path;
        }
    }
}
