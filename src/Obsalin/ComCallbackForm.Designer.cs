using System.Drawing;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;

namespace Obsalin
{
    partial class ComCallbackForm
    {
        internal ComboBox Category = new ComboBox();
        internal NumericUpDown LimitResults = new NumericUpDown();
        internal ComboBox SaveToList = new ComboBox();
        internal Button BtnAddList = new Button { Text = "Add list" };
        internal Button BtnRefreshList = new Button { Text = "Refresh" };
        internal Button BtnOtherOptions = new Button { Text = "Options" };
        internal Button BtnActions = new Button { Text = "Actions" };
        internal Button BtnProses = new Button();
        internal Button BtnContinue = new Button();
        internal Button BtnExportToExcel = new Button { Text = "Export" };
        internal ProgressBar Progres = new ProgressBar();
        internal Label Waiting = new Label { Text = "Loading" };
        internal WebView2 Browser = new WebView2 { Dock = DockStyle.Fill };
        internal Timer TimerWaiting = new Timer { Interval = 500 };
        internal Timer timerSaveSetting = new Timer { Interval = 5000 };
        internal Timer timerSaveToDb = new Timer { Interval = 10000 };

        private void InitializeComponent()
        {
            var toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            toolbar.Controls.AddRange(new Control[] { Category, LimitResults, SaveToList, BtnAddList, BtnRefreshList, BtnOtherOptions, BtnActions, BtnProses, BtnContinue, BtnExportToExcel, Progres, Waiting });
            BtnProses.Click += BtnProses_Click;
            BtnExportToExcel.Click += BtnExportToExcel_Click;
            BtnOtherOptions.Click += BtnOtherOptions_Click;
            TimerWaiting.Tick += (sender, e) => Waiting.Text += ".";
            timerSaveSetting.Tick += (sender, e) => SaveSession(false);
            timerSaveToDb.Tick += (sender, e) => SaveSession(true);
            Load += ComCallbackForm_Load;
            Controls.Add(Browser);
            Controls.Add(toolbar);
            ClientSize = new Size(1000, 650);
            Text = "Obsalin";
        }
    }
}
