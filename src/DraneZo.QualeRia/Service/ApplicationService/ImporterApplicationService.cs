/*
 * Finds an external importer program through a HKEY_CLASSES_ROOT key whose name is fixed at
 * construction, and launches it. The install check only tests that the key exists. Start reads
 * that key's open command, takes the first quoted path from it, and runs the file with the given
 * arguments, optionally waiting for it to finish; if the file is missing it shows a localized
 * message and returns false.
 */
using DraneZo.QualeRia.Service.DialogService;
using Ac.Mui;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DraneZo.QualeRia.Service.ApplicationService
{
    public class ImporterApplicationService : IImporterApplicationService, IApplicationService
    {
        private string _importerRootName = "ZalnevexV5";

        public ImporterApplicationService(string importerRootName)
        {
            _importerRootName = importerRootName;
        }
        private void StartImporterExternallApp(string exePath, bool waitForeExit, object[] parameters)
        {
            StringBuilder parametersBuilder = new StringBuilder();
            // Each argument is converted to text and followed by one space, with no quoting, so
            // {"a", 5} becomes "a 5 "; a null array throws here, and Start's catch turns that into
            // false.
            foreach (var parameter in parameters)
            {
                parametersBuilder.Append($"{parameter} ");
            }
            ProcessStartInfo processStartInfo = new ProcessStartInfo
            {
                UseShellExecute = false,
                FileName = exePath,
                Arguments = parametersBuilder.ToString(),
            };
            // Disposing releases only this process handle, so when not waiting the launched
            // program keeps running after the call returns.
            using (Process startProcess = new Process { StartInfo = processStartInfo })
            {
                startProcess.Start();
                if (waitForeExit)
                    startProcess.WaitForExit();
            }
        }

        private string GetImporterExePath()
        {
            string exePath = null;
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(_importerRootName + @"\shell\open\command"))
            {
                // The match is non-greedy, so only the first quoted span is taken: the command
                // "C:\Imp\imp.exe" "%1" yields C:\Imp\imp.exe once the quotes are trimmed. A
                // command with no quotes yields an empty path, which fails the existence check in
                // Start.
                Regex r = new Regex("\"(.*?)\"");
                if (key?.GetValue("") != null)
                {
                    string importerCommand = key.GetValue("").ToString();
                    exePath = r.Match(importerCommand).Value.Trim('"');
                }
            }
            return exePath;
        }

        private bool IsInstalled()
        {
            bool isInstalled = false;
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(_importerRootName))
            {
                isInstalled = key != null;
            }
            return isInstalled;
        }
        public bool IsZalnevexInstalled => IsInstalled();

        public bool Start(bool waitForExit, object[] parameters)
        {
            IMessageDialogService messageDialog = new MessageDialogService();
            string exePath = GetImporterExePath();
            // File.Exists returns false for null, so a missing registry key also ends in the
            // message below.
            if (File.Exists(exePath))
            {
                try
                {
                    StartImporterExternallApp(exePath, waitForExit, parameters);
                    return true;
                }
                catch
                {
                    // A failure while launching or waiting returns false without showing a
                    // message.
                    return false;
                }
            }
            messageDialog.Show(string
                    .Format(Localization.GetString("messageImporterExeNotFound"), exePath),
                    Localization.GetString("titleNotFound"), MessageBoxButtons.OK);
            return false;
        }
    }
}
