/*
 * Defines an assembler contract that patches ROM bytes in place and keeps the last run's errors in
 * Errors. The asar implementation writes the bytes to a temporary file, runs asar.exe on the patch
 * and that file, and copies the result back only when asar exits with 0.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace worldlib
{
    public abstract class Assembler
    {
        public class ErrorData
        {
            public string fullErrorData;
        }

        public ErrorData[] Errors { get; protected set; }

        //Assembles the patch into romData in place; on failure romData is left as it was.
        public abstract bool PatchToRom(Patch patch, byte[] romData);
    }

    //Runs the asar command line assembler, asar.exe beside the program, on a copy of the ROM's bytes.
    public class AsarAssembler : Assembler
    {
        public override bool PatchToRom(Patch patch, byte[] romData)
        {
            // A new GUID name keeps separate runs from sharing a file; the finally block deletes
            // it however the run ends.
            string romCopy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".smc");
            File.WriteAllBytes(romCopy, romData);
            try
            {
                ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "asar.exe"),
                    "\"" + Path.GetFullPath(patch.FilePath) + "\" \"" + romCopy + "\"");
                start.UseShellExecute = false;
                start.CreateNoWindow = true;
                start.RedirectStandardOutput = true;
                start.RedirectStandardError = true;
                string output;
                int exitCode;
                using (Process asar = Process.Start(start))
                {
                    // Standard error is read in the background while standard output is read to
                    // its end, so neither pipe can fill and stall asar while the other is waited
                    // on.
                    var errorOutput = asar.StandardError.ReadToEndAsync();
                    output = asar.StandardOutput.ReadToEnd() + errorOutput.Result;
                    asar.WaitForExit();
                    exitCode = asar.ExitCode;
                }
                // Errors is refilled on every run, successful ones too, from the lines of both
                // streams that contain the lowercase word error.
                Errors = output.Split('\n').Where(line => line.Contains("error")).Select(line => new ErrorData { fullErrorData = line.TrimEnd('\r') }).ToArray();
                if (exitCode != 0)
                    return false;
                byte[] patched = File.ReadAllBytes(romCopy);
                // Copies at most romData's length, so a patched file that grew is cut to the
                // original size and one that shrank leaves the tail of romData unchanged.
                Array.Copy(patched, romData, Math.Min(patched.Length, romData.Length));
                return true;
            }
            finally
            {
                File.Delete(romCopy);
            }
        }
    }
}
