// STAND-IN for ErrorReport.exe, the maker's crash reporter that the editor starts with the path of the error
// log it wrote. It is not that program and sends nothing anywhere: it prints the report, and keeps what it
// would have sent beside the log as <log>.sent.
using System;
using System.IO;

static class ErrorReport
{
    static int Main(string[] args)
    {
        if (args.Length != 1 || !File.Exists(args[0]))
        {
            Console.Error.WriteLine("usage: ErrorReport <error log>");
            return 1;
        }
        string report = "Error report for " + args[0] + ":" + Environment.NewLine + File.ReadAllText(args[0]);
        Console.Write(report);
        File.WriteAllText(args[0] + ".sent", report);
        return 0;
    }
}
