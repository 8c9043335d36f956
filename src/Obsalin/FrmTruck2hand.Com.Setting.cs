/*
 * Settings dialog that loads an AppSettings object into its controls, lets the user edit login,
 * phone filter and interval options, and writes the values back to the session's Cfg. Load calls
 * SetCfg first and only then sets SdhInit, so the phone-filter preview is not rebuilt while the
 * controls are still being filled. The phone format and "save only with phone" controls write to
 * Session.Cfg as soon as they change. Everything else is written only by the OK handler, after
 * empty intervals get defaults and all six intervals parse as integers.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using Serenity.Services;
using System.ComponentModel;

namespace Obsalin
{
    public partial class FrmTruck2handComSetting : Sunny.UI.UIEditForm
    {
        #region Private members & property

        /// <summary>
        /// Shared settings holder; its Cfg is read on Load and written by the handlers and the OK
        /// button.
        /// </summary>
        private AppSession Session;
        /// <summary>
        /// Stays false until Load has filled every control, so change events fired by SetCfg during
        /// Load do not rebuild the phone preview.
        /// </summary>
        private bool SdhInit = false;

        #endregion Private members & property

        #region Form controls

        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel uiLabel11;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox IntervalDetailMax;
        private Sunny.UI.UILabel LblSecond3;
        private Sunny.UI.UITextBox IntervalDetailMin;
        private Sunny.UI.UILabel LblIntervalDetail;
        private Sunny.UI.UISymbolButton BtnReset;
        private Sunny.UI.UITextBox Password;
        private Sunny.UI.UILabel LblPassword;
        private Sunny.UI.UITextBox Username;
        private Sunny.UI.UILabel LblUsername;
        private Sunny.UI.UILabel LblLogin;
        private Sunny.UI.UILabel LblInterval;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsSaveOnlyHasPhone;
        private Sunny.UI.UILabel FilterPhoneInitialInfo;
        private Sunny.UI.UITextBox FilterPhoneInitial;
        private Sunny.UI.UILabel LblPhoneFormat;
        private Sunny.UI.UILabel LblFilterPhoneInitial;
        private Sunny.UI.UIComboBox PhoneFormat;

        #endregion Form controls

        #region Initialization Form

        public FrmTruck2handComSetting(AppSession session)
        {
            InitializeComponent();

            // Session must be assigned before any handler runs, because every handler dereferences
            // Session.Cfg.
            Session = session;
            // Important for transparent tabs in children controls
            this.TabOptions.BackColor = BackColor;
            // Registering the form lets later translation passes reach it, and TranslateForm is
            // also run once now so the labels are translated at first display.
            this.TabFilters.BackColor = BackColor;
            // Add Form to App.TranslateForms for translate Labels control in Form
            App.TranslateForms.Add(this); TranslateForm();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose handles the form's own
            // resources.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Initialization

        #region EventHandlers

        /// <summary>
        /// The format is stored at once, even during Load, where SetCfg's SelectedIndex assignment
        /// fires this handler before SdhInit is set.
        /// </summary>
        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            // Ignore fire event when Form going to Load
            if (SdhInit)
                SetFilterPhoneInitial();
        }
        /// <summary>
        /// SetCfg must run before SdhInit is set; the single SetFilterPhoneInitial call then builds
        /// the preview from the fully loaded controls.
        /// </summary>
        private void FrmTruck2handComSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }
        /// <summary>
        /// Fills the controls from a new AppSettings. Only change handlers that fire write to
        /// Session.Cfg now; the other values are saved when OK is pressed.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            AppSettings cfg = new AppSettings();
            SetCfg(cfg);
        }
        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Records the step reached, so the debug log shows where an exception occurred.
            int i = 0;

            try
            {
                // ---------------
                // Filter
                // ---------------

                i = 1;
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                // An empty box gets its default written back into the control. For example, an
                // empty IntervalListMax becomes "15" before parsing, and the user sees that value.
                i = 2;
                // Check value if null or empty, set default value
                if (IntervalListMin.Text == "")
                    IntervalListMin.Text = "5";
                if (IntervalListMax.Text == "")
                    IntervalListMax.Text = "15";

                if (IntervalNextPageMin.Text == "")
                    IntervalNextPageMin.Text = "5";
                if (IntervalNextPageMax.Text == "")
                    IntervalNextPageMax.Text = "10";

                if (IntervalDetailMin.Text == "")
                    IntervalDetailMin.Text = "3";
                if (IntervalDetailMax.Text == "")
                    IntervalDetailMax.Text = "5";

                // Only one trailing semicolon is removed. "a;b;" becomes "a;b", and "a;b;;"
                // becomes "a;b;".
                if (FilterUrls.Text.Right(1) == ";")
                    FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);

                // Change no setting and give no OK while an interval is not a whole number
                if (!new[] { IntervalListMin, IntervalListMax, IntervalNextPageMin, IntervalNextPageMax, IntervalDetailMin, IntervalDetailMax }.All(t => int.TryParse(t.Text, out _)))
                {
                    // Setting DialogResult to None keeps the dialog open so the user can correct
                    // the interval text.
                    DialogResult = DialogResult.None;
                    ShowWarningTip(Sunny.UI.BaseConfig<CT>.Current.IntervalNotNumber);
                    return;
                }

                // ---------------
                // Login
                // ---------------

                i = 3;

                // The password is stored only in its encrypted form; SetCfg decrypts it again when
                // the form is filled.
                Session.Cfg.Username = Username.Text;
                Session.Cfg.Password = Password.Text.EncryptRSA("");

                // ---------------
                // Filter
                // ---------------

                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                // These conversions cannot fail on format, because the TryParse check above
                // already accepted all six values.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);

                // Any exception in the steps above is caught and logged with the step number, so
                // the values assigned before it stay in Session.Cfg.
                Session.Cfg.FilterUrls = FilterUrls.Text;

                // ---------------
                // Misc
                // ---------------

                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception ex) { App.Debug($"btnOK_Click Error at: {i}, Trace: {ex.Message}", "Truck2handCom"); }
        }
        /// <summary>
        /// Before Load finishes, the text set by SetCfg does not trigger a preview rebuild.
        /// </summary>
        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit)
                SetFilterPhoneInitial();
        }

        #endregion EventHandlers

        #region Public method

        /// <summary>
        /// Set details information from Cfg to form controls
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            // Password is cleared first, so a configuration without a stored password does not
            // leave the previous text visible.
            Username.Text = cfg.Username;
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // FindStringExact returns -1 when no entry matches, and that index clears the combo
            // selection.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (string.IsNullOrEmpty(cfg.Password) == false)
            {
                Password.Text = cfg.Password.DecryptRSA("");
            }

            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            // Intervals are shown as plain integer text, matching what the OK handler parses back.
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();

            FilterUrls.Text = cfg.FilterUrls;
        }
        /// <summary>
        /// Set Label.Texts in Form from Translation data
        /// </summary>
        public void TranslateForm()
        {
            // The local CT holds the current translation object, so each label reads its text from
            // the active language.
            var CT = Sunny.UI.BaseConfig<CT>.Current;

            // Form title
            this.Text = CT.Options;
            // Tabs Title
            this.TabOptions.Text = CT.Options;
            this.TabFilters.Text = CT.Filters;
            // Tab General
            LblLogin.Text = CT.Login;
            LblUsername.Text = CT.Username;
            LblPassword.Text = CT.Password;

            // Tab Filters
            LblOptions.Text = CT.Options;
            IsSaveOnlyHasPhone.Text = CT.IsSaveOnlyHasPhone;

            LblInterval.Text = CT.Interval;
            // The three interval rows share the same Seconds label text.
            LblIntervalList.Text = CT.GetList;
            LblIntervalNextPage.Text = CT.NextPage;
            LblIntervalDetail.Text = CT.GetDetail;

            LblSecond1.Text = CT.Seconds;
            LblSecond2.Text = CT.Seconds;
            LblSecond3.Text = CT.Seconds;

            LblFilterUrls.Text = CT.FilterBlockedUrls;

            BtnReset.Text = CT.ResetDefault;
        }
        /// <summary>
        /// Builds the preview text under the filter box. Each semicolon-separated prefix becomes
        /// maskph followed by the prefix and "%", and the entries are joined with ";". For example,
        /// maskph "84" and filter "90;91" give "8490%;8491%".
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            string result = "";

            try
            {
                // "#" characters are removed, and the cleaned text is stored in Session.Cfg before
                // the preview is built.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("#", "");
                // Re save changes
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                // With an empty format or an empty filter, result stays "", and the label shows
                // only the translated PhoneInitial text.
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && (!string.IsNullOrEmpty(FilterPhoneInitial.Text)))
                {
                    // maskph is the part GetBetween takes from the format using the markers "{ph}"
                    // and "{md}"; it is placed in front of every prefix.
                    string maskph = PhoneFormat.Text.GetBetween("{ph}", "{md}");

                    // Source Phone inital filter format
                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        // StringSplitOptions.None keeps empty entries, so "90;" gives "8490%;84%"
                        // when maskph is "84".
                        string[] pis = FilterPhoneInitial.Text.Split(new string[] { ";" }, StringSplitOptions.None);
                        var plist = new List<string>();

                        foreach(var pi in pis)
                        {
                            // Add mask phone
                            plist.Add(maskph + pi + "%"); 
                        }

                        result = string.Join(";", plist);
                    }
                }
            }
            catch (Exception ex)
            {
                // If an error occurs, result keeps the value it had so far, and the label is still
                // updated below.
                App.Debug($"SetFilterPhoneInitial Error : {ex.Message}", "Truck2handPrj");
            }

            // Display filter result
            FilterPhoneInitialInfo.Text = $"{result}{Sunny.UI.BaseConfig<CT>.Current.PhoneInitial}";
        }

        #endregion Public method
    }
}
