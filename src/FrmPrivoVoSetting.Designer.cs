using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Serenity.Services;
using Sunny.UI;
using Obsalin.Utilities;

namespace Obsalin
{
    public partial class FrmPrivoVoSetting : UIEditForm
    {
        private AppSession Session;
        bool SdhInit = false;

        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel LblIntervalListTo;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel LblIntervalNextPageTo;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel LblIntervalDetailTo;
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
        private void InitializeComponent()
        {
            Tab1 = new UITabControl { Location = new Point(8, 8), Size = new Size(600, 400) };
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });

            LblLogin = Add(TabOptions, new UILabel(), 10, 10, 200);
            LblUsername = Add(TabOptions, new UILabel(), 20, 40, 110);
            Username = Add(TabOptions, new UITextBox(), 140, 38, 200);
            LblPassword = Add(TabOptions, new UILabel(), 20, 70, 110);
            Password = Add(TabOptions, new UITextBox { UseSystemPasswordChar = true }, 140, 68, 200);
            LblOptions = Add(TabOptions, new UILabel(), 10, 105, 200);
            IsSaveOnlyHasPhone = Add(TabOptions, new UICheckBox(), 20, 130, 400);
            LblInterval = Add(TabOptions, new UILabel(), 10, 165, 200);
            LblIntervalList = Add(TabOptions, new UILabel(), 20, 193, 110);
            IntervalListMin = Add(TabOptions, new UITextBox(), 140, 190, 60);
            LblIntervalListTo = Add(TabOptions, new UILabel { Text = "-" }, 205, 193, 15);
            IntervalListMax = Add(TabOptions, new UITextBox(), 225, 190, 60);
            LblSecond1 = Add(TabOptions, new UILabel(), 295, 193, 100);
            LblIntervalNextPage = Add(TabOptions, new UILabel(), 20, 223, 110);
            IntervalNextPageMin = Add(TabOptions, new UITextBox(), 140, 220, 60);
            LblIntervalNextPageTo = Add(TabOptions, new UILabel { Text = "-" }, 205, 223, 15);
            IntervalNextPageMax = Add(TabOptions, new UITextBox(), 225, 220, 60);
            LblSecond2 = Add(TabOptions, new UILabel(), 295, 223, 100);
            LblIntervalDetail = Add(TabOptions, new UILabel(), 20, 253, 110);
            IntervalDetailMin = Add(TabOptions, new UITextBox(), 140, 250, 60);
            LblIntervalDetailTo = Add(TabOptions, new UILabel { Text = "-" }, 205, 253, 15);
            IntervalDetailMax = Add(TabOptions, new UITextBox(), 225, 250, 60);
            LblSecond3 = Add(TabOptions, new UILabel(), 295, 253, 100);
            BtnReset = Add(TabOptions, new UISymbolButton(), 20, 295, 120);

            LblPhoneFormat = Add(TabFilters, new UILabel { Text = "Phone format" }, 10, 13, 140);
            PhoneFormat = Add(TabFilters, new UIComboBox(), 160, 10, 250);
            PhoneFormat.Items.AddRange(new object[] { "2DIGIT 0 9DIGIT", "2DIGIT +62 9DIGIT" });
            LblFilterPhoneInitial = Add(TabFilters, new UILabel { Text = "Phone prefixes" }, 10, 43, 140);
            FilterPhoneInitial = Add(TabFilters, new UITextBox(), 160, 40, 250);
            FilterPhoneInitialInfo = Add(TabFilters, new UILabel { Height = 80 }, 160, 70, 400);
            LblFilterUrls = Add(TabFilters, new UILabel(), 10, 160, 400);
            FilterUrls = Add(TabFilters, new UITextBox { Multiline = true, Height = 160, ScrollBars = ScrollBars.Vertical }, 10, 185, 570);

            Load += FrmPrivoVoSetting_Load;
            BtnReset.Click += BtnReset_Click;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            btnOK.Click += btnOK_Click;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            ClientSize = new Size(616, 456);
            Controls.Add(Tab1);
        }

        private static T Add<T>(Control parent, T control, int x, int y, int width) where T : Control
        {
            control.Location = new Point(x, y);
            control.Width = width;
            parent.Controls.Add(control);
            return control;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
