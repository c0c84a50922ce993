/*
 * Installs global exception handlers, checks the command line and starts the editor form with a
 * ROM path, a ROM directory and a level number. Both handlers log the exception through one shared
 * ErrorLog, show its message and stack trace, then start ErrorReport.exe from the application
 * folder with the log file path as a quoted argument. A separate helper reads the build time from
 * the running executable's PE header.
 */
namespace Layer3BackgroundEditor
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// Shared by both handlers; LogError returns the path of the log file it wrote, which is
        /// then passed to ErrorReport.exe.
        /// </summary>
        private static ErrorLog Logger = new ErrorLog();

        /// <summary>
        /// Handles exceptions that no other handler caught; the finally block exits the application
        /// even if logging, the message box or starting the report tool throws.
        /// </summary>
        private static void CurrentDomain_UnhandledException(Object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception exception = (Exception)e.ExceptionObject;
                string logFilePathname = Logger.LogError(exception);

                MessageBox.Show("The application encountered a fatal error and must exit. This error has been logged--please look in the Logs folder for more information.\n\nError:\n" + exception.Message + "\n\nStack Trace:\n" + exception.StackTrace,
                    "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Process p = new Process();
                p.EnableRaisingEvents = false;
                p.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorReport.exe");
                p.StartInfo.Arguments = "\"" + logFilePathname + "\"";
                p.Start();
            }
            finally
            {
                Application.Exit();
            }
        } //method: CurrentDomain_UnhandledException

        public static void Application_ThreadException(Object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Starts as Abort so that a failure before the dialog returns still ends the
            // application in the finally block; Retry and Ignore both leave it running.
            DialogResult result = DialogResult.Abort;
            try
            {
                string logFilePathname = Logger.LogError(e.Exception);
                result = MessageBox.Show("The application encountered a error. This error has been logged--please look in the Logs folder for more information.\n\nError:\n" + e.Exception.Message + "\n\nStack Trace:\n" + e.Exception.StackTrace,
                    "Application Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                Process p = new Process();
                p.EnableRaisingEvents = false;
                p.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorReport.exe");
                p.StartInfo.Arguments = "\"" + logFilePathname + "\"";
                p.Start();
            }
            finally
            {
                if (result == DialogResult.Abort)
                {
                    Application.Exit();
                }
            }
        } //method: Application_ThreadException

        [STAThread]
        private static void Main(string[] args)
        {
            // Registered before any form is created so that exceptions during startup are also
            // handled.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length != 3)
            {
                MessageBox.Show("Internal error: Program must be launched with three arguments: the ROM path name, the ROM directory path, and the level number.");
                return;
            }

            // The level number is parsed as hexadecimal, so "1A" becomes 26; a value that is not
            // hex throws here and goes to the unhandled-exception handler.
            Application.Run(new Form1(args[0], args[1], Convert.ToInt32(args[2], 16)));
        }

        /// <summary>
        /// Reads the first 2048 bytes of the calling assembly's file and takes the link timestamp
        /// from its PE header, converted to local time.
        /// </summary>
        public static DateTime RetrieveLinkerTimestamp()
        {
            string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
            byte[] b = new byte[2048];
            Stream s = null;
            try
            {
                s = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }
            // The value at 0x3c is the PE header offset; the timestamp sits 8 bytes further, after
            // the 4-byte signature, the 2-byte machine field and the 2-byte section count.
            int i = BitConverter.ToInt32(b, 0x3c);
            int secondsSince1970 = BitConverter.ToInt32(b, i + 8);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // The stamp counts seconds since the Unix epoch in UTC, so the local offset for that
            // moment is added.
            dt = dt.Add(TimeZone.CurrentTimeZone.GetUtcOffset(dt));
            return dt;
        }
    } //class: Program
}
