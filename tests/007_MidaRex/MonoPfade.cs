using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace Tests.MidaRex
{
    /// <summary>
    /// The WinForms parts keep their data at fixed places (C:\obmeno-pilot-data\...) and open
    /// dialogs beside the program. Under Mono these paths lie below the working directory, and
    /// Mono 6.8 treats them two ways: it writes a file "C:\obmeno-pilot-data\x/y.xml" as
    /// C:/obmeno-pilot-data/x/y.xml, but creates, finds and moves folders and files under the
    /// literal name "C:\obmeno-pilot-data\x" (one name with backslashes). A test therefore runs once
    /// more in a child process whose program and working folder is a fresh temp folder, and there
    /// Ordner makes each folder the program uses and links its literal name to it.
    /// </summary>
    internal static class MonoPfade
    {
        private const string Kennung = "OBMENO_TEST_KIND";

        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string linkpath);

        internal static bool ImKind
        {
            get { return Environment.GetEnvironmentVariable(Kennung) != null; }
        }

        /// <summary>
        /// Makes the folder that the program names csCodePfad (as written in the code, with
        /// backslashes) below the working directory, reachable under both names.
        /// </summary>
        internal static void Ordner(string csCodePfad)
        {
            string csOrdner = Path.GetFullPath(csCodePfad.Replace('\\', '/'));
            Directory.CreateDirectory(csOrdner);
            Assert.Equal(0, symlink(csOrdner, Path.Combine(Environment.CurrentDirectory, csCodePfad)));
        }

        /// <summary>
        /// Runs the test method csMethode in a mono child process (xunit runner without app domains,
        /// so the runner is the entry assembly) in a temp folder that links the runner's and the
        /// tests' files; vorbereiten puts what the test needs beside the program first.
        /// </summary>
        internal static void ImKindAusfuehren(string csMethode, Action<string> vorbereiten)
        {
            string csOrdner = Path.Combine(Path.GetTempPath(), "kind_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(csOrdner);
            try
            {
                string csRunner = Path.GetFullPath(Environment.GetCommandLineArgs()[0]);
                // The runner makes the folder of the test assembly its working folder: that one is
                // copied, the others are linked.
                string csTests = typeof(MonoPfade).Assembly.Location;
                File.Copy(csTests, Path.Combine(csOrdner, Path.GetFileName(csTests)));
                foreach (string csQuelle in new[] { Path.GetDirectoryName(csRunner), Path.GetDirectoryName(csTests) })
                    foreach (string csDatei in Directory.GetFiles(csQuelle))
                        if (!File.Exists(Path.Combine(csOrdner, Path.GetFileName(csDatei))))
                            Assert.Equal(0, symlink(csDatei, Path.Combine(csOrdner, Path.GetFileName(csDatei))));
                vorbereiten(csOrdner);

                ProcessStartInfo Start = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" -noshadow -noappdomain -method \"{2}\"",
                    Path.Combine(csOrdner, Path.GetFileName(csRunner)), Path.Combine(csOrdner, Path.GetFileName(csTests)), csMethode))
                {
                    WorkingDirectory = csOrdner,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                Start.EnvironmentVariables[Kennung] = "1";
                using (Process Kind = Process.Start(Start))
                {
                    System.Threading.Tasks.Task<string> Ausgabe = Kind.StandardOutput.ReadToEndAsync();
                    System.Threading.Tasks.Task<string> Fehlerausgabe = Kind.StandardError.ReadToEndAsync();
                    bool bFertig = Kind.WaitForExit(120000);
                    if (!bFertig)
                        Kind.Kill();
                    Kind.WaitForExit();
                    Assert.True(bFertig && Kind.ExitCode == 0 && Ausgabe.Result.Contains("Total: 1, Errors: 0, Failed: 0"),
                        Ausgabe.Result + Fehlerausgabe.Result);
                }
            }
            finally
            {
                // Directory.Delete would look for the names with backslashes under the mapped path.
                using (Process Loeschen = Process.Start("rm", "-rf \"" + csOrdner + "\""))
                    Loeschen.WaitForExit();
            }
        }
    }
}
