/*
 * Collects sellers from the site at SiteUrl into the results grid. Start optionally logs in with
 * the saved username, then pages through the search API for the keyword and category. For each ad
 * whose URL matches no blocked fragment, it fetches the seller and hands it to SaveLead. SaveLead
 * applies the phone filter and format, then inserts the seller into Session.Results or replaces
 * the entry with the same id, keeping the insert, update and ignored counters. All run state lives
 * in Session, which the settings form shares, and AddLog writes each step to Session.Logs, the log
 * list and the counter label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Serenity.Services;

namespace Obsalin
{
    public partial class FrmTruck2handCom : Form
    {
        #region Private members & property

        /// <summary>
        /// The state of the runs; the settings form edits its Cfg.
        /// </summary>
        public AppSession Session { get; }
        /// <summary>
        /// One generator for the whole form, used only by Wait to draw the pause lengths.
        /// </summary>
        private readonly Random Rnd = new Random();

        /// <summary>
        /// The site's address: the environment variable TRUCK2HAND_URL when it is set.
        /// </summary>
        private static string SiteUrl => Environment.GetEnvironmentVariable("TRUCK2HAND_URL") ?? "https://www.truck2hand.com";

        #endregion Private members & property

        #region Form controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel PnlTop;
        private Sunny.UI.UILabel LblKeyword;
        private Sunny.UI.UITextBox Keyword;
        private Sunny.UI.UILabel LblCategory;
        private Sunny.UI.UITextBox Category;
        private Sunny.UI.UILabel LblLimit;
        private Sunny.UI.UITextBox Limit;
        private Sunny.UI.UISymbolButton BtnSettings;
        private Sunny.UI.UILabel LblCount;
        private System.Windows.Forms.DataGridView GridResults;
        private System.Windows.Forms.ListBox ListLogs;

        #endregion Form controls

        #region Initialization Form

        public FrmTruck2handCom(Account account, object frmMenu)
        {
            // Must run before TranslateForm and CountText, which write to the labels it creates.
            InitializeComponent();

            // Each form gets its own Session with a new AppSettings, so its settings and counters
            // are not shared with any other instance of this form.
            Session = new AppSession(account.Code, account.Name, new AppSettings());
            // Add Form to App.TranslateForms for translate Labels control in Form
            App.TranslateForms.Add(this); TranslateForm();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Initialization

        #region EventHandlers

        private void BtnSettings_Click(object sender, EventArgs e)
        {
            // The settings form edits this same Session. Start reads Session.Cfg once when a run
            // begins, so edits made during a run apply from the next run.
            using (var frm = new FrmTruck2handComSetting(Session))
                frm.ShowDialog(this);
        }
        private void FrmTruck2handCom_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only raises the flag. A running Start sees it at its next loop check, after any
            // pending wait or request has finished.
            Session.IsStopScroll = true;
        }

        #endregion EventHandlers

        #region Public method

        /// <summary>
        /// One collecting run against the site; a call while a run is in progress does nothing.
        /// </summary>
        public async Task Start()
        {
            // IsProcessing is cleared in the finally block, so it is cleared even after a refused
            // login or an exception.
            if (Session.IsProcessing)
                return;

            Session.IsProcessing = true;
            Session.IsStopScroll = false;
            Session.Page = 1;
            Session.SearchKeyword = Keyword.Text;
            Session.Category = Category.Text;
            // If Limit is not a whole number, TargetLimit keeps its earlier value.
            if (int.TryParse(Limit.Text, out int limit))
                Session.TargetLimit = limit;

            AppSettings cfg = Session.Cfg;
            int count = 0;

            try
            {
                // The cookie of the login is kept for the whole run
                using (var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(SiteUrl) })
                {
                    // Without a username there is no login, and every request is made without a
                    // session cookie.
                    if (!string.IsNullOrEmpty(cfg.Username))
                    {
                        var fields = new Dictionary<string, string> { { "username", cfg.Username }, { "password", cfg.Password.DecryptRSA("") } };
                        var response = await client.PostAsync("/api/login", new FormUrlEncodedContent(fields));
                        // A refused login ends the run here. The finally block still resets
                        // IsProcessing and logs the counts.
                        if (!response.IsSuccessStatusCode)
                        {
                            AddLog($"Login refused for {cfg.Username}: {(int)response.StatusCode}");
                            return;
                        }
                        AddLog($"Logged in as {cfg.Username}");
                    }

                    // Splits on either separator and drops empty pieces. For example, "a;;b|c"
                    // gives a, b and c, and an empty setting gives no fragments, so no URL is
                    // blocked.
                    string[] blockedUrls = cfg.FilterUrls.Split(new[] { ';', '|' }, StringSplitOptions.RemoveEmptyEntries);

                    // The run ends when the stop flag is set, when count reaches TargetLimit, on
                    // an empty page, or on any exception.
                    while (!Session.IsStopScroll && count < Session.TargetLimit)
                    {
                        // The first page waits for the list interval, and later pages wait for the
                        // next-page interval.
                        if (Session.Page == 1)
                            await Wait(cfg.IntervalListMin, cfg.IntervalListMax);
                        else
                            await Wait(cfg.IntervalNextPageMin, cfg.IntervalNextPageMax);

                        // The keyword and category are escaped, so spaces or ampersands in them
                        // cannot break the query string.
                        string search = $"/api/search?q={Uri.EscapeDataString(Session.SearchKeyword)}&category={Uri.EscapeDataString(Session.Category)}&page={Session.Page}";
                        // GetStringAsync throws on a non-success status, which ends the run
                        // through the catch block.
                        var targets = JsonConvert.DeserializeObject<List<LeadTarget>>(await client.GetStringAsync(search));
                        AddLog($"Page {Session.Page}: {targets.Count} ads");
                        if (targets.Count == 0)
                            break;

                        foreach (var target in targets)
                        {
                            // This check keeps the limit exact within a page. With TargetLimit 5
                            // and pages of 3 ads, page 1 takes 3 ads and page 2 takes 2 and stops,
                            // then the outer loop ends.
                            if (Session.IsStopScroll || count >= Session.TargetLimit)
                                break;
                            // count counts every ad looked at, including blocked ones, so
                            // TargetLimit caps ads examined rather than leads saved.
                            count++;
                            Session.Targets.Add(target);

                            // A fragment blocks an ad when it appears anywhere in the URL. The
                            // comparison is case-sensitive.
                            if (blockedUrls.Any(target.Url.Contains))
                            {
                                Session.JmlIgnored++;
                                AddLog($"Blocked url: {target.Url}");
                                continue;
                            }

                            // The detail pause comes before every seller request, including for
                            // sellers already collected from an earlier ad.
                            await Wait(cfg.IntervalDetailMin, cfg.IntervalDetailMax);
                            var user = JsonConvert.DeserializeObject<OlxUser>(await client.GetStringAsync($"/api/users/{target.UserId}"));
                            // A missing phone becomes "", which is the value SaveLead tests for.
                            SaveLead(new Lead { Id = user.data.id, Name = user.data.name, Phone = user.data.phone ?? "", City = user.data.showroom_address.city, Url = target.Url });
                        }
                        Session.Page++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the whole run. Leads saved so far stay in Session.Results.
                App.Debug($"Start Error: {ex.Message}", "Truck2handCom");
                AddLog($"Error: {ex.Message}");
            }
            finally
            {
                Session.IsProcessing = false;
                AddLog($"Done. {CountText()}");
            }
        }
        /// <summary>
        /// Put the insert, update and ignored counters back to zero
        /// </summary>
        public void ResetCount()
        {
            Session.JmlInsert = 0;
            Session.JmlUpdate = 0;
            Session.JmlIgnored = 0;
            // The label is refreshed here because no log line is written.
            LblCount.Text = CountText();
        }
        /// <summary>
        /// Set Label.Texts in Form from Translation data
        /// </summary>
        public void TranslateForm()
        {
            // A single shared translation instance, which CountText reads as well.
            var CT = Sunny.UI.BaseConfig<CT>.Current;

            LblKeyword.Text = CT.Keyword;
            LblCategory.Text = CT.Category;
            LblLimit.Text = CT.Limit;
            BtnSettings.Text = CT.Settings;
            LblCount.Text = CountText();
        }

        #endregion Public method

        #region Private method

        /// <summary>
        /// Apply the phone rules, then insert a new seller or update a known one
        /// </summary>
        private void SaveLead(Lead lead)
        {
            AppSettings cfg = Session.Cfg;
            // Keeps only digits, then drops one leading zero. For example, "081-234-5678" gives
            // "0812345678" and then md "812345678".
            string md = new string(lead.Phone.Where(char.IsDigit).ToArray());
            if (md.StartsWith("0"))
                md = md.Substring(1);
            // The initials are matched against md, after the zero is dropped. With "8;9", md
            // "812345678" is kept and "212345678" is ignored.
            string[] initials = cfg.FilterPhoneInitial.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            // A lead is ignored when it has no phone and the option requires one, or when it has a
            // phone that matches none of the configured initials. A lead with no phone is kept
            // when the option is off.
            if ((lead.Phone == "" && cfg.IsSaveOnlyHasPhone) || (lead.Phone != "" && initials.Length > 0 && !initials.Any(md.StartsWith)))
            {
                Session.JmlIgnored++;
                AddLog($"Ignored: {lead.Name} {lead.Phone}");
                return;
            }
            if (lead.Phone != "" && !string.IsNullOrEmpty(cfg.PhoneFormat))
                lead.Phone = cfg.PhoneFormat.GetBetween("{ph}", "{md}") + md;

            // ListIds and Results must stay in step: FindIndex relies on every id in ListIds
            // having its lead in Results, since -1 would make the indexer throw.
            if (Session.ListIds.Contains(lead.Id.ToString()))
            {
                Session.Results[Session.Results.FindIndex(r => r.Id == lead.Id)] = lead;
                Session.JmlUpdate++;
                AddLog($"Updated: {lead.Name} {lead.Phone}");
            }
            else
            {
                Session.Results.Add(lead);
                Session.ListIds.Add(lead.Id.ToString());
                Session.JmlInsert++;
                AddLog($"Inserted: {lead.Name} {lead.Phone}");
            }
            // Rebinding through null makes the grid read the list again. A List does not report
            // added or replaced items to the grid by itself.
            GridResults.DataSource = null;
            GridResults.DataSource = Session.Results;
        }
        private void AddLog(string message)
        {
            var log = new Log { Time = DateTime.Now, Message = message };
            Session.Logs.Add(log);
            // Items.Add returns the new row's index, and setting TopIndex to it scrolls the list
            // to the newest line.
            ListLogs.TopIndex = ListLogs.Items.Add($"{log.Time:HH:mm:ss} {log.Message}");
            LblCount.Text = CountText();
        }
        private string CountText()
        {
            var CT = Sunny.UI.BaseConfig<CT>.Current;
            // The counters are labelled with the current translation texts.
            return $"{CT.Insert}: {Session.JmlInsert}   {CT.Update}: {Session.JmlUpdate}   {CT.Ignored}: {Session.JmlIgnored}";
        }
        /// <summary>
        /// Wait a random number of seconds from min to max
        /// </summary>
        private Task Wait(int min, int max)
        {
            // Next's upper bound is exclusive, hence max + 1. For example, min 2 and max 5 give 2
            // to 5 whole seconds. A max below min makes Next throw, and Start catches and logs
            // that.
            return Task.Delay(Rnd.Next(min, max + 1) * 1000);
        }

        #endregion Private method
    }
}
