/*
 * Switches the form's controls between a busy scraping state and an idle state, driven by shared
 * Session flags. UpdateControlStates locks the options, shows the progress bar and starts both
 * save timers when the last process was scraping, then calls GetDetail. SetIdleControlStates
 * reverses these changes, records the update time and saves the session.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Obsalin.Shared;
using Obsalin.Shared.Helpers;
using Obsalin.Shared.Senders;
using Newtonsoft.Json.Serialization;
using Obsalin.Shared.Senders.InternalBrowser;
using Sunny.UI;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Timers;
using Z.ExtensionMethods;
using Timer = System.Windows.Forms.Timer;

namespace Obsalin;

public partial class ComCallbackForm
{
    void UpdateControlStates()
    {
        BtnContinue.Visible = false;
        
        // Only the "Scraping" value changes anything; for any other value the method just hides
        // the continue button.
        if(Session.LastProcess == "Scraping")
        {
            Category.Enabled = false;
            LimitResults.Enabled = false;
            SaveToList.Enabled = false;
            BtnOtherOptions.Enabled = false;
            BtnActions.Enabled = false;
            Progres.Visible = true;
            BtnExportToExcel.Visible = false;
            Session.IsProcessing = true;
            Session.IsStopScroll = true;
            BtnProses.Text = BaseConfig<TranslationTexts>.Current.Stop;
            BtnProses.Enabled = true;

            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;

            GetDetail();
        } 
    }
    
    void HideWaitingIndicator()
    {
        TimerWaiting.Stop();
        Waiting.Visible = false;
    }
    
    void ApplyFilterUrls()
    {
        if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
        {
            // Splits on Environment.NewLine only, so lines separated by a different line ending
            // stay joined, and empty entries are kept.
            var filterUrls = Session.Cfg.FilterUrls.Split(new string[] { Environment.NewLine },StringSplitOptions.None);
            Browser.InitFilterUrl(filterUrls, CoreWebView2WebResourceContext.All);
        }
    }

    private void SetIdleControlStates()
    {
        Session.IsStopScroll = true;
        Session.IsProcessing = false;

        Category.Enabled = true;
        LimitResults.Enabled = true;
        SaveToList.Enabled = true;
        BtnOtherOptions.Enabled = true;
        BtnActions.Enabled = true;
        BtnAddList.Enabled = true;
        BtnRefreshList.Enabled = true;

        BtnProses.Text = BaseConfig<TranslationTexts>.Current.Start;
        BtnProses.Enabled = true;

        Progres.Visible = false;
        // Export is offered only when at least one result has been collected.
        BtnExportToExcel.Visible = Result.Datas.Count > 0;
        

        timerSaveSetting.Enabled = false;
        timerSaveToDb.Enabled = false;

        Session.LastUpdate = DateTime.UtcNow;
        SaveSession(false);
    }

    void IncrementProgress()
    {
        // Nothing here bounds the value, so callers must keep it within the progress bar's range.
        Progres.Value += 1;
    }
}
