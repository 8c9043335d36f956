using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    partial class FrmTruck2handCom
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the search boxes, the settings button, the counters, the results grid and the log list.
        /// </summary>
        private void InitializeComponent()
        {
            this.PnlTop = new Panel { Name = "PnlTop", Dock = DockStyle.Top, Height = 70 };
            this.LblKeyword = new Sunny.UI.UILabel { Name = "LblKeyword", Location = new Point(10, 12), AutoSize = true };
            this.Keyword = new Sunny.UI.UITextBox { Name = "Keyword", Location = new Point(80, 8), Width = 160 };
            this.LblCategory = new Sunny.UI.UILabel { Name = "LblCategory", Location = new Point(255, 12), AutoSize = true };
            this.Category = new Sunny.UI.UITextBox { Name = "Category", Location = new Point(330, 8), Width = 120 };
            this.LblLimit = new Sunny.UI.UILabel { Name = "LblLimit", Location = new Point(465, 12), AutoSize = true };
            this.Limit = new Sunny.UI.UITextBox { Name = "Limit", Location = new Point(515, 8), Width = 60 };
            this.BtnSettings = new Sunny.UI.UISymbolButton { Name = "BtnSettings", Location = new Point(590, 6), AutoSize = true };
            this.LblCount = new Sunny.UI.UILabel { Name = "LblCount", Location = new Point(10, 44), AutoSize = true };
            this.PnlTop.Controls.AddRange(new Control[] { LblKeyword, Keyword, LblCategory, Category, LblLimit, Limit, BtnSettings, LblCount });

            this.GridResults = new DataGridView { Name = "GridResults", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            this.ListLogs = new ListBox { Name = "ListLogs", Dock = DockStyle.Bottom, Height = 160 };

            this.Controls.Add(PnlTop);
            this.Controls.Add(ListLogs);
            this.Controls.Add(GridResults);
            this.GridResults.BringToFront();
            this.ClientSize = new Size(900, 560);
            this.Name = "FrmTruck2handCom";
            this.Text = "truck2hand.com";

            this.BtnSettings.Click += BtnSettings_Click;
            this.FormClosing += FrmTruck2handCom_FormClosing;
        }

        #endregion
    }
}
