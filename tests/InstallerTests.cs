/*
 * Checks a packed installer bootstrapper. pack.sh appends an MSI and an engine setup to the
 * bootstrapper exe. When the result runs, it removes older EASYLABEL installs listed under the
 * machine's uninstall registry key, copies the payload into TMPDIR, and runs msiexec and the
 * engine setup. The programs it calls come from stubs/hosts, which is placed first on PATH, and
 * they append each call to the file named by INSTALLER_CALLS_FILE. The tests compare that file and
 * the copied bytes with what was packed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class InstallerTests
    {
        /// <summary>
        /// The test output folder; the bootstrapper and AccEng.exe are built next to the tests.
        /// </summary>
        static readonly string Here = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Four levels above the output folder, where stubs/hosts and the pack.sh script are found.
        /// </summary>
        static readonly string Root = Path.GetFullPath(Path.Combine(Here, "..", "..", "..", ".."));

        static void Uninstall(string key, string displayName, string uninstallString)
        {
            // CreateSubKey opens an existing entry or makes a new one, so a test can register the
            // same key again on another run.
            RegistryKey entry = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\uninstall\" + key);
            entry.SetValue("DisplayName", displayName);
            entry.SetValue("UninstallString", uninstallString);
            entry.Close();
        }

        /// <summary>Runs the exe as the README starts it; returns the calls the stand-ins recorded.</summary>
        static string[] Start(string exe, string temp, string argument)
        {
            string calls = Path.Combine(temp, "calls.txt");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + argument + "\"") { UseShellExecute = false };
            // The ':' separator and the prepended folder make cmd, msiexec.exe and AccEng.exe
            // resolve to the recording programs before any real ones.
            start.EnvironmentVariables["PATH"] = Path.Combine(Root, "stubs", "hosts") + ":" + Environment.GetEnvironmentVariable("PATH");
            start.EnvironmentVariables["INSTALLER_CALLS_FILE"] = calls;
            start.EnvironmentVariables["TMPDIR"] = temp;
            using (Process process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }
            // A missing calls file means nothing was started, so the result is an empty array.
            return File.Exists(calls) ? File.ReadAllLines(calls) : new string[0];
        }

        static string NewFolder()
        {
            // A 32-hex-digit GUID name gives each test a fresh, empty folder.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Writes a made-up MSI and packs it with the bootstrapper and the engine setup as pack.sh does.</summary>
        static string Pack(string msi)
        {
            string packed = Path.Combine(Path.GetDirectoryName(msi), "Setup.exe");
            File.WriteAllBytes(msi, Enumerable.Range(0, 1300).Select(i => (byte)i).ToArray());
            // Arguments to pack.sh in order: bootstrapper, MSI, engine setup, output file; each is
            // quoted so paths with spaces stay whole.
            Process.Start("bash", string.Join(" ", new[] { Path.Combine(Root, "003_UninstallAppFromRegistry", "pack.sh"),
                Path.Combine(Here, "UninstallAppFromRegistry.exe"), msi, Path.Combine(Here, "AccEng.exe"), packed }.Select(a => "\"" + a + "\""))).WaitForExit();
            return packed;
        }

        [Fact]
        public void APackedBootstrapperRemovesOlderInstallsThenInstallsTheMsiAndTheEngine()
        {
            string work = NewFolder(), temp = NewFolder();
            string msi = Path.Combine(work, "EASYLABEL.msi"), packed = Pack(msi);
            Uninstall("{A-1958}", "EASYLABEL 6.1958", "MsiExec.exe /X{A-1958}");
            Uninstall("Old", "EASYLABEL 5.1900", "/opt/old/uninstall /S");
            Uninstall("{B-1959}", "EASYLABEL 6.1959", "MsiExec.exe /X{B-1959}");
            Uninstall("{C-1000}", "EASYLABEL Net Print Server 1.1000", "MsiExec.exe /X{C-1000}");
            Uninstall("{D-NoVersion}", "EASYLABEL Tools", "MsiExec.exe /X{D-NoVersion}");

            string[] calls = Start(packed, temp, "VERSIONLAUNCHED=6.1 from setup");

            // The two removals may come in either order, so they are sorted first. Of the five
            // entries, only 6.1958 and 5.1900 are removed: the MsiExec one through msiexec /X with
            // /qb, the other one through cmd /C. The 6.1959, Net Print Server and unversioned
            // entries are left alone.
            Assert.Equal(new[] { "cmd [/C] [/opt/old/uninstall /S]", "msiexec.exe [/X] [{A-1958}] [/qb]" }, calls.Take(2).OrderBy(c => c));
            Assert.Equal("msiexec.exe [/I] [" + Path.Combine(temp, "EASYLABEL.msi") + "] [VERSIONLAUNCHED=6.1 from setup] MSI present", calls[2]);
            // The engine setup runs last and is passive, for four calls in all.
            Assert.Equal("AccEng.exe /passive", calls[3]);
            Assert.Equal(4, calls.Length);
            Assert.Equal(File.ReadAllBytes(msi), File.ReadAllBytes(Path.Combine(temp, "EASYLABEL.msi")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(Here, "AccEng.exe")), File.ReadAllBytes(Path.Combine(temp, "AccEng.exe")));
        }

        [Fact]
        public void AnExeWithNoMarkerOrCutShortEndsWithoutCallingAnything()
        {
            string temp = NewFolder();
            Uninstall("{A-1958}", "EASYLABEL 6.1958", "MsiExec.exe /X{A-1958}");
            // The bare bootstrapper has no payload, so even with an older install registered it
            // calls nothing and writes no file.
            Assert.Empty(Start(Path.Combine(Here, "UninstallAppFromRegistry.exe"), temp, "VERSIONLAUNCHED=6.1"));
            Assert.Empty(Directory.GetFiles(temp));

            string packed = Pack(Path.Combine(NewFolder(), "EASYLABEL.msi"));
            byte[] whole = File.ReadAllBytes(packed);
            // Cutting the last 100 bytes damages the payload; the run must still call nothing.
            File.WriteAllBytes(packed, whole.Take(whole.Length - 100).ToArray());
            Assert.Empty(Start(packed, temp, "VERSIONLAUNCHED=6.1"));
        }
    }
}
