using System.Windows.Forms;

namespace DraneZo.ProgressBar
{
    /// <summary>
    /// One modeless progress window at a time: its title, a status line, a running bar and a
    /// Cancel button that closes the window. The work goes on while it shows.
    /// </summary>
    public static class Progress
    {
        private static Form _form;
        private static Label _status;
        private static Button _cancel;

        /// <summary>
        /// Shows a new window in place of any shown before; topMost keeps it above other windows.
        /// </summary>
        public static void Show(string title, bool topMost)
        {
            Hide(true);
            _status = new Label { Dock = DockStyle.Top, Height = 40, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            _cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom };
            _cancel.Click += (sender, e) => Hide(true);
            _form = new Form
            {
                Text = title,
                TopMost = topMost,
                Width = 420,
                Height = 150,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                ControlBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterScreen,
            };
            _form.Controls.Add(new System.Windows.Forms.ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee });
            _form.Controls.Add(_status);
            _form.Controls.Add(_cancel);
            _form.Show();
            Application.DoEvents();
        }

        public static void SetTitle(string title)
        {
            if (_form != null)
            {
                _form.Text = title;
                Application.DoEvents();
            }
        }

        public static void SetStatus(string status)
        {
            if (_form != null)
            {
                _status.Text = status;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// For work that cannot be stopped.
        /// </summary>
        public static void HideCancelButton()
        {
            if (_form != null)
            {
                _cancel.Visible = false;
            }
        }

        public static void BringToFront()
        {
            if (_form != null)
            {
                _form.BringToFront();
                _form.Activate();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Hides the window; dispose also closes it for good.
        /// </summary>
        public static void Hide(bool dispose)
        {
            if (_form == null)
            {
                return;
            }
            _form.Hide();
            if (dispose)
            {
                _form.Dispose();
                _form = null;
            }
        }
    }
}
