/*
 * Runs the plug-in end to end against the local site started by SiteFixture, with every test body
 * on the single Windows Forms thread from UiThread. Each test builds a fresh plug-in, sets the
 * working form's boxes and the session settings, and then starts a run. It then polls the session
 * until processing ends and checks the results, the insert, update and ignored counters, the
 * visited targets and the log. Test classes run one after another because the site address is a
 * process-wide environment variable and all bodies share one thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Serenity.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    public class AppPluginTests : IClassFixture<SiteFixture>
    {
        /// <summary>
        /// Zeroes every list, next-page and detail interval so a run has no waits. Empties both
        /// filters so only what a test sets applies. The keyword is typed into the working form,
        /// where the run reads it.
        /// </summary>
        private static AppPlugin NewPlugin(string keyword, int id = 7)
        {
            var plugin = new AppPlugin(new Account { Id = id, Code = "T2H", Name = "truck2hand" }, null);
            Box(plugin.FrmPlugin, "Keyword").Text = keyword;
            var cfg = plugin.FrmPlugin.Session.Cfg;
            cfg.IntervalListMin = cfg.IntervalListMax = 0;
            cfg.IntervalNextPageMin = cfg.IntervalNextPageMax = 0;
            cfg.IntervalDetailMin = cfg.IntervalDetailMax = 0;
            cfg.FilterPhoneInitial = "";
            cfg.FilterUrls = "";
            return plugin;
        }

        /// <summary>
        /// Find searches nested controls too. Single throws on no match or several matches, so a
        /// renamed or duplicated control fails the test at once.
        /// </summary>
        internal static Control Box(Control form, string name) => form.Controls.Find(name, true).Single();

        private static void Login(AppSession session, string password)
        {
            session.Cfg.Username = "dealer";
            // The password is kept encrypted, the same form the settings form stores on OK.
            session.Cfg.Password = password.EncryptRSA("");
        }

        /// <summary>
        /// Start as the host calls it, then wait for the run to end.
        /// </summary>
        private static async Task<AppSession> Run(AppPlugin plugin)
        {
            // Start can return while the run is still going, as Stop_EndsARunInProgress relies on,
            // so completion is awaited separately.
            await plugin.Start();
            return await RunEnd(plugin);
        }

        /// <summary>
        /// Polls every 20 ms for at most 500 rounds, about ten seconds. The assert makes a run that
        /// never ends fail instead of returning a half-filled session.
        /// </summary>
        private static async Task<AppSession> RunEnd(AppPlugin plugin)
        {
            for (int i = 0; i < 500 && plugin.FrmPlugin.Session.IsProcessing; i++)
                await Task.Delay(20);
            Assert.False(plugin.FrmPlugin.Session.IsProcessing);
            return plugin.FrmPlugin.Session;
        }

        [Fact]
        public Task Load_NameIsBuiltFromAccountCodeAndId() => UiThread.Run(() =>
        {
            // For id 42 the name starts with the account code T2H and ends with 42, and id 43
            // gives a different name.
            string name = NewPlugin("", 42).Name();

            Assert.StartsWith("T2H", name);
            Assert.EndsWith("42", name);
            Assert.NotEqual(name, NewPlugin("", 43).Name());
        });

        [Fact]
        public Task Show_TemplateHoldsTheWorkingForm() => UiThread.Run(() =>
        {
            var plugin = NewPlugin("");

            Assert.Contains(plugin.FrmPlugin, plugin.PluginForm().Controls.Cast<Control>());
        });

        [Fact]
        public Task Start_KeywordRunOverPagesInsertsAndUpdatesSellers() => UiThread.Run(async () =>
        {
            var session = await Run(NewPlugin("isuzu"));

            // Five targets give four results: four sellers are inserted and one target meets a
            // seller already seen, so it counts as an update. Without a login every phone stays
            // empty.
            Assert.Equal(new[] { 1, 3, 4, 2 }, session.Results.Select(r => r.Id));
            Assert.Equal("https://www.truck2hand.com/ad/105", session.Results[0].Url);
            Assert.Equal("Khon Kaen", session.Results[1].City);
            Assert.Equal((4, 1, 0), (session.JmlInsert, session.JmlUpdate, session.JmlIgnored));
            Assert.Equal(5, session.Targets.Count);
            Assert.All(session.Results, r => Assert.Equal("", r.Phone));
        });

        [Fact]
        public Task Start_LoginGivesPhonesAndARefusedLoginEndsTheRun() => UiThread.Run(async () =>
        {
            var plugin = NewPlugin("isuzu");
            Login(plugin.FrmPlugin.Session, "secret123");
            var session = await Run(plugin);
            Assert.Equal("08-1234-5678", session.Results.Single(r => r.Id == 1).Phone);

            plugin = NewPlugin("isuzu");
            Login(plugin.FrmPlugin.Session, "wrong");
            // The server refuses the wrong password with 401, which is logged, and the run stops
            // before any target is visited.
            session = await Run(plugin);
            Assert.Empty(session.Results);
            Assert.Empty(session.Targets);
            Assert.Contains(session.Logs, l => l.Message.Contains("401"));
        });

        [Fact]
        public Task Start_PhoneRulesMaskFilterAndSaveOnlyHasPhone() => UiThread.Run(async () =>
        {
            var plugin = NewPlugin("isuzu");
            Login(plugin.FrmPlugin.Session, "secret123");
            // Index 1 of the format list gives "{ph}+66{md}", turning 08-1234-5678 into
            // +66812345678. The initial filter keeps phones beginning with 8 or 9, so one target
            // is ignored and three sellers are inserted.
            plugin.FrmPlugin.Session.Cfg.PhoneFormat = "{ph}+66{md}";
            plugin.FrmPlugin.Session.Cfg.FilterPhoneInitial = "8;9";
            var session = await Run(plugin);

            Assert.Equal(new[] { "+66812345678", "", "+66987654321" }, session.Results.Select(r => r.Phone));
            Assert.Equal((3, 1, 1), (session.JmlInsert, session.JmlUpdate, session.JmlIgnored));

            plugin = NewPlugin("isuzu");
            Login(plugin.FrmPlugin.Session, "secret123");
            // With save-only-has-phone, seller 3 is left out and counted once as ignored, leaving
            // sellers 1, 4 and 2.
            plugin.FrmPlugin.Session.Cfg.IsSaveOnlyHasPhone = true;
            session = await Run(plugin);
            Assert.Equal(new[] { 1, 4, 2 }, session.Results.Select(r => r.Id));
            Assert.Equal(1, session.JmlIgnored);
        });

        [Fact]
        public Task Start_BlockedUrlIsNotRequested() => UiThread.Run(async () =>
        {
            var plugin = NewPlugin("insurance");
            // This keyword finds one target, whose address matches a blocked entry. It is counted
            // as ignored and yields no result.
            plugin.FrmPlugin.Session.Cfg.FilterUrls = "facebook.net|ads.example.com;";
            var session = await Run(plugin);

            Assert.Single(session.Targets);
            Assert.Empty(session.Results);
            Assert.Equal(1, session.JmlIgnored);
        });

        [Fact]
        public Task Start_TargetLimitEndsTheRunMidPage() => UiThread.Run(async () =>
        {
            var plugin = NewPlugin("isuzu");
            // With a limit of 4 the run ends after the fourth of the five targets. Seller 2 from
            // the fifth is never reached.
            Box(plugin.FrmPlugin, "Limit").Text = "4";
            var session = await Run(plugin);

            Assert.Equal(4, session.Targets.Count);
            Assert.Equal(new[] { 1, 3, 4 }, session.Results.Select(r => r.Id));
        });

        [Fact]
        public Task ResetCount_ZeroesTheCountersOnScreenToo() => UiThread.Run(async () =>
        {
            var plugin = NewPlugin("isuzu");
            await Run(plugin);
            var label = Box(plugin.FrmPlugin, "LblCount");
            string before = label.Text;

            plugin.ResetCount();

            var session = plugin.FrmPlugin.Session;
            Assert.Equal((0, 0, 0), (session.JmlInsert, session.JmlUpdate, session.JmlIgnored));
            Assert.NotEqual(before, label.Text);
            // Comparing from above '0' lets zeros through, so the label may hold only zero counts.
            Assert.DoesNotContain(label.Text, c => c > '0' && c <= '9');
        });

        [Fact]
        public Task Stop_EndsARunInProgress() => UiThread.Run(async () =>
        {
            var plugin = NewPlugin("");
            // A one-unit detail interval keeps the run busy long enough for Stop to land after the
            // first target. The loop waits up to five seconds for that target.
            plugin.FrmPlugin.Session.Cfg.IntervalDetailMin = plugin.FrmPlugin.Session.Cfg.IntervalDetailMax = 1;
            plugin.PluginForm().Show();
            await plugin.Start();
            for (int i = 0; i < 250 && plugin.FrmPlugin.Session.Targets.Count == 0; i++)
                await Task.Delay(20);

            plugin.Stop();
            var session = await RunEnd(plugin);

            plugin.PluginForm().Close();
            Assert.True(session.IsStopScroll);
            Assert.Single(session.Targets);
        });
    }
}
