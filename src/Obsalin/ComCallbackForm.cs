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
        private const string SessionFile = "session.json";
        private static readonly HttpClient Http = new HttpClient();
        private readonly Random random = new Random();

        internal AppSession Session;
        internal ResultData Result;

        public ComCallbackForm()
        {
            InitializeComponent();
            Session = File.Exists(SessionFile)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
                : new AppSession("olx", "OLX", new AppSettings());
            Result = new ResultData { Datas = Session.Results, Logs = Session.Logs };
            Category.Text = Session.Category;
            LimitResults.Value = Session.TargetLimit;
        }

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
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session));
        }

        private async void BtnProses_Click(object sender, EventArgs e)
        {
            if (Session.IsProcessing)
            {
                Session.LastProcess = "";
                SetIdleControlStates();
                return;
            }
            BtnProses.Enabled = false;
            Session = new AppSession(Session.Code, Session.Name, Session.Cfg) { Category = Category.Text, TargetLimit = (int)LimitResults.Value, LastProcess = "Scraping" };
            Result = new ResultData();
            SaveSession(true);
            while (Session.Targets.Count < Session.TargetLimit)
            {
                var page = JObject.Parse(await Http.GetStringAsync($"{Session.Cfg.BaseUrl}api/relevance/v4/search?category={Session.Category}&page={Session.Page}"));
                var items = page["data"].Take(Session.TargetLimit - Session.Targets.Count).ToList();
                if (items.Count == 0)
                {
                    break;
                }
                Session.Targets.AddRange(items.Select(i => new LeadTarget { Id = (string)i["id"], UserId = (string)i["user_id"] }));
                Session.Page++;
                await Wait(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
            }
            UpdateControlStates();
        }

        private async void GetDetail()
        {
            Progres.Maximum = Session.Targets.Count;
            Progres.Value = Session.ListIds.Count;
            foreach (var target in Session.Targets.Where(t => !Session.ListIds.Contains(t.Id)).ToList())
            {
                if (!Session.IsProcessing)
                {
                    return;
                }
                var user = JsonConvert.DeserializeObject<OlxUser>(await Http.GetStringAsync($"{Session.Cfg.BaseUrl}api/users/{target.UserId}")).data;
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
                await Wait(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
            }
            Session.LastProcess = "";
            SetIdleControlStates();
        }

        private Task Wait(int minSeconds, int maxSeconds)
        {
            return Task.Delay(random.Next(minSeconds, maxSeconds + 1) * 1000);
        }

        private void BtnExportToExcel_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "CSV|*.csv" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    File.WriteAllLines(dialog.FileName, Result.Datas.Select(l => $"{l.Id},{l.Name},{l.Phone}"));
                }
            }
        }
    }
}
