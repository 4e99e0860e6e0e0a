/*
 * Description attribute whose stored text is a localization key; the Description getter looks the
 * key up on every read, passing the default value given to the constructor.
 */
using Ac.Mui;
using System.ComponentModel;
using System.Text;
using System.Windows.Markup;

namespace DraneZo.QualeRia.UI.Base
{
    public class LocalizedAttribute : DescriptionAttribute
    {
        private string _defaultValue;

        public LocalizedAttribute(string displayNameKey, string defaultValue)
            : base(displayNameKey)
        {
            this._defaultValue = defaultValue;
        }

        public override string Description
        {
            get
            {
                return Localization.GetString(base.DescriptionValue, _defaultValue);
            }
        }
    }
}
