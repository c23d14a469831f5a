/*
 * Declares the callback signatures used to report finished operations and service responses back
 * to callers.
 */
using Melridex.Main.Desktop.Common;
using FeedDotNet.Feed;
using Melridex.Common.Document;
using Melridex.ClientLib;
using Melridex.Common;
using Melridex.Controls;
using System.Windows.Forms;
using Melridex.Main.Desktop.Controls.Tabs;

namespace Melridex.Main.Desktop.Common {
    internal delegate void OperationCompletedDelegate(OperationEventArgs eventArgs);

    /// <summary>
    /// StatisticsTabPage uses this to move a service Response onto the UI thread through
    /// BeginInvoke.
    /// </summary>
    internal delegate void ServiceExecutionCompletedDelegate(Melridex.Common.Response response);
}
