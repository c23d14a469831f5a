/*
 * Shows server-side usage statistics in a property grid inside a tab page. Execute shows the
 * progress indicator and starts an asynchronous service call. The callback runs off the UI thread,
 * ends the call and hands the Response to the UI-thread overload through BeginInvoke. That
 * overload stores the statistics, recounts the user's subscribed feeds from the local category
 * tree, fills the grid and hides the progress indicator. While the application is initializing,
 * the outcome is also reported as the Statistics startup module through TabOperationCompleted.
 */
using System;
using System.Windows.Forms;
using Melridex.Main.Desktop.Common;
using Melridex.Main.Desktop.Forms;
using Melridex.ClientLib;
using Melridex.ClientLib.Common;
using System.ServiceModel;
using Melridex.Main.Desktop.Utility;
using Melridex.Common;
using Melridex.Common.Document;

namespace Melridex.Main.Desktop.Controls.Tabs {
    internal class StatisticsTabPage : TabBase {

        /// <summary>
        /// Running total filled by countAllMyFeeds; it must be reset to zero before each count.
        /// </summary>
        private int feedsSubscribed = 0;
        private PropertyGrid grid;
        public event OperationCompletedDelegate TabOperationCompleted;
        /// <summary>
        /// Starts as an empty instance so the grid still has an object to show when the service
        /// returns errors.
        /// </summary>
        private Melridex.Common.Statistics statistics = new Melridex.Common.Statistics();

        public StatisticsTabPage(MainForm handler) : base(handler) {
            setText();
            this.Name = "tpStatistics";
            this.ImageIndex = 6;
            grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            ContentPanel.Controls.Add(grid);
        }

        private void setText() {
            this.Text = Client.Instance.Translate("tpStatistics", ResourceTextType.Text);
            ToolTipText = Client.Instance.Translate("tpStatisticsTooltip", ResourceTextType.Text);
            Header = Client.Instance.Translate("tpStatisticsHeader", ResourceTextType.Text);
        }

        /// <summary>
        /// The response arrives in executeCompleted(IAsyncResult), and the progress indicator is
        /// hidden again on both the success and the failure path.
        /// </summary>
        public void Execute() {
            Handler.tsProgress.Visible = true;
            MainService.Execute(MethodNames.SYSTEM_GetStatistics, new AsyncCallback(executeCompleted));
        }

        /// <summary>
        /// Runs off the UI thread; failures here are logged, then the progress indicator is hidden
        /// and a failed startup result is raised on the UI thread.
        /// </summary>
        void executeCompleted(IAsyncResult ar) {
            try {
                // The async state is expected to be the service client, whose communication state
                // is checked before EndExecute.
                MainServiceClient client = (MainServiceClient)ar.AsyncState;
                ErrorHandling.CheckServiceCommunicationState(client.State);

                Melridex.Common.Response resp = client.EndExecute(ar);
                // The delegate type selects the Response overload of executeCompleted, so the rest
                // of the handling runs on the UI thread.
                this.BeginInvoke(new ServiceExecutionCompletedDelegate(executeCompleted), new object[] { resp });
            }
            catch (Exception ex) {
                Log4.Error("Get Statistics failed.", ex);
                this.BeginInvoke(new MethodInvoker(delegate {
                    Handler.tsProgress.Visible = false;
                    if (Handler.CurrentApplicationState == ApplicationState.Initializing) {
                        this.TabOperationCompleted(new OperationEventArgs(InternalOperation.StartUpModule, StartUpModule.Statistics, false));
                    }
                }));
            }
        }

        private void executeCompleted(Melridex.Common.Response resp) {
            if (!resp.ContainsError) {
                StatisticsDocument d = (StatisticsDocument)resp.Document;
                statistics = d.Statistics;
                if (Handler.CurrentApplicationState == ApplicationState.Initializing) {
                    this.TabOperationCompleted(new OperationEventArgs(InternalOperation.StartUpModule, StartUpModule.Statistics, true));
                }
            }
            else {
                Melridex.Main.Desktop.Dialogs.MelridexMessageBox.ShowErrors(resp.Errors);
                if (Handler.CurrentApplicationState == ApplicationState.Initializing) {
                    this.TabOperationCompleted(new OperationEventArgs(InternalOperation.StartUpModule, StartUpModule.Statistics, false));
                }
            }
            // Runs whether or not the response had errors; the subscribed-feed count here comes
            // from the local category tree, not from the server.
            feedsSubscribed = 0;
            countAllMyFeeds(Client.Instance.MainUserCategory);
            statistics.SubscribedFeeds = feedsSubscribed;
            grid.SelectedObject = statistics;
            Handler.tsProgress.Visible = false;
        }

        public override void Translate() {
            base.Translate();
            setText();
        }

        /// <summary>
        /// Depth-first recursion over child categories: a root holding 2 feeds with one child
        /// holding 3 gives a total of 5.
        /// </summary>
        private void countAllMyFeeds(MelridexCategory category) {
            foreach (MelridexCategory child in category.Categories) {
                countAllMyFeeds(child);
            }
            feedsSubscribed += category.UserFeeds.Count;
        }
    }
}
