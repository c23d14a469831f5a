/*
 * Shows popup notification forms stacked upward from the bottom of the primary screen's working
 * area, with an optional sound or spoken message. offsetFreeDic maps each slot's Y coordinate to
 * whether the slot is free and is shared across threads under a lock. initDic fills it lazily from
 * the NotifyForm height. showNotifyForm claims the lowest free slot on a thread of its own, and
 * the form's FormClosed handler frees it again. The feed-item Notify also updates the tray
 * notification and collapses to one summary popup when there are more items than slots fit on
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FeedDotNet.Common;
using System.Media;
using System.Threading;
using Melridex.Common.Feeds;
using Melridex.ClientLib;
using Melridex.Common;
using Melridex.Common.User;
using Melridex.ClientLib.Common;
using Melridex.Main.Desktop.Forms;
using Melridex.Main.Desktop.Controls;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Properties;

namespace Melridex.Main.Desktop.Notify
{
  /// <summary>
  /// Popup notifications for incoming messages
  /// </summary>
  internal static class Notifier
  {
    /// <summary>
    /// dictionary for free/occupied notification offsets
    /// </summary>
    static Dictionary<int, bool> offsetFreeDic = new Dictionary<int, bool>();

    public delegate void NotifyDelegate(TrayNotificationType trayNotificationType, int items);

    #region initDic

    /// <summary>
    /// Slots are built once, from the bottom up, 1 pixel apart. For example, a 1000-pixel working
    /// area with 100-pixel forms gives 10 slots at Y = 900, 799, 698 and so on.
    /// </summary>
    static void initDic()
    {
      if (offsetFreeDic.Count == 0)
      {
        NotifyForm nyf = new NotifyForm();
        int itemHeight = nyf.Height;                              
        int maxPossibleNotifications = Screen.PrimaryScreen.WorkingArea.Height / itemHeight;
        int offset = Screen.PrimaryScreen.WorkingArea.Height - itemHeight;
        for (int i = 0; i < maxPossibleNotifications; i++)
        {
          offsetFreeDic.Add(offset, true);
          offset -= (itemHeight + 1);
        }
      }
    }

    #endregion

    #region playSound

    /// <summary>
    /// play ding dong sound
    /// </summary>
    static void playSound(List<UserFeedItem> userFeedItems)
    {
      // The sound setting wins over voice, and with both off nothing plays. One item speaks its
      // title, more than one speaks the count, and none returns without speaking.
      if (Settings.Default.PlaySoundNotification)
      {
        SoundPlayer player = new SoundPlayer();
        player.Stream = Resources.dingdong;
        player.Play();
      }
      else if (Settings.Default.VoiceNotification)
      {
        try
        {
          string textToSpeak = string.Empty;
          if (userFeedItems.Count == 1)
          {
            textToSpeak = userFeedItems[0].Title;
          }
          else if (userFeedItems.Count > 1)
          {
            textToSpeak = String.Format("You have {0} new stories.", userFeedItems.Count);
          }
          if (String.IsNullOrEmpty(textToSpeak))
          {
            return;
          }
          System.Speech.Synthesis.SpeechSynthesizer synth = new System.Speech.Synthesis.SpeechSynthesizer();
          System.Speech.Synthesis.PromptBuilder builder = new System.Speech.Synthesis.PromptBuilder();
          System.Speech.Synthesis.PromptStyle promptStyle = new System.Speech.Synthesis.PromptStyle();
          promptStyle.Emphasis = System.Speech.Synthesis.PromptEmphasis.Moderate;
          promptStyle.Rate = System.Speech.Synthesis.PromptRate.Slow;
          builder.StartStyle(promptStyle);
          builder.StartSentence();
          builder.AppendText(textToSpeak + ".");
          builder.EndSentence();
          builder.EndStyle();
          // Speech starts only when the synthesizer is Ready; any exception is swallowed, so the
          // popups still appear.
          if (synth.State == System.Speech.Synthesis.SynthesizerState.Ready)
          {
            synth.SpeakAsync(builder);
          }
        }
        catch (Exception)
        {
        }
      }
    }

    #endregion

    #region getNextFreeOffset

    /// <summary>
    /// Picks the largest free Y, which is the slot nearest the bottom of the screen. It returns -1
    /// when no slot is free or the dictionary is empty.
    /// </summary>
    static int getNextFreeOffset()
    {
      int retval = -1;
      foreach (KeyValuePair<int, bool> kvp in offsetFreeDic)
      {
        if (kvp.Value)
        {
          retval = Math.Max(retval, kvp.Key);
        }
      }
      return retval;
    }

    #endregion

    #region Notify

    public static void Notify(List<UserFeedItem> userFeedItems, MainForm mainForm)
    {
      // Invoke runs ShowTrayNotification synchronously on the main form's thread when called from
      // elsewhere.
      if (mainForm.InvokeRequired)
      {
        mainForm.Invoke(new NotifyDelegate(mainForm.ShowTrayNotification), 
          TrayNotificationType.UnreadFeedItems, userFeedItems.Count);
      }
      else
      {
        mainForm.ShowTrayNotification(TrayNotificationType.UnreadFeedItems, userFeedItems.Count);
      }
      
      playSound(userFeedItems);

      //do not notify if user has selected user to be less interrupted
      if (!Settings.Default.ShowPopUpNotifications)
      {
        return;
      }

      // Slots are only built once popups are enabled, so sound-only use never creates a
      // NotifyForm.
      initDic();

      //notify form
      NotifyForm nyf = new NotifyForm();
      
      //max number of notifications
      int itemHeight = nyf.Height;
      // Uses the same formula as initDic, so this is the total slot count, not the number
      // currently free.
      int maxNotifications = Screen.PrimaryScreen.WorkingArea.Height / itemHeight;

      // For example, 12 items with room for 10 slots produce one summary popup instead of twelve.
      if (userFeedItems.Count > maxNotifications)
      {
        Thread newWindowThread = null;
        ParameterizedThreadStart notifierTs = null;

        string title = Client.Instance.Translate("NOTIFY_READ_NEW_ITEMS");

        //try to retrieve the feed name
        if (userFeedItems.Count > 0 && hasSameParentFeed(userFeedItems))
        {
          //we have the same parent feed
          UserFeed uf = Client.Instance.FindUserFeed(userFeedItems[0].FeedId);
          if (uf != null)
          {
            title = (uf.UserTitle.Length > 0) ? uf.UserTitle : uf.Title;
          }
          else
          {
            if (userFeedItems[0].ParentMelridexFeed != null)
            {
              title = userFeedItems[0].ParentMelridexFeed.Title;
            }
          }
        }

        //make the pseudo notification
        INotifierSingleAction sna = new TooManyFeedsNotifierAction();
        // The translated format receives the item count as its {0} argument.
        sna.Title = String.Format(Client.Instance.Translate("NOTIFY_GOT_NEW_ITEMS"), 
          userFeedItems.Count);
        sna.Text = title;
        sna.ShowNotifications = true;
        sna.AddParameters("MainForm", mainForm);

        notifierTs = new ParameterizedThreadStart(showNotifyForm);
        newWindowThread = new Thread(notifierTs);
        newWindowThread.Start(sna);
        return;
      }

      //show individual notification
      int y = getNextFreeOffset();
      if (y >= 0)
      {
        foreach (UserFeedItem feedItem in userFeedItems)
        {
          INotifierSingleAction sna = new IncomingFeedNotifierAction();      
          string feedName = string.Empty;
          UserFeed uf = Client.Instance.FindUserFeed(feedItem.FeedId);
          // The popup title stays empty when the feed is not found in the client's user feeds.
          if (uf != null)
          {
            if (uf.UserTitle.Length > 0)
            {
              feedName = uf.UserTitle;
            }
            else
            {
              feedName = uf.Title;
            }
          }
          sna.Title = feedName;
          sna.Text = feedItem.Title;
          sna.ShowNotifications = true;

          //set the uri of the feed item - just in case we need to display it in the browser
          if (feedItem.WebUris.Count > 0)
          {
            // Only the first web URI is kept; an empty string is stored when the item has none.
            sna.AddParameters("FeedItemUri", feedItem.WebUris[0].Uri);
          }
          else
          {
            //just set empty value
            sna.AddParameters("FeedItemUri", string.Empty);
          }

          ParameterizedThreadStart notifierTs = new ParameterizedThreadStart(showNotifyForm);
          Thread newWindowThread = new Thread(notifierTs);
          newWindowThread.Start(sna);
        }
      }
    }

    #endregion

    #region hasSameParentFeed

    /// <summary>
    /// An empty list returns true because the loop never runs; the caller guards against that with
    /// its own count check.
    /// </summary>
    static bool hasSameParentFeed(List<UserFeedItem> userFeedItems)
    {
      int feedId = -1;
      if (userFeedItems.Count > 0)
      {
        feedId = userFeedItems[0].FeedId;
      }
      foreach (UserFeedItem ufi in userFeedItems)
      {
        if (feedId != ufi.FeedId)
        {
          return false;
        }
      }
      return true;
    }

    #endregion

    /// <summary>
    /// show one single notification
    /// </summary>
    /// <param name="action"></param>
    public static void Notify(INotifierSingleAction action)
    {
      // When ShowNotifications is false the action is ignored entirely, with no sound and no
      // popup.
      if (action.ShowNotifications)
      {
        initDic();

        if (Settings.Default.PlaySoundNotification)
        {
          SoundPlayer player = new SoundPlayer();
          player.Stream = Resources.dingdong;
          player.Play();
        }
        else if (Settings.Default.VoiceNotification)
        {
          try
          {
            string textToSpeak = String.Empty;
            // The User parameter is cast before the action type is checked. A failing cast or
            // lookup lands in the empty catch, so nothing is spoken, but the popup is still shown.
            Friend friendToSpeak = (Friend) action.Parameters["User"];
            if (action is AuthRequestAction)
            {
              textToSpeak = String.Format("You have a friend request from {0}", friendToSpeak.FriendlyName);
            }
            else if (action is AuthGrantDenyAction)
            {
              // Chooses between the accepted and denied wording.
              bool granted = (bool) action.Parameters["Granted"];
              if (granted)
              {
                textToSpeak = String.Format("{0} has accepted your friend request", friendToSpeak.FriendlyName);
              }
              else
              {
                textToSpeak = String.Format("{0} has denied your friend request", friendToSpeak.FriendlyName);
              }
            }
            else if (action is IncomingShareItemAction)
            {
              textToSpeak = String.Format("You have a share item from {0}", friendToSpeak.FriendlyName);
            }

            if (!String.IsNullOrEmpty(textToSpeak))
            {
              System.Speech.Synthesis.SpeechSynthesizer synth = new System.Speech.Synthesis.SpeechSynthesizer();
              System.Speech.Synthesis.PromptBuilder builder = new System.Speech.Synthesis.PromptBuilder();
              System.Speech.Synthesis.PromptStyle promptStyle = new System.Speech.Synthesis.PromptStyle();
              promptStyle.Emphasis = System.Speech.Synthesis.PromptEmphasis.Moderate;
              promptStyle.Rate = System.Speech.Synthesis.PromptRate.Slow;
              builder.StartStyle(promptStyle);
              builder.StartSentence();
              builder.AppendText(textToSpeak + ".");
              builder.EndSentence();
              builder.EndStyle();
              if (synth.State == System.Speech.Synthesis.SynthesizerState.Ready)
              {
                synth.SpeakAsync(builder);
              }
            }
          }
          catch (Exception)
          {
          }
        }

        ParameterizedThreadStart notifierTs = new ParameterizedThreadStart(showNotifyForm);
        Thread newWindowThread = new Thread(notifierTs);
        // Each popup runs on its own thread, so this call returns without waiting for the form.
        newWindowThread.Start(action);
      }
    }

    #region notifyForm_FormClosed

    //frees the occupied position
    static void notifyForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Runs on the popup's own thread, which is why the shared dictionary is locked.
      int top;
      // Frees the slot whose key equals the form's desktop Y, so a popup must stay at the
      // position it was placed at.
      lock (offsetFreeDic)
      {
        top = ((Form)sender).DesktopLocation.Y;
        offsetFreeDic[top] = true;
      }
    }

    #endregion

    #region showNotifyForm

    /// <summary>
    /// Runs on its own thread. Looking up the offset and marking it occupied happen under one
    /// lock, so two threads cannot pick the same slot.
    /// </summary>
    static void showNotifyForm(object args)
    {
      INotifierSingleAction sna = (INotifierSingleAction) args;
      int freeOffset;
      lock (offsetFreeDic)
      {
        // Lookup and claim share one lock, so two popup threads cannot take the same slot.
        freeOffset = getNextFreeOffset();
        offsetFreeDic[freeOffset] = false;
      }
      NotifyForm nyf = new NotifyForm(sna);    
      nyf.FormClosed += notifyForm_FormClosed;      
      // Places the form 10 pixels from the right edge of the working area, at the claimed slot's
      // Y.
      nyf.SetDesktopLocation(Screen.PrimaryScreen.WorkingArea.Width - nyf.Width - 10, freeOffset);
      nyf.Load += notifyForm_Load;
      lock (offsetFreeDic)
      {
        if (!offsetFreeDic.ContainsKey(freeOffset))
        {
          offsetFreeDic.Add(freeOffset, false);
        }
        else
        {
          offsetFreeDic[freeOffset] = false;
        }
      }
      // Application.Run gives this thread its own message loop; it returns when the form closes,
      // and the thread then ends.
      Application.Run(nyf);
    }

    #endregion

    #region notifyForm_Load

    static void notifyForm_Load(object sender, EventArgs e)
    {
      //let other forms known that we should be on top
      Form f = (Form)sender;
      // Switching TopMost off and back on puts the popup above windows that became topmost after
      // it was created.
      f.TopMost = false;
      f.TopMost = true;
    }

    #endregion

  }
}
