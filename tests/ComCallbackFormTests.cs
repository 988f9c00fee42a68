/*
 * Runs the form against a local fake API served by a Python script on port 8091. Each test writes
 * a zero-delay session.json into the temp folder, opens the form, and checks scraping, stopping,
 * resuming and the options dialog while pumping Windows messages.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin;
using Xunit;

public class ComCallbackFormTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test starts and kills its own server.
    /// </summary>
    private readonly Process server = Process.Start("python3", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/olx.py") + " 8091");

    public ComCallbackFormTests()
    {
        WaitFor(() => new TcpClient().ConnectAsync("127.0.0.1", 8091).ContinueWith(t => !t.IsFaulted).Result);
    }

    public void Dispose()
    {
        server.Kill();
    }

    private static bool WaitFor(Func<bool> done, double seconds = 20)
    {
        for (var end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end; Thread.Sleep(10))
        {
            // Pumping messages lets awaited continuations in the form run on this thread.
            Application.DoEvents();
        }
        return done();
    }

    private static ComCallbackForm Open(Action<AppSession> change, bool run = false)
    {
        var session = new AppSession("olx", "OLX", new AppSettings { BaseUrl = "http://127.0.0.1:8091/", IntervalNextPageMin = 0, IntervalNextPageMax = 0, IntervalDetailMin = 0, IntervalDetailMax = 0 }) { Category = "1453" };
        change(session);
        Environment.CurrentDirectory = Path.GetTempPath();
        File.WriteAllText("session.json", JsonConvert.SerializeObject(session));
        // Without this context, the form's awaits would not resume through the DoEvents pump.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        var form = new ComCallbackForm();
        form.Show();
        if (run)
        {
            form.BtnProses.PerformClick();
            Assert.True(WaitFor(() => form.Session.LastProcess == ""));
        }
        return form;
    }

    [Fact]
    public void RunKeepsLeadsWithPhoneAndCountsTheOthers()
    {
        var form = Open(s => s.Cfg.IsSaveOnlyHasPhone = true, true);
        Assert.Equal(new[] { "Asha Motors", "Meena" }, form.Result.Datas.Select(l => l.Name));
        Assert.Equal(1, form.Session.JmlIgnored);
        Assert.True(form.BtnExportToExcel.Visible);
        Assert.Equal(DateTimeKind.Utc, form.Session.LastUpdate.Kind);
    }

    [Fact]
    public void StopMidRunGoesBackToStart()
    {
        // A one-second detail delay leaves time to click stop between targets.
        var form = Open(s => s.Cfg.IntervalDetailMax = s.Cfg.IntervalDetailMin = 1);
        form.BtnProses.PerformClick();
        Assert.True(WaitFor(() => form.Result.Datas.Count == 1));
        form.BtnProses.PerformClick();
        Assert.Equal("Start", form.BtnProses.Text);
        // WaitFor returning false means no second lead arrived within 1.5 seconds.
        Assert.False(WaitFor(() => form.Result.Datas.Count > 1, 1.5));
    }

    [Fact]
    public void SavedRunResumesWithTheTargetsLeft()
    {
        // Saved mid-run with 1001 already done, so only 1003 should be fetched.
        var form = Open(s =>
        {
            s.LastProcess = "Scraping";
            s.Targets.Add(new LeadTarget { Id = "1001", UserId = "1" });
            s.Targets.Add(new LeadTarget { Id = "1003", UserId = "3" });
            s.ListIds.Add("1001");
        });
        Assert.True(WaitFor(() => form.Session.LastProcess == ""));
        Assert.Equal(new[] { "1003" }, form.Result.Datas.Select(l => l.Id));
    }

    [Fact]
    public void OptionsOkSavesTheEditedCopyAndItsFiltersReachTheBrowserAtTheNextStart()
    {
        var form = Open(s => { });
        var given = form.Session.Cfg;
        // The action is queued because PerformClick blocks inside ShowDialog; it runs once the
        // modal loop pumps messages.
        form.BeginInvoke((Action)(() =>
        {
            var options = Application.OpenForms.OfType<FrmYalwaComCoSetting>().Single();
            options.Settings.FilterUrls = "*.jpg" + Environment.NewLine + "*.png";
            options.AcceptButton.PerformClick();
        }));
        form.BtnOtherOptions.PerformClick();
        // The original settings object is unchanged, so the dialog edited a different object.
        Assert.Equal("", given.FilterUrls);
        form = new ComCallbackForm();
        form.Show();
        Assert.Equal(new[] { "*.jpg", "*.png" }, form.Browser.CoreWebView2.Filters);
    }
}
