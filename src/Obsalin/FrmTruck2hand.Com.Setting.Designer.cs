using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    partial class FrmTruck2handComSetting
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the controls, lays them out on the two tabs and wires their events.
        /// </summary>
        private void InitializeComponent()
        {
            this.Tab1 = new Sunny.UI.UITabControl { Name = "Tab1", Dock = DockStyle.Fill };
            this.TabOptions = new TabPage { Name = "TabOptions" };
            this.TabFilters = new TabPage { Name = "TabFilters" };

            // Tab options: login
            this.LblLogin = new Sunny.UI.UILabel { Name = "LblLogin", Location = new Point(20, 20), AutoSize = true };
            this.LblUsername = new Sunny.UI.UILabel { Name = "LblUsername", Location = new Point(20, 60), AutoSize = true };
            this.Username = new Sunny.UI.UITextBox { Name = "Username", Location = new Point(140, 56), Width = 260 };
            this.LblPassword = new Sunny.UI.UILabel { Name = "LblPassword", Location = new Point(20, 100), AutoSize = true };
            this.Password = new Sunny.UI.UITextBox { Name = "Password", Location = new Point(140, 96), Width = 260, UseSystemPasswordChar = true };
            this.TabOptions.Controls.AddRange(new Control[] { LblLogin, LblUsername, Username, LblPassword, Password });

            // Tab filters: options and phone
            this.LblOptions = new Sunny.UI.UILabel { Name = "LblOptions", Location = new Point(20, 15), AutoSize = true };
            this.IsSaveOnlyHasPhone = new Sunny.UI.UICheckBox { Name = "IsSaveOnlyHasPhone", Location = new Point(20, 40), AutoSize = true };
            this.LblPhoneFormat = new Sunny.UI.UILabel { Name = "LblPhoneFormat", Text = "Phone format", Location = new Point(20, 75), AutoSize = true };
            this.PhoneFormat = new Sunny.UI.UIComboBox { Name = "PhoneFormat", Location = new Point(180, 71), Width = 160, DropDownStyle = ComboBoxStyle.DropDownList };
            this.PhoneFormat.Items.AddRange(new object[] { "{ph}0{md}", "{ph}+66{md}" });
            this.LblFilterPhoneInitial = new Sunny.UI.UILabel { Name = "LblFilterPhoneInitial", Text = "Phone initial filter", Location = new Point(20, 110), AutoSize = true };
            this.FilterPhoneInitial = new Sunny.UI.UITextBox { Name = "FilterPhoneInitial", Location = new Point(180, 106), Width = 160 };
            this.FilterPhoneInitialInfo = new Sunny.UI.UILabel { Name = "FilterPhoneInitialInfo", Location = new Point(350, 110), AutoSize = true };

            // Tab filters: intervals
            this.LblInterval = new Sunny.UI.UILabel { Name = "LblInterval", Location = new Point(20, 150), AutoSize = true };
            this.LblIntervalList = new Sunny.UI.UILabel { Name = "LblIntervalList", Location = new Point(20, 180), AutoSize = true };
            this.IntervalListMin = new Sunny.UI.UITextBox { Name = "IntervalListMin", Location = new Point(180, 176), Width = 50 };
            this.uiLabel11 = new Sunny.UI.UILabel { Name = "uiLabel11", Text = "-", Location = new Point(238, 180), AutoSize = true };
            this.IntervalListMax = new Sunny.UI.UITextBox { Name = "IntervalListMax", Location = new Point(255, 176), Width = 50 };
            this.LblSecond1 = new Sunny.UI.UILabel { Name = "LblSecond1", Location = new Point(315, 180), AutoSize = true };
            this.LblIntervalNextPage = new Sunny.UI.UILabel { Name = "LblIntervalNextPage", Location = new Point(20, 210), AutoSize = true };
            this.IntervalNextPageMin = new Sunny.UI.UITextBox { Name = "IntervalNextPageMin", Location = new Point(180, 206), Width = 50 };
            this.uiLabel7 = new Sunny.UI.UILabel { Name = "uiLabel7", Text = "-", Location = new Point(238, 210), AutoSize = true };
            this.IntervalNextPageMax = new Sunny.UI.UITextBox { Name = "IntervalNextPageMax", Location = new Point(255, 206), Width = 50 };
            this.LblSecond2 = new Sunny.UI.UILabel { Name = "LblSecond2", Location = new Point(315, 210), AutoSize = true };
            this.LblIntervalDetail = new Sunny.UI.UILabel { Name = "LblIntervalDetail", Location = new Point(20, 240), AutoSize = true };
            this.IntervalDetailMin = new Sunny.UI.UITextBox { Name = "IntervalDetailMin", Location = new Point(180, 236), Width = 50 };
            this.uiLabel1 = new Sunny.UI.UILabel { Name = "uiLabel1", Text = "-", Location = new Point(238, 240), AutoSize = true };
            this.IntervalDetailMax = new Sunny.UI.UITextBox { Name = "IntervalDetailMax", Location = new Point(255, 236), Width = 50 };
            this.LblSecond3 = new Sunny.UI.UILabel { Name = "LblSecond3", Location = new Point(315, 240), AutoSize = true };

            // Tab filters: blocked urls and reset
            this.LblFilterUrls = new Sunny.UI.UILabel { Name = "LblFilterUrls", Location = new Point(20, 280), AutoSize = true };
            this.FilterUrls = new Sunny.UI.UITextBox { Name = "FilterUrls", Location = new Point(20, 305), Size = new Size(600, 60), Multiline = true };
            this.BtnReset = new Sunny.UI.UISymbolButton { Name = "BtnReset", Location = new Point(20, 375), AutoSize = true };
            this.TabFilters.Controls.AddRange(new Control[] {
                LblOptions, IsSaveOnlyHasPhone, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo,
                LblInterval, LblIntervalList, IntervalListMin, uiLabel11, IntervalListMax, LblSecond1,
                LblIntervalNextPage, IntervalNextPageMin, uiLabel7, IntervalNextPageMax, LblSecond2,
                LblIntervalDetail, IntervalDetailMin, uiLabel1, IntervalDetailMax, LblSecond3,
                LblFilterUrls, FilterUrls, BtnReset });

            this.Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
            this.Controls.Add(Tab1);
            this.Tab1.BringToFront();
            this.ClientSize = new Size(660, 480);
            this.Name = "FrmTruck2handComSetting";
            this.StartPosition = FormStartPosition.CenterParent;

            this.Load += FrmTruck2handComSetting_Load;
            this.btnOK.Click += btnOK_Click;
            this.BtnReset.Click += BtnReset_Click;
            this.PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            this.IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            this.FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
        }

        #endregion
    }
}
