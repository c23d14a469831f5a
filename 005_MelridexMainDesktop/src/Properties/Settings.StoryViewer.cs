using System;
using System.Windows.Controls;

namespace Melridex.Main.Desktop.Properties
{
    internal sealed partial class Settings
    {
        // Kept as a name: a setting typed from PresentationFramework makes Mono fail on the whole Settings class.
        internal FlowDocumentReaderViewingMode StoryViewerViewingMode
        {
            get { return (FlowDocumentReaderViewingMode)Enum.Parse(typeof(FlowDocumentReaderViewingMode), this.StoryViewerViewingModeName); }
            set { this.StoryViewerViewingModeName = value.ToString(); }
        }
    }
}
