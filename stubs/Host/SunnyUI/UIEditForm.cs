/*
 * Stand-in for the SunnyUI edit form: a form with OK and Cancel buttons at the bottom that close it
 * with DialogResult OK or Cancel, and a warning tip shown for a moment over the form.
 */
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIEditForm : Form
    {
        protected UISymbolButton btnOK;
        protected UISymbolButton btnCancel;

        public UIEditForm()
        {
            btnOK = new UISymbolButton { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right, Width = 100 };
            btnCancel = new UISymbolButton { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 100 };
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            bottom.Controls.Add(btnOK);
            bottom.Controls.Add(btnCancel);
            Controls.Add(bottom);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public void ShowWarningTip(string text) => new ToolTip { IsBalloon = true }.Show(text, this, Width / 3, Height / 2, 3000);
    }
}
