/*
 * Runs a two-stage lead scrape: the Process button pages through a search API and collects listing
 * and user ids into the session, then GetDetail fetches each target's user record and keeps it as
 * a lead. Session holds the persisted state and settings, and Result holds the run's leads.
 * SaveSession(true) copies Result into Session before writing session.json.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obsalin.Shared;

namespace Obsalin
{
    public partial class ComCallbackForm : Form
    {
        private static readonly HttpClient Http = new HttpClient();
        private static readonly Random Random = new Random();

        internal AppSession Session;
        internal ResultData Result;

        public ComCallbackForm()
        {
            InitializeComponent();
            // The path is relative, so the file is read from the current directory. Without that
            // file, a default OLX session with default settings is used.
            Session = File.Exists("session.json")
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText("session.json"))
                : new AppSession("olx", "OLX", new AppSettings());
            Result = new ResultData { Datas = Session.Results, Logs = Session.Logs };
            Category.Text = Session.Category;
            LimitResults.Value = Session.TargetLimit;
        }

        /// <summary>
        /// Filters are applied only after the await, because the browser's core object exists only
        /// once initialization completes.
        /// </summary>
        private async void ComCallbackForm_Load(object sender, EventArgs e)
        {
            Waiting.Visible = true;
            TimerWaiting.Start();
            await Browser.EnsureCoreWebView2Async();
            ApplyFilterUrls();
            HideWaitingIndicator();
            SetIdleControlStates();
            UpdateControlStates();
        }

        private void SaveSession(bool saveData)
        {
            if (saveData)
            {
                Session.SetData(Result.Datas, Result.Logs);
            }
            File.WriteAllText("session.json", JsonConvert.SerializeObject(Session));
        }

        private async void BtnProses_Click(object sender, EventArgs e)
        {
            // A click during a run acts as stop: it clears LastProcess, and GetDetail checks
            // IsProcessing before each target.
            if (Session.IsProcessing)
            {
                Session.LastProcess = "";
                SetIdleControlStates();
                return;
            }
            BtnProses.Enabled = false;
            // The new session keeps only code, name and settings from the old one, and takes
            // category and limit from the toolbar.
            Session = new AppSession(Session.Code, Session.Name, Session.Cfg) { Category = Category.Text, TargetLimit = (int)LimitResults.Value, LastProcess = "Scraping" };
            Result = new ResultData();
            SaveSession(true);
            // Take caps each page at the remaining quota: with a limit of 50 and 30 ids per page,
            // page one adds 30, page two adds 20, and the loop ends.
            while (Session.Targets.Count < Session.TargetLimit)
            {
                var items = JObject.Parse(await Http.GetStringAsync($"{Session.Cfg.BaseUrl}api/relevance/v4/search?category={Session.Category}&page={Session.Page}"))["data"]
                    .Take(Session.TargetLimit - Session.Targets.Count).Select(i => new LeadTarget { Id = (string)i["id"], UserId = (string)i["user_id"] }).ToList();
                if (items.Count == 0)
                {
                    break;
                }
                Session.Targets.AddRange(items);
                Session.Page++;
                // Next's upper bound is exclusive, so the +1 makes the wait range inclusive: Min 2
                // and Max 5 give 2 to 5 seconds.
                await Task.Delay(Random.Next(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax + 1) * 1000);
            }
            UpdateControlStates();
        }

        private async void GetDetail()
        {
            Progres.Maximum = Session.Targets.Count;
            Progres.Value = Session.ListIds.Count;
            // ToList fixes the pending targets first, so adding to ListIds inside the loop does
            // not alter the enumeration; ids already listed, as in a resumed run, are skipped.
            foreach (var target in Session.Targets.Where(t => !Session.ListIds.Contains(t.Id)).ToList())
            {
                if (!Session.IsProcessing)
                {
                    return;
                }
                var user = JsonConvert.DeserializeObject<OlxUser>(await Http.GetStringAsync($"{Session.Cfg.BaseUrl}api/users/{target.UserId}")).data;
                // The id is recorded before the phone check, so ignored targets also count as
                // done.
                Session.ListIds.Add(target.Id);
                if (string.IsNullOrEmpty(user.phone) && Session.Cfg.IsSaveOnlyHasPhone)
                {
                    Session.JmlIgnored++;
                }
                else
                {
                    Result.Datas.Add(new Lead { Id = target.Id, Name = user.name, Phone = user.phone });
                    Session.JmlInsert++;
                }
                IncrementProgress();
                await Task.Delay(Random.Next(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax + 1) * 1000);
            }
            // This is reached only when every pending target was handled, not after a stop.
            Session.LastProcess = "";
            SetIdleControlStates();
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            var form = new FrmYalwaComCoSetting(Session.Cfg);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                Session.Cfg = form.Settings;
                SaveSession(false);
            }
        }

        private void BtnExportToExcel_Click(object sender, EventArgs e)
        {
            var dialog = new SaveFileDialog { Filter = "CSV|*.csv" };
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Writes one line per lead, with fields joined by commas and no header row.
                File.WriteAllLines(dialog.FileName, Result.Datas.Select(l => $"{l.Id},{l.Name},{l.Phone}"));
            }
        }
    }
}
