namespace Melridex.Main.Desktop.Forms
{
    using Melridex.ClientLib.Services;
    using System.Diagnostics;
    using System.Windows.Forms;
    using log4net;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.ServiceModel;
    using FeedDotNet.Modules;
    using Melridex.Common;
    using Melridex.Common.Feeds;
    using Melridex.Common.Share;
    using Melridex.Main.Desktop.Properties;
    using Melridex.Media;

    /// <summary>
    /// Melridex Main Form.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Logic

        #region Main

        /// <summary>
        /// Refreshes UI method by using delegate.
        /// </summary>
        /// <param name="contolToRefresh">Control to refresh</param>
        private delegate void refreshUIDelegate(Control contolToRefresh);

        /// <summary>
        /// Amount method by using delegate.
        /// </summary>
        /// <param name="amount">Amount</param>
        private delegate void amountDelegate(int amount);

        /// <summary>
        /// Acts on User Feed items method by using delegate.
        /// </summary>
        /// <param name="userFeedItems">User Feed Items</param>
        /// <param name="clearFirst">Flag if Clear First</param>
        private delegate void actionUserFeedItemsDelegate(List<UserFeedItem> userFeedItems, bool clearFirst);

        /// <summary>
        /// Acts on User Feed item method by using delegate.
        /// </summary>
        /// <param name="userFeedItem">User Feed Item</param>
        private delegate void actionFeedItemDelegate(UserFeedItem userFeedItem);

        /// <summary>
        /// Processes Share Items method by using delegate.
        /// </summary>
        /// <param name="sharedItems">Share Items</param>
        private delegate void processSharedItemsDelegate(List<ShareItem> sharedItems);

        /// <summary>
        /// Show Form Method by using delegate
        /// </summary>
        /// <param name="tabName">Tab Name</param>
        public delegate void ShowFormDelegate(string tabName);

        /// <summary>
        /// Shows Control Simple method by using delegate.
        /// </summary>
        public delegate void ShowControlSimpleDelegate();

        #endregion Main

        #region Feed

        /// <summary>
        /// Executes Filter method by using delegate.
        /// </summary>
        private delegate void executeFilterDelegate();

        #endregion Feed
        #endregion
    }
}
