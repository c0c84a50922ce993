// STAND-IN for ErrorReport.exe, the maker's crash reporter that the editor starts with the path of the error
// log it wrote. It is not that program and sends nothing anywhere: it prints the log and exits.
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
        Console.WriteLine("Error report for " + args[0] + ":");
        Console.Write(File.ReadAllText(args[0]));
        return 0;
    }
}
