/*
 * Shows an open-file dialog that starts in the importing product's project folder and keeps the
 * chosen path. The folder comes from an IDirectoryProvider that DirectoryProviderFactory selects
 * from Core.Core.Importer once, when the shared instance is built. Each provider falls back to My
 * Documents when its project folder is missing.
 */
using DraneZo.Revit.UnitUtilities;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DraneZo.QualeRia.Core;

namespace DraneZo.QualeRia.Service.DialogService
{
    public class FileDialogService : IFileDialogService, IDialogService
    {
        private string _path;
        private IDirectoryProvider _directoryProvider;

        public FileDialogService(IDirectoryProvider directoryProvider)
        {
            _path = null;
            _directoryProvider = directoryProvider;
        }

        private static FileDialogService _service;

        static FileDialogService()
        {
            // The importer type is read only here, so a later change to Core.Core.Importer does
            // not change the directory provider.
            _service = new FileDialogService(new DirectoryProviderFactory().Construct());
        }

        public static FileDialogService Service
        {
            get { return _service; }
        }

        private String GetImporterDirectory() 
        {
            return _directoryProvider.GetUserDirectory();
        }


        public string Path
        {
            get
            {
                return _path;
            }

            set
            {
                _path = value;
            }
        }

        public DialogResult Show()
        {
            return Show("All files (*.*)|*.*");
        }
        public DialogResult Show(string filter)
        {
            // The using declaration disposes the dialog when the method returns.
            using var fileDialog = new OpenFileDialog();

            fileDialog.Filter = filter;
            fileDialog.InitialDirectory = GetImporterDirectory();

            DialogResult result = fileDialog.ShowDialog();

            // Path is updated on every call whatever the result; the returned DialogResult tells
            // whether it holds a chosen file.
            Path = fileDialog.FileName;

            return result;
        }
    }

    public class DirectoryProviderFactory
    {
        public IDirectoryProvider Construct() 
        {
            switch (Core.Core.Importer)
            {
            case Core.ImporterType.Zalnevex:
                return new ZalnevexDirectoryProvider();
            case Core.ImporterType.DrateniaVentilation:
                return new DrateniaVentilationDirectoryProvider();
            case Core.ImporterType.DalveRex:
                return new DalveRexDirectoryProvider();
            default:
                // Importer types without a case here yield no provider.
                return null;
            }
        }
    }

    public class ZalnevexDirectoryProvider : IDirectoryProvider
    {
        public string GetUserDirectory()
        {
            // Starts from My Documents and appends \ZalnevexV5\MyProjects\<user name> only when
            // that folder exists; with no such folder the dialog opens in My Documents itself.
            StringBuilder userDir = new StringBuilder(System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

            // Concatenating the builder uses its current text, so the existence test checks
            // exactly the path that would be appended.
            if (System.IO.Directory.Exists(userDir + "\\ZalnevexV5\\MyProjects\\" + System.Environment.UserName))
            {
                userDir.Append("\\ZalnevexV5\\MyProjects\\" + System.Environment.UserName);
            }

            return userDir.ToString();
        }
    }

    public class DrateniaVentilationDirectoryProvider : IDirectoryProvider
    {
        public string GetUserDirectory()
        {
            // Same rule as the Zalnevex provider, with the DrateniaVentilationV5 folder.
            StringBuilder userDir = new StringBuilder(System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

            if (System.IO.Directory.Exists(userDir + "\\DrateniaVentilationV5\\MyProjects\\" + System.Environment.UserName))
            {
                userDir.Append("\\DrateniaVentilationV5\\MyProjects\\" + System.Environment.UserName);
            }

            return userDir.ToString();
        }
    }

    public class DalveRexDirectoryProvider : IDirectoryProvider
    {
        public string GetUserDirectory()
        {
            // Same rule again, with the DalveRexV5 folder.
            StringBuilder userDir = new StringBuilder(System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

            if (System.IO.Directory.Exists(userDir + "\\DalveRexV5\\MyProjects\\" + System.Environment.UserName))
            {
                userDir.Append("\\DalveRexV5\\MyProjects\\" + System.Environment.UserName);
            }

            return userDir.ToString();
        }
    }
}
