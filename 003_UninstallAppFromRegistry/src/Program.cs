/*
 * Copies two installers embedded in its own executable into the temp folder, removes matching
 * older products listed in the machine's uninstall registry key, then runs the extracted MSI and
 * the second installer. Main sets the order: ExtractFilesFromExe must succeed first, because it
 * fills the static msiName and aceName that the install steps later join to the temp path.
 * ExtractFilesFromExe finds a marker block and reads two header blocks, then passes each payload's
 * offset and length to ExtractFile, which copies the bytes out. Both installers' exit codes are
 * shown in message boxes, while uninstall results are not checked.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.Win32;

namespace UninstallAppFromRegistry
{
    class Program
    {
        /// <summary>
        /// Name of the MSI payload, read from the first header block and used by Main to build the
        /// path given to msiexec /I. It is only set when extraction gets that far, and Main stops
        /// before using it if extraction fails.
        /// </summary>
        private static string msiName;
        /// <summary>
        /// Name of the second payload, read from the second header block. Main runs the file of
        /// that name from the temp folder.
        /// </summary>
        private static string aceName;
        
        private static void ExtractMsiFromExe()
        {
            try
            {
                const string markerString = "!![<*EASYLABEL-MSI-MARK*>]!!";
                const string markerString1 = "!![<*ACCENGINE-EXE-MARK*>]!!";
                int markerCount = 0;
                int markerCount1 = 0;
                string assemblyLocation = Assembly.GetExecutingAssembly().Location;
                var buffer = new byte[512];
                string filename = Path.GetTempPath() + "EASYLABEL.msi";
                string filename1 = Path.GetTempPath() + "AccEng.exe";
                File.Delete(filename);
                File.Delete(filename1);
                var msifile = File.Open(filename, FileMode.Create);
                var exefile = File.Open(filename1, FileMode.Create);

                FileStream selfFile = null;
                int count = 0;
                while (true)
                {
                    try
                    {
                        selfFile = File.Open(assemblyLocation, FileMode.Open, FileAccess.Read);
                        break;
                    }
                    catch (Exception)
                    {
                        count++;
                        if (count > 5)
                            break;
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                if (selfFile == null)
                    return;

                while (true)
                {
                    int readLength = selfFile.Read(buffer, 0, 512);
                    if (readLength == 0)
                        break;
                    if (markerCount == 0)
                    {
                        string str = Encoding.ASCII.GetString(buffer, 0, markerString.Length);
                        if (str.Equals(markerString))
                            markerCount++;
                        continue;
                    }

                    if (markerCount1 == 0)
                    {
                        string str1 = Encoding.ASCII.GetString(buffer, 0, markerString1.Length);
                        if (str1.Equals(markerString1))
                            markerCount1++;
                        else
                            msifile.Write(buffer, 0, readLength);
                    }
                    else
                    {
                        exefile.Write(buffer, 0, readLength);
                    }
                }

                selfFile.Close();
                msifile.Close();
                exefile.Close();
            }

            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                return;
            }
        }

        /// <summary>
        /// Copies length bytes starting at offset in the open stream into a temp file called name,
        /// in chunks of at most 512 bytes. It returns 1 on success and 0 on any failure. For
        /// example, a length of 1300 is copied as 512, 512 and 276 bytes.
        /// </summary>
        private static int ExtractFile(FileStream exeFile, string name, long offset, long length)
        {
            byte[] buffer = new byte[512];
            int len;
            // The length is cast to int, so each embedded file must stay under 2 GB. A short read
            // stops the copy and returns 0, leaving a truncated file.
            int remainder = (int) length;
            int toTransfer;
            // Any existing file of that name in the temp folder is deleted and recreated.
            string filename = Path.GetTempPath() + name;
            try
            {
                File.Delete(filename);
                using (var newFile = File.Open(filename, FileMode.Create))
                {
                    // The seek is absolute, so offsets count from the start of the executable
                    // wherever the marker scan left the stream.
                    exeFile.Seek(offset, SeekOrigin.Begin);
                    while (remainder > 0)
                    {
                        toTransfer = 512;
                        if (toTransfer > remainder)
                            toTransfer = remainder;
                        len = exeFile.Read(buffer, 0, toTransfer);
                        if (len != toTransfer)
                            return 0;
                        newFile.Write(buffer, 0, len);
                        remainder -= len;
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Returns 1 only when the marker, both headers and both payloads are read and written.
        /// Every failure returns 0, which makes Main exit.
        /// </summary>
        private static int ExtractFilesFromExe()
        {
            const string markerString = "!![<*EASYLABEL-FILE-MARKER*>]!!";
            string assemblyLocation = Assembly.GetExecutingAssembly().Location;
            FileStream selfFile = null;

            var buffer = new byte[512];
            int readLength;

            int count = 0;
            // Opening the running executable can fail for a while. This loop tries up to 11 times
            // with one-second pauses, and leaves selfFile null if every attempt fails.
            while (true)
            {
                try
                {
                    selfFile = File.Open(assemblyLocation, FileMode.Open, FileAccess.Read);
                }
                catch (Exception)
                {
                    count++;
                    if (count > 10)
                        break;
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                break;
            }

            if (selfFile == null)
                return 0;
            try
            {
                bool found = false;
                // Only the first bytes of each 512-byte read are compared, so the marker is
                // recognised only at the start of a block, not in the middle of one.
                while (true)
                {
                    readLength = selfFile.Read(buffer, 0, 512);
                    if (readLength == 0)
                        break;
                    string str = Encoding.ASCII.GetString(buffer, 0, markerString.Length);
                    if (str.Equals(markerString))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                    return 0;

                // The marker block must be full, and the byte right after the 31-character marker,
                // index 31, must equal 2.
                if (readLength != 512) return 0;
                if (buffer[31] != 2)
                    return 0;
                readLength = selfFile.Read(buffer, 0, 512);
                if (readLength != 512)
                    return 0;
                // Each header block holds a name length in characters at byte 0 and the UTF-16
                // name from byte 1. A 64-bit offset sits at byte 256 and a length at byte 264, in
                // the machine's byte order. For example, nSize 10 reads 20 bytes, bytes 1 to 20.
                Int32 nSize = buffer[0];
                msiName = Encoding.Unicode.GetString(buffer, 1, nSize * 2);
                long msiOffset = BitConverter.ToInt64(buffer, 256);
                long msiLength = BitConverter.ToInt64(buffer, 264);
                readLength = selfFile.Read(buffer, 0, 512);
                if (readLength != 512)
                    return 0;
                nSize = buffer[0];
                aceName = Encoding.Unicode.GetString(buffer, 1, nSize * 2);
                long aceOffset = BitConverter.ToInt64(buffer, 256);
                long aceLength = BitConverter.ToInt64(buffer, 264);
                // Because of short-circuit evaluation, the second payload is only extracted after
                // the first succeeds.
                if (ExtractFile(selfFile, msiName, msiOffset, msiLength) == 0 || ExtractFile(selfFile, aceName, aceOffset, aceLength) == 0)
                    return 0;
                return 1;
            }
            finally
            {
                // The file is closed on every path once it has been opened, including each early
                // return.
                selfFile.Close();
            }
        }

        static void Main(string[] args)
        {
            if (ExtractFilesFromExe() == 0)
                return;

            // Each subkey of this key describes one installed product. If the key is missing,
            // nothing is uninstalled or installed.
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\uninstall");
            if (rk == null)
                return;

            foreach (string skName in rk.GetSubKeyNames())
            {
                using (RegistryKey sk = rk.OpenSubKey(skName))
                {

                    if (sk == null)
                        continue;

                    string displayName = (string)sk.GetValue("DisplayName");

                    if (displayName == null)
                        continue;

                    // A name that contains the product text is a candidate unless it also contains
                    // the excluded server text.
                    if (displayName.Contains("EASYLABEL") && !displayName.Contains("Net Print Server"))
                    {
                        // Without a dot, lastIndexOf is -1 and the whole name is parsed, which
                        // normally fails, so the entry is skipped.
                        int lastIndexOf = displayName.LastIndexOf('.');
                        // The version is the text after the last dot in DisplayName. An entry without
                        // a numeric suffix is kept. An entry ending in ".1958" is uninstalled, while one
                        // ending in ".1959" is kept.
                        short version;
                        if (!short.TryParse(displayName.Substring(lastIndexOf + 1, displayName.Length - lastIndexOf - 1), out version))
                            continue;

                        if (version > 1958)
                            continue;

                        string uninstString = (string)sk.GetValue("UninstallString");

                        // The GUID runs from the first '{' to the end of the string. For
                        // "MsiExec.exe /I{X}" it is "{X}", which goes to /X with /qb, msiexec's
                        // basic UI. If there is no brace, the GUID is empty.
                        int braceIndex = uninstString.IndexOf('{');
                        string guid = braceIndex >= 0 ? uninstString.Substring(braceIndex) : "";

                        ProcessStartInfo uninstallPsi;
                        // The lower-case check matches any capitalisation of msiexec.exe. Any
                        // other uninstall string runs whole through cmd /C, wrapped in quotes.
                        if (uninstString.ToLower().StartsWith("msiexec.exe"))
                            uninstallPsi = new ProcessStartInfo("msiexec.exe", " /X " + guid + " /qb");
                        else
                            uninstallPsi = new ProcessStartInfo("cmd", "/C \"" + uninstString + "\"");

                        System.Diagnostics.Process uninstallProcess = new Process();
                        uninstallPsi.UseShellExecute = false;
                        uninstallProcess.StartInfo = uninstallPsi;
                        uninstallProcess.Start();
                        // Uninstalls run one at a time, and each must finish before the next
                        // subkey is examined.
                        uninstallProcess.WaitForExit();
                    }
                }
            }
            rk.Close();

            string installCommand = "";

            // Only the first argument is forwarded, and any further arguments are ignored.
            if (args.Length != 0)
            {
                installCommand = args[0];
                // An argument such as VERSIONLAUNCHED=6.1 gets a closing quote appended, and a
                // matching opening quote is inserted after the first '=', so a value with spaces
                // stays one property.
                if (installCommand.IndexOf("=") > 0)
                    installCommand += "\"";
                int indexOfEquals = installCommand.IndexOf("=");
                if (indexOfEquals > 0)
                    installCommand = installCommand.Insert(indexOfEquals + 1, "\"");
            }

            string tempPath = Path.GetTempPath();
            string tempFilename = tempPath + msiName;

            // For example, args[0] PROP=a b becomes PROP="a b", giving the arguments /I
            // "<temp>\<msiName>" PROP="a b". With no argument, only the /I part is passed.
            installCommand = "/I \"" + tempFilename + "\" "+ installCommand;
            
            ProcessStartInfo installPsi = new ProcessStartInfo();
            installPsi.Arguments = installCommand;
            installPsi.FileName = "msiexec.exe";
            installPsi.UseShellExecute = false;
            Process installProcess = new Process { StartInfo = installPsi };
            installProcess.Start();
            installProcess.WaitForExit();
            // A nonzero MSI exit code is reported but does not stop the second installer from
            // running.
            int rc = installProcess.ExitCode;
            if (rc != 0)
                System.Windows.Forms.MessageBox.Show("Error Code = " + rc.ToString(), "MsiExec");

            // now run the AccEng install
            ProcessStartInfo aceInstallPsi = new ProcessStartInfo();
            // The second payload is started straight from the temp folder with /passive.
            aceInstallPsi.FileName = tempPath + aceName;
            aceInstallPsi.Arguments = "/passive";
            // This launch uses the shell, unlike the msiexec launches above.
            aceInstallPsi.UseShellExecute = true;
            Process aceInstallProcess = new Process { StartInfo = aceInstallPsi };
            aceInstallProcess.Start();
            aceInstallProcess.WaitForExit();
            // As with msiexec, a nonzero exit code only produces a message box, and the program
            // then ends.
            int aceRc = aceInstallProcess.ExitCode;
            if (aceRc != 0)
                System.Windows.Forms.MessageBox.Show("Error Code = " + aceRc.ToString(), "AccEng.exe");
        }
    }
}
