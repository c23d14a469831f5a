/*
 * Shows the feeds a given user subscribes to as a stack of feed controls inside the tab's content
 * panel. Execute starts an asynchronous service call. The IAsyncResult callback ends that call on
 * the service thread and hands the Response to the UI thread, where the other overload rebuilds
 * the panel. Each feed control's events are routed to the main form, which adds the feed or lists
 * its readers. Setting UserName or calling Translate re-runs setText, so the header follows both
 * the current language and the user name.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using Melridex.Common;
using Melridex.Common.Document;
using Melridex.Common.Form;
using Melridex.Common.Errors;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Utility;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Dialogs;
using Melridex.Main.Desktop.Forms;

namespace Melridex.Main.Desktop.Controls.Tabs
{
  /// <summary>
  /// TabPage for subscriptions
  /// </summary>
  class UserSubscriptionsTabPage : TabBase
  {
    #region UserName

    /// <summary>
    /// Formatted into the header by setText; the setter refreshes all texts at once.
    /// </summary>
    string userName = String.Empty;
    public string UserName
    {
      get { return userName; }
      set { userName = value; setText(); }
    }

    #endregion

    #region Constructor

    public UserSubscriptionsTabPage(MainForm handler)
      : base(handler)
    {
      setText();
      Name = "tpUserSubscriptions";
      ImageIndex = 8;
    }

    #endregion

    #region setText

    void setText()
    {
      Text = Client.Instance.Translate("tpUserSubscriptions", ResourceTextType.TabPage);
      ToolTipText = Client.Instance.Translate("tpUserSubscriptionsTooltip", ResourceTextType.TabPage);
      Header = String.Format(Client.Instance.Translate("pnlTopUserSubscriptions", ResourceTextType.TabPage), userName);
    }

    #endregion

    #region Execute

    public void Execute(int userId)
    {
      // The indicator is hidden again by whichever completion path runs, on success or failure.
      Handler.tsProgress.Visible = true;
      ObjectForm form = new ObjectForm(userId);      
      MainService.Execute(MethodNames.FEED_GetUserSubscriptions, form, executeCompleted);
    }

    /// <summary>
    /// Runs on the service callback thread. The response is handed to the UI thread through
    /// BeginInvoke. Failures are logged, and the progress indicator is hidden on the UI thread.
    /// </summary>
    void executeCompleted(IAsyncResult ar)
    {
      try
      {
        MainServiceClient mc = (MainServiceClient)ar.AsyncState;
        ErrorHandling.CheckServiceCommunicationState(mc.State);
        Response response = mc.EndExecute(ar);
        // The delegate type selects the Response overload, so the panel is rebuilt on the UI
        // thread.
        this.BeginInvoke(new ServiceExecutionCompletedDelegate(executeCompleted), response);
      }
      catch (Exception e)
      {
        Log4.Error("Get User Subscriptions failed.", e);
        this.BeginInvoke(new MethodInvoker(() => Handler.tsProgress.Visible = false));
      }
    }

    void executeCompleted(Response resp)
    {
      bool closeTab = false;

      ContentPanel.SuspendLayout();
      // Removing the previous controls keeps a repeated Execute from stacking old and new results.
      ContentPanel.Controls.Clear();

      // Called on UI thread!!!      
      if (!resp.ContainsError)
      {
        FeedListDocument doc = (FeedListDocument)resp.Document;

        // Walks the list backwards because a Top-docked control added later sits above those added
        // earlier, so FeedList[0] ends up topmost.
        for (int i = doc.FeedList.Count - 1; i >= 0; i--)
        {
          Melridex.Common.Feeds.MelridexFeed mf = doc.FeedList[i];

          UIFeed uiFeed = new UIFeed(mf);          
          uiFeed.AddedToMyFeeds += uiFeed_AddedToMyFeeds;
          uiFeed.WhoReadsThisFeed += uiFeed_WhoReadsThisFeed;          
          uiFeed.TabIndex = GetNextFreeTabIndex();
          uiFeed.Dock = DockStyle.Top;
          ContentPanel.Controls.Add(uiFeed);
        }
      }
      else
      {
        foreach (Error err in resp.Errors)
        {
          // Only this error code closes the tab; every other error is just shown to the user.
          if (err.Code == ErrorString.USER_FEED_LIST_NOT_PUBLIC)
          {
            closeTab = true;
          }
        }
        MelridexMessageBox.ShowErrors(resp.Errors);        
      }

      ContentPanel.ResumeLayout(true);
      Handler.tsProgress.Visible = false;

      // Closing happens last, after the messages are shown and the progress indicator is hidden.
      if (closeTab)
      {
        Handler.CloseTabPage(this);
      }
    }

    #endregion
    
    void uiFeed_WhoReadsThisFeed(object sender, EventArgs e)
    {
      string feedUri = ((UIFeed)(sender)).Feed.XmlUri.Uri;
      string feedTitle = ((UIFeed)(sender)).Feed.Title;
      Handler.WhoReadsThisFeed(feedUri, feedTitle);
    }

    #region uiFeed_AddedToMyFeeds

    void uiFeed_AddedToMyFeeds(object sender, EventArgs e)
    {
      string feedUri = ((UIFeed)sender).Feed.XmlUri.Uri;
      Handler.ShowAddFeedForm(feedUri);
    }

    #endregion

    #region Translate

    public override void Translate()
    {
      //translate texts
      base.Translate();
      setText();

      //translate user controls
      foreach (UIFeed f in ContentPanel.Controls)
      {
        f.SetText();
      }
    }

    #endregion

  }
}
