/*
 * Drives the settings form through controls found by name and button clicks, then reads what
 * landed in the session's settings. Each test builds its own session on fresh AppSettings and runs
 * on the UI thread. It covers saving, reopening, defaults for empty boxes, a rejected OK, reset,
 * the phone preview and opening the form from the plug-in's settings button.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Serenity.Services;
using Xunit;
using static Obsalin.Tests.AppPluginTests;

namespace Obsalin.Tests
{
    public class SettingsFormTests
    {
        private static FrmTruck2handComSetting Open(AppSession session)
        {
            var form = new FrmTruck2handComSetting(session);
            form.Show();
            return form;
        }

        /// <summary>
        /// PerformClick raises the button's Click as a user click would.
        /// </summary>
        private static void Click(Control form, string name) => ((Button)Box(form, name)).PerformClick();

        /// <summary>
        /// Min and max pairs in the order the asserts list them. The first test fills them with 2
        /// to 7.
        /// </summary>
        private static readonly string[] Intervals = { "IntervalListMin", "IntervalListMax", "IntervalNextPageMin", "IntervalNextPageMax", "IntervalDetailMin", "IntervalDetailMax" };

        private static AppSession NewSession() => new AppSession("T2H", "truck2hand", new AppSettings());

        [Fact]
        public Task Ok_StoresEveryFieldAndShowsItAgain() => UiThread.Run(() =>
        {
            var session = NewSession();
            var form = Open(session);
            Box(form, "Username").Text = "dealer";
            Box(form, "Password").Text = "secret123";
            ((CheckBox)Box(form, "IsSaveOnlyHasPhone")).Checked = true;
            ((ComboBox)Box(form, "PhoneFormat")).SelectedIndex = 1;
            Box(form, "FilterPhoneInitial").Text = "8;9";
            for (int i = 0; i < Intervals.Length; i++)
                Box(form, Intervals[i]).Text = (i + 2).ToString();
            Box(form, "FilterUrls").Text = "a.example.com;b.example.com";
            Click(form, "btnOK");
            form.Close();

            var cfg = session.Cfg;
            Assert.Equal("dealer", cfg.Username);
            // The stored password is encrypted, and reopening the form shows it decrypted again.
            Assert.NotEqual("secret123", cfg.Password);
            Assert.Equal("secret123", cfg.Password.DecryptRSA(""));
            Assert.True(cfg.IsSaveOnlyHasPhone);
            Assert.Equal(("{ph}+66{md}", "8;9"), (cfg.PhoneFormat, cfg.FilterPhoneInitial));
            Assert.Equal(new[] { 2, 3, 4, 5, 6, 7 }, new[] { cfg.IntervalListMin, cfg.IntervalListMax, cfg.IntervalNextPageMin, cfg.IntervalNextPageMax, cfg.IntervalDetailMin, cfg.IntervalDetailMax });
            Assert.Equal("a.example.com;b.example.com", cfg.FilterUrls);

            form = Open(session);
            Assert.Equal("secret123", Box(form, "Password").Text);
            Assert.Equal("{ph}+66{md}", Box(form, "PhoneFormat").Text);
            Assert.Equal(new[] { "2", "3", "4", "5", "6", "7" }, Intervals.Select(n => Box(form, n).Text));
            form.Close();
        });

        [Fact]
        public Task Ok_EmptyIntervalsTakeDefaultsAndTrailingSemicolonIsCut() => UiThread.Run(() =>
        {
            var session = NewSession();
            var form = Open(session);
            foreach (var name in Intervals)
                Box(form, name).Text = "";
            Box(form, "FilterUrls").Text = "a.example.com;";
            Click(form, "btnOK");
            form.Close();

            var cfg = session.Cfg;
            // Empty interval boxes fall back to 5, 15, 5, 10, 3 and 5, and the trailing ';' of the
            // URL filter is dropped.
            Assert.Equal(new[] { 5, 15, 5, 10, 3, 5 }, new[] { cfg.IntervalListMin, cfg.IntervalListMax, cfg.IntervalNextPageMin, cfg.IntervalNextPageMax, cfg.IntervalDetailMin, cfg.IntervalDetailMax });
            Assert.Equal("a.example.com", cfg.FilterUrls);
        });

        [Fact]
        public Task Ok_IntervalNotANumberChangesNoSettingAndGivesNoOk() => UiThread.Run(() =>
        {
            var session = NewSession();
            var form = Open(session);
            Box(form, "Username").Text = "dealer";
            Box(form, "IntervalListMin").Text = "2";
            Box(form, "IntervalListMax").Text = "abc";
            Click(form, "btnOK");
            var result = form.DialogResult;
            form.Close();

            // One non-number rejects the whole OK. The dialog result stays None, the username
            // typed before is not saved, and IntervalListMin keeps its starting value of 1.
            Assert.Equal(DialogResult.None, result);
            Assert.Equal(("", 1), (session.Cfg.Username, session.Cfg.IntervalListMin));
        });

        [Fact]
        public Task ResetDefault_ShowsNewSettings() => UiThread.Run(() =>
        {
            var session = NewSession();
            session.Cfg.IntervalDetailMax = 99;
            session.Cfg.FilterUrls = "a.example.com";
            var form = Open(session);
            ((TabControl)Box(form, "Tab1")).SelectedIndex = 1;

            // Reset fills the boxes with the values of a fresh AppSettings, replacing the 99 and
            // the URL set above.
            Click(form, "BtnReset");

            var defaults = new AppSettings();
            Assert.Equal(defaults.IntervalDetailMax.ToString(), Box(form, "IntervalDetailMax").Text);
            Assert.Equal(defaults.FilterUrls, Box(form, "FilterUrls").Text);
            Assert.Equal(defaults.FilterPhoneInitial, Box(form, "FilterPhoneInitial").Text);
            form.Close();
        });

        [Fact]
        public Task PhoneFormatAndInitialFilter_ShowThePreview() => UiThread.Run(() =>
        {
            var form = Open(NewSession());

            ((ComboBox)Box(form, "PhoneFormat")).SelectedIndex = 1;
            // The '#' is stripped from the box. The preview turns each initial into a pattern, 8;9
            // giving +668%;+669%, followed by the configured PhoneInitial text.
            Box(form, "FilterPhoneInitial").Text = "8;9#";

            Assert.Equal("8;9", Box(form, "FilterPhoneInitial").Text);
            Assert.Equal("+668%;+669%" + Sunny.UI.BaseConfig<CT>.Current.PhoneInitial, Box(form, "FilterPhoneInitialInfo").Text);
            form.Close();
        });

        [Fact]
        public Task SettingsButton_OpensTheFormOnTheWorkingSession() => UiThread.Run(() =>
        {
            var plugin = new AppPlugin(new Account { Id = 1, Code = "T2H", Name = "truck2hand" }, null);
            plugin.PluginForm().Show();
            // The click only returns after the settings form closes. The posted callback therefore
            // runs inside that form's loop, where it finds the one open form, types a username and
            // confirms it.
            SynchronizationContext.Current.Post(_ =>
            {
                var form = Application.OpenForms.OfType<FrmTruck2handComSetting>().Single();
                Box(form, "Username").Text = "dealer";
                Click(form, "btnOK");
            }, null);

            Click(plugin.FrmPlugin, "BtnSettings");

            Assert.Equal("dealer", plugin.FrmPlugin.Session.Cfg.Username);
            plugin.PluginForm().Close();
        });
    }
}
