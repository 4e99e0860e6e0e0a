/*
 * Turns clicks, toggles and combo-box selections on WPF controls into event-name strings and
 * passes each one to Ga4Helper.SendSuccessEventToGa. Each handler joins four parts in the same
 * order: a cleaned parent name, the static AdditionalInfo and OwnerInfo, and a control label with
 * a type suffix. Combo-box events also add the selected value at the end. Each sent name is also
 * stored in the instance list, and after Dispose sets that list to null the handlers do nothing.
 */
using DraneZo.Common.Model;
using DraneZo.Repository.Configuration.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DraneZo.DataAnalytics.GoogleAnalytics
{
    public class Ga4TrackerHelper : IDisposable
    {
        /// <summary>
        /// Static, so one value is shared by every instance and goes into every event name until
        /// Dispose resets it to empty.
        /// </summary>
        public static string OwnerInfo { get; set; } = "";
        public static string AdditionalInfo { get; set; } = "";

        /// <summary>
        /// Null only after Dispose, and each handler checks it to become a no-op.
        /// </summary>
        private List<string>? _eventNames;
        public Ga4TrackerHelper()
        {
            _eventNames = new List<string>();
        }

        public void GATrackButtonClick(object sender, RoutedEventArgs e)
        {
            if (_eventNames != null)
            {
                var button = sender as Button;
                var parent = FormatParentName(GetSourceParent(sender) ?? "");
                var btn = FormatButtonName(button);
                var eventName = $"{parent}{AdditionalInfo}{OwnerInfo}{btn}";
                CheckAndSendEvent(eventName);
            }
        }

        public void GATrackToggleButtonChecked(object sender, RoutedEventArgs e)
        {
            if (_eventNames != null)
            {
                var toggleButton = sender as System.Windows.Controls.Primitives.ToggleButton;
                // Only a change to checked sends an event, and unchecking sends nothing.
                if (toggleButton!.IsChecked.Value)
                {
                    var parent = FormatParentName(GetSourceParent(sender) ?? "");
                    var toggleBtn = FormatToggleButtonName(toggleButton);
                    var eventName = $"{parent}{AdditionalInfo}{OwnerInfo}{toggleBtn}";
                    CheckAndSendEvent(eventName);
                }
            }
        }

        public void GATrackComboBoxSelection(object sender, RoutedEventArgs e)
        {
            if (_eventNames != null)
            {
                var comboBox = sender as ComboBox;
                // Selection changes made while the drop-down is closed send no event.
                if (comboBox!.IsDropDownOpen)
                {
                    // The parent part comes from the combo box's DataContext, not from the logical
                    // tree as in the other handlers.
                    var parent = FormatParentName(comboBox.DataContext?.ToString() ?? "");
                    var combox = FormatComboBoxName(comboBox);
                    var currentSelectedValue = GetComboBoxSelectedValue(comboBox);
                    var eventName = $"{parent}{AdditionalInfo}{OwnerInfo}{combox}{currentSelectedValue}";
                    CheckAndSendEvent(eventName);
                }
            }
        }
        /// <summary>
        /// Walks up the logical Parent chain and joins the type names. At the root, the root's
        /// DataContext text replaces its own type name. For example, a Button in a Grid whose
        /// DataContext prints as MyApp.MainVM gives
        /// "System.Windows.Controls.ButtonSystem.Windows.Controls.GridMyApp.MainVM".
        /// </summary>
        string GetSourceParent(object element, int parentLevel = 0)
        {
            var parent = $"{element?.GetType()}";
            if (element is FrameworkElement frameworkElement)
            {
                if (frameworkElement.Parent != null)
                {
                    parent += $"{GetSourceParent(frameworkElement.Parent, parentLevel + 1)}";
                }
                else if (frameworkElement.DataContext != null)
                {
                    parent = frameworkElement.DataContext.ToString()!;
                }
            }
            return parent;
        }

        public static string FormatButtonName(Button? button)
        {
            // A string Content is used as the label, and any other content falls back to the
            // control's Name. "Save File" becomes "SaveFileBtn", and a Name of "saveButton"
            // becomes "saveBtn".
            var btn = button!.Content is string content ? content + "Btn" : button.Name;
            btn = btn.Replace(" ", "");
            btn = btn.Replace("Button", "Btn");
            btn = btn.Replace("button", "Btn");
            if (!btn.Contains("Btn"))
            {
                btn += "Btn";
            }
            return btn;
        }

        string FormatToggleButtonName(System.Windows.Controls.Primitives.ToggleButton toggleButton)
        {
            var toggleBtn = toggleButton.Content is string content ? content : toggleButton.Name;
            toggleBtn = toggleBtn.Replace(" ", "");
            if (toggleButton is CheckBox)
            {
                toggleBtn = toggleBtn.Replace("CheckBox", "Chk");
                toggleBtn = toggleBtn.Replace("checkBox", "Chk");
                if (!toggleBtn.Contains("Chk"))
                {
                    toggleBtn += "Chk";
                }
            }
            else
            {
                // Any ToggleButton that is not a CheckBox always gets "Tgl" appended, even when
                // its label already has it.
                toggleBtn += "Tgl";
            }
            return toggleBtn;
        }

        string FormatComboBoxName(ComboBox comboBox)
        {
            var combox = comboBox.Name;
            combox = combox.Replace(" ", "");
            combox = combox.Replace("ComboBox", "CoBx");
            combox = combox.Replace("comboBox", "CoBx");
            if (!combox.Contains("CoBx"))
            {
                combox += "CoBx";
            }
            return combox;
        }

        string GetComboBoxSelectedValue(ComboBox comboBox)
        {
            var value = "";
            var selection = comboBox.SelectedValue;
            // Type checks run in order, so known models give their name property before falling
            // back to ToString.
            if (selection is DisplayModel displayModel)
            {
                return displayModel.Name;
            }
            else if (selection is IConfiguration configuration)
            {
                return configuration.ConfigurationName!;
            }
            else if (selection is string text)
            {
                return text;
            }
            else
            {
                try
                {
                    // A null selection throws here. The catch then leaves the empty string, so the
                    // event name ends with no value.
                    return selection.ToString()!;
                }
                catch
                {
                    //contempalte mess if there's no ToString standard output
                }
            }
            return value;
        }

        public static string FormatParentName(string parent)
        {
            // Keeps only the text after the last dot and removes suffixes and brackets. The walk
            // result above ends in "MyApp.MainVM", which becomes "MainVM" and then "Main".
            return (parent.Split('.').LastOrDefault() ?? "").Replace("TreeViewNodeProvider", "").Replace("View", "").Replace("VM", "").Replace("_", "").Replace("[", "").Replace("]", "");
        }


        void CheckAndSendEvent(string eventName)
        {
            // Names are appended on every call, duplicates included.
            _eventNames!.Add(eventName);
            Ga4Helper.SendSuccessEventToGa(eventName);
        }

        #region IDisposable implementation
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _eventNames = null;
                // Clearing the statics affects every other instance too.
                OwnerInfo = "";
                AdditionalInfo = "";
            }
        }


        #endregion

    }
}
