using System.Windows.Forms;
using Ac.Mui;
using DraneZo.SmartBrowser.Mui;
using Xunit;

namespace DraneZo.Tests.Mui
{
    public class SmartBrowserMuiTests
    {
        /// <summary>Its strings are in DraneZo.Tests.MuiResource.resx beside this file.</summary>
        private class SampleForm : Form
        {
            public readonly Button Open = new Button { Name = "buttonOpen", Text = "?" };
            public readonly Label NameLabel = new Label { Name = "labelName", Text = "?" };
            public readonly Label Other = new Label { Name = "labelOther", Text = "kept" };

            public SampleForm()
            {
                Name = "SampleForm";
                var panel = new Panel { Name = "panel" };
                panel.Controls.Add(NameLabel);
                Controls.Add(Open);
                Controls.Add(panel);
                Controls.Add(Other);
            }
        }

        [Fact]
        public void SetControlsTextTakesEachNamedControlsTextFromTheFormsAssemblyInTheLanguage()
        {
            string language = Localization.Language;
            try
            {
                Localization.Language = "";
                using (var form = new SampleForm())
                {
                    SmartBrowserMui.SetControlsText(form);
                    Assert.Equal(new[] { "Browser", "Open", "Name:", "kept" }, new[] { form.Text, form.Open.Text, form.NameLabel.Text, form.Other.Text });
                }
            }
            finally
            {
                Localization.Language = language;
            }
        }

        [Fact]
        public void GetStringGivesTheDefaultForACodeWithNoString()
        {
            // The part ships no strings of its own; the test assembly's "Open" must not be taken.
            Assert.Equal("Open file", SmartBrowserMui.GetString("buttonOpen", "Open file"));
            Assert.Equal("", SmartBrowserMui.GetString("buttonOpen"));
        }
    }
}
