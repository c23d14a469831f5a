// Stand-in for the Windows Media Player COM control (WMPLib, AxWMPLib), which does not exist here.
// A plain Control with the members Melridex.Media.WinPlayer calls; it plays nothing.
using System.ComponentModel;
using System.Windows.Forms;

namespace WMPLib
{
    public interface IWMPErrorItem
    {
        string errorDescription { get; }
    }

    public interface IWMPMedia2
    {
        IWMPErrorItem Error { get; }
        string sourceURL { get; }
    }
}

namespace AxWMPLib
{
    public class _WMPOCXEvents_MediaErrorEvent
    {
        public object pMediaObject;
    }

    public delegate void _WMPOCXEvents_MediaErrorEventHandler(object sender, _WMPOCXEvents_MediaErrorEvent e);

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        public event _WMPOCXEvents_MediaErrorEventHandler MediaError;

        public string uiMode { get; set; }

        public string URL { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
