/*
 * Maps each MessageDialogIcon value to a ControlTemplate, with every template looked up from
 * SharedResources in field initializers when each provider instance is created. Get switches on
 * the icon and falls back to the None template for anything unmatched.
 */
using System.Windows.Controls;
using DraneZo.Wpf.Controls;
namespace DraneZo.CommonControls.UI.DialogService
{
    public class MessageDialogIconTemplateProvider
    {
        /// <summary>
        /// The "as" cast leaves a field null if its resource is missing or is not a
        /// ControlTemplate, and Get then returns that null. None reuses the Icon_Info key, so it
        /// yields the same resource as Information.
        /// </summary>
        private ControlTemplate _noneTemplate = SharedResources.GetResource("Icon_Info") as ControlTemplate;
        private ControlTemplate _informationTemplate = SharedResources.GetResource("Icon_Info") as ControlTemplate;
        private ControlTemplate _successTemplate = SharedResources.GetResource("Icon_Success") as ControlTemplate;
        private ControlTemplate _warningTemplate = SharedResources.GetResource("Icon_Warning") as ControlTemplate;
        private ControlTemplate _errorTemplate = SharedResources.GetResource("Icon_Error") as ControlTemplate;
        private ControlTemplate _questionTemplate = SharedResources.GetResource("Icon_QuestionMark") as ControlTemplate;
        /// <summary>
        /// Exclamation looks up the Icon_Warning key, the same one Warning uses.
        /// </summary>
        private ControlTemplate _exclamationTemplate = SharedResources.GetResource("Icon_Warning") as ControlTemplate;

        public ControlTemplate Get(MessageDialogIcon icon)
        {
            switch (icon)
            {
                case MessageDialogIcon.Success:
                    return _successTemplate;
                case MessageDialogIcon.Information:
                    return _informationTemplate;
                case MessageDialogIcon.Warning:
                    return _warningTemplate;
                case MessageDialogIcon.Error:
                    return _errorTemplate;
                case MessageDialogIcon.Question:
                    return _questionTemplate;
                case MessageDialogIcon.Exclamation:
                    return _exclamationTemplate;
            }
            // Reached for None and for any value not listed above, such as an undefined integer
            // cast to MessageDialogIcon.
            return _noneTemplate;
        }
    }
}
