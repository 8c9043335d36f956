/*
 * Stand-in for the host program's menu window: loads the plug-in assembly from its own folder,
 * creates its plug-in for one account, shows its form and sends it Start, Stop and Reset count.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Obsalin
{
    public class FrmMenu : Form
    {
        private readonly IPlugin2 Plugin;

        public FrmMenu()
        {
            Text = "Host";
            ClientSize = new System.Drawing.Size(360, 80);
            var account = new Account { Id = 1, Code = "T2H", Name = "truck2hand" };
            Plugin = LoadPlugin(account);

            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            panel.Controls.Add(new Label { Text = Plugin.Name(), AutoSize = true });
            panel.Controls.Add(MenuButton("Start", async () => await Plugin.Start()));
            panel.Controls.Add(MenuButton("Stop", () => Plugin.Stop()));
            panel.Controls.Add(MenuButton("Reset count", () => Plugin.ResetCount()));
            Controls.Add(panel);
            Load += (s, e) => Plugin.PluginForm().Show();
        }

        private IPlugin2 LoadPlugin(Account account)
        {
            string folder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            var type = Directory.GetFiles(folder, "*.dll")
                .SelectMany(f => Assembly.LoadFrom(f).GetExportedTypes())
                .First(t => typeof(IPlugin2).IsAssignableFrom(t) && !t.IsAbstract);
            return (IPlugin2)Activator.CreateInstance(type, account, this);
        }

        private static Button MenuButton(string text, Action click)
        {
            var button = new Button { Name = "Btn" + text.Replace(" ", ""), Text = text, AutoSize = true };
            button.Click += (s, e) => click();
            return button;
        }
    }
}
