// Stand-in for the engine setup (AccEng.exe) that the installer bootstrapper runs with /passive: it appends
// "AccEng.exe ARGUMENTS" to the file that the setting INSTALLER_CALLS_FILE names, and exits 0.
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        File.AppendAllText(Environment.GetEnvironmentVariable("INSTALLER_CALLS_FILE") ?? "installer-calls.txt", "AccEng.exe " + string.Join(" ", args) + "\n");
        return 0;
    }
}
