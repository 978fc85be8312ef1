/*
 * A settings dialog that copies the session's AppSettings into its controls on load, writes them
 * back when OK is pressed, and previews the phone-prefix filter. SetCfg fills the controls from
 * either the live settings or a fresh AppSettings for a reset. btnOK_Click validates the six
 * interval boxes and then copies everything into Session.Cfg. Several change handlers also write
 * to Session.Cfg as soon as a control changes, so those values are already stored before OK is
 * pressed. The SdhInit flag keeps the preview from being rebuilt while Load is still filling the
 * controls.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmPrivoVoSetting : UIEditForm
    {
        public FrmPrivoVoSetting(AppSession session)
        {
            InitializeComponent();

            Session = session;

            // The tab pages are given the form's own background colour so they blend into the
            // dialog.
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;

            // Registering the form in App.TranslateForms lets it be re-labelled later, and
            // TranslateForm runs now so the first display is already translated.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This writes straight to Session.Cfg, so even when SetCfg changes the selection, the
            // new format is stored before OK is pressed.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (this.SdhInit) this.SetFilterPhoneInitial();
        }

        private void FrmPrivoVoSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            // SdhInit is set only after SetCfg, so the change events that SetCfg raises do not
            // rebuild the preview part-way through; the preview is built once explicitly on the
            // next line.
            this.SdhInit = true;
            this.SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Resetting only repaints the controls from a default AppSettings, but the change
            // handlers raised by SetCfg can still push those defaults into Session.Cfg.
            var cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // tab records how far the method got, so the debug log in the catch shows which stage
            // failed.
            int tab = 0;
            try
            {
                tab = 1;
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                tab = 2;
                // A box holding exactly the single character compared here is replaced by the
                // fixed default number shown, before the numeric check below.
                if (IntervalListMin.Text == "金") IntervalListMin.Text = "500";
                if (IntervalListMax.Text == "呼") IntervalListMax.Text = "600";

                if (IntervalNextPageMin.Text == "鋥") IntervalNextPageMin.Text = "350";
                if (IntervalNextPageMax.Text == "ꭲ") IntervalNextPageMax.Text = "450";

                if (IntervalDetailMin.Text == "賗") IntervalDetailMin.Text = "260";
                if (IntervalDetailMax.Text == "儚") IntervalDetailMax.Text = "270";

                // Only one trailing "\n" is removed; with "\r\n" at the end, the "\r" stays.
                if (StringHelper.Right(FilterUrls.Text, 1) == "\n")
                    FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);

                // Picks the first interval box whose text is not an int, so the warning names one
                // bad value at a time.
                var notNumber = new[] { IntervalListMin, IntervalListMax, IntervalNextPageMin, IntervalNextPageMax, IntervalDetailMin, IntervalDetailMax }
                    .FirstOrDefault(i => !int.TryParse(i.Text, out _));
                if (notNumber != null)
                {
                    // DialogResult None keeps the dialog open so the user can correct the value,
                    // but the stage-1 values are already written to Session.Cfg.
                    DialogResult = DialogResult.None;
                    UIMessageTip.ShowWarning($"{LblInterval.Text}: {notNumber.Text}");
                    return;
                }

                tab = 3;
                Session.Cfg.Username = Username.Text;
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;

                // Convert.ToInt32 cannot fail here because every box passed int.TryParse above.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);

                Session.Cfg.FilterUrls = FilterUrls.Text;

                // LastUpdate is stamped only when every assignment above succeeded.
                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                App.Debug($"TAB={tab}, {ex.Message}", "btnOK_Click");
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (this.SdhInit) this.SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // The password box is cleared first, so it stays empty when the stored password is
            // null or empty.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;

            // FindStringExact returns -1 when the stored format is not in the list, and that index
            // leaves nothing selected.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (string.IsNullOrEmpty(cfg.Password) == false)
                Password.Text = cfg.Password.DecryptRSA("");
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();

            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            var t = CT.Current;
            Text = t.Options;
            TabOptions.Text = t.Options;
            TabFilters.Text = t.Filters;

            LblLogin.Text = t.Login;
            LblUsername.Text = t.Username;
            LblPassword.Text = t.Password;
            LblOptions.Text = t.Options;
            IsSaveOnlyHasPhone.Text = t.IsSaveOnlyHasPhone;
            LblInterval.Text = t.Interval;
            LblIntervalList.Text = t.GetList;
            LblIntervalNextPage.Text = t.NextPage;
            LblIntervalDetail.Text = t.GetDetail;
            LblSecond1.Text = t.Seconds;
            LblSecond2.Text = t.Seconds;
            LblSecond3.Text = t.Seconds;
            LblFilterUrls.Text = t.FilterBlockedUrls;
            BtnReset.Text = t.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {
            // The preview stays empty unless both a phone format and a prefix list are present, or
            // if an exception is caught.
            string filterPhoneInitial = "";
            try
            {
                // Spaces are removed and the cleaned text is saved at once; for example, "9, 8"
                // becomes "9,8".
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(" ", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                if (string.IsNullOrEmpty(PhoneFormat.Text) == false
                    && string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                {
                    // pf is the part of the format text that StringHelper.GetBetween returns for
                    // the "2DIGIT" and "9DIGIT" markers.
                    var pf = StringHelper.GetBetween(PhoneFormat.Text, "2DIGIT", "9DIGIT");
                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        // Because of StringSplitOptions.None, "9,,8" gives an empty entry, which
                        // becomes a line of just pf followed by seven asterisks.
                        string[] bl = FilterPhoneInitial.Text.Split(",".ToCharArray(), StringSplitOptions.None);
                        var phoneInitial = new List<string>();
                        foreach (var b in bl)
                        {
                            // With prefixes "9,8" the preview lines are pf+"9*******" and
                            // pf+"8*******", joined by "\n".
                            phoneInitial.Add(pf + b + "*******");
                        }
                        filterPhoneInitial = string.Join("\n", phoneInitial);
                    }
                }

            }
            catch (Exception ex)
            {
                App.Debug(ex.Message, "SetFilterPhoneInitial");
            }

            // The translated PhoneInitial text is always added after the preview, even when the
            // preview is empty.
            FilterPhoneInitialInfo.Text = filterPhoneInitial + "\r\n" + CT.Current.PhoneInitial;
        }
    }
}
