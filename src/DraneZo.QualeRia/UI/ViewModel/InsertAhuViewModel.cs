/*
 * Backs the new-project window, holding the user name, project name and selected AHU type.
 * OpenCommand is enabled only when the project name is not blank and a type is selected. Running
 * it asks the window to close, then starts the application service with quoted command-line style
 * arguments. The labels are localized once, when the instance is created.
 */
using System;
using System.Text;
using DraneZo.QualeRia.Service.ApplicationService.Zalnevex;
using DraneZo.QualeRia.Service.ApplicationService;
using DraneZo.QualeRia.UI.Base;
using System.Windows.Forms;

namespace DraneZo.QualeRia.UI.ViewModel
{
    public class InsertAhuViewModel : ObservableObject, IClosableViewModel
    {
        IApplicationService _appService = null;

        public event Action CloseRequest;

        private string _userName = null;
        private string _projectName = null;
        private string _exportPath = null;
        private rvAhuType? _selectedAhuType = null;


        /// <summary>
        /// These are field initializers, so each label is fetched once per instance and keeps that
        /// text afterwards.
        /// </summary>
        private string _labelUser = Ac.Mui.Localization.GetString("labelUser", "User:");
        private string _labelProjectName = Ac.Mui.Localization.GetString("labelProjectName", "Project Name:");
        private string _labelWindowTitle = Ac.Mui.Localization.GetString("labelWindowTitle", "New Project");
        private string _labelOpen = Ac.Mui.Localization.GetString("labelOpen", "Open");

        public InsertAhuViewModel(IApplicationService appService)
        {
            _appService = appService;
            // The user name starts as the current Windows login name and can be edited through
            // UserName.
            _userName = Environment.UserName;

            // Any property change, whatever its name, re-evaluates OpenCommand, so the bound
            // button follows the project name and type as they are filled in.
            this.PropertyChanged += (s, e) =>
            {
                this.OpenCommand.OnCanExecuteChanged();
            };

            this.OpenCommand = new RelayCommand(
          this.ExecuteOpenCommand,
          this.CanExecuteOpenCommand);
        }

        public RelayCommand OpenCommand
        {
            get;
            private set;
        }

        private bool CanExecuteOpenCommand(object obj)
        {
            // Example: a ProjectName of "  " with a type selected gives false, and "Plant A" with
            // no type selected also gives false.
            return string.IsNullOrWhiteSpace(ProjectName) == false && this._selectedAhuType != null;
        }

        private void ExecuteOpenCommand(object obj)
        {
            // The window is closed before the service starts; with no subscriber the service still
            // starts.
            if (CloseRequest != null)
            {
                CloseRequest();
            }

            // Each value is wrapped in double quotes. A null user name concatenates as an empty
            // string, giving -rvvmclientname="".
            _appService.Start(false,
                "-rvcmd=\"new\"",
                "-rvvmclientname=\"" + RemoveQuotes(UserName) + "\"",
                "-rvvmfilename=\"" + RemoveQuotes(ProjectName) + "\"",     
                "-rvahutype=\"" + SelectedAhuType.ToString() + "\"");
        }

        private static string RemoveQuotes(string value)
        {
            // Removes every double quote so a value cannot end its quoted argument early: My "A"
            // Job becomes My A Job, and null stays null.
            return value == null ? null : value.Replace("\"", string.Empty);
        }

        public string UserName
        {
            get { return this._userName; }
            set
            {
                this._userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public string ProjectName
        {
            get { return this._projectName; }
            set
            {
                this._projectName = value;
                OnPropertyChanged("ProjectName");
            }
        }

        public string ExportPath
        {
            get { return this._exportPath; }
            set
            {
                this._exportPath = value;
                OnPropertyChanged("ExportPath");
            }
        }

        public rvAhuType? SelectedAhuType
        {
            get { return this._selectedAhuType; }
            set
            {
                this._selectedAhuType = value;
                OnPropertyChanged("SelectedAhuType");
            }
        }

        public string labelUser { get { return this._labelUser; } }
        public string labelProjectName { get { return this._labelProjectName; } }
        public string labelWindowTitle { get { return this._labelWindowTitle; } }
        public string labelOpen { get { return this._labelOpen; } }

    }
}
