/*
 * Stand-in for the host program's template form: a window that shows the plug-in's form docked inside.
 */
using System.Windows.Forms;

namespace Obsalin
{
    public class FrmTemplate : Form
    {
        public FrmTemplate(Account account, object frmMenu, Form plugin)
        {
            Text = account.Name;
            ClientSize = new System.Drawing.Size(900, 600);
            plugin.TopLevel = false;
            plugin.FormBorderStyle = FormBorderStyle.None;
            plugin.Dock = DockStyle.Fill;
            Controls.Add(plugin);
            plugin.Visible = true;
        }
    }
}
