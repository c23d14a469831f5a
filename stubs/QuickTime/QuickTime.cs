// Stand-in for the QuickTime COM control (QTOLibrary, QTOControlLib, AxQTOControlLib), which does not exist here.
// A plain Control with the members Melridex.Media.QTPlayer calls; it loads no movie, so Movie stays null.
using System.ComponentModel;
using System.Windows.Forms;

namespace QTOLibrary
{
    public class QTMovie
    {
        public float PreferredRate { get; set; }

        public void Play(float rate) { }
    }
}

namespace QTOControlLib
{
    public enum QTSizingModeEnum
    {
        qtControlFitsMovie,
        qtMovieFitsControl,
        qtMovieFitsControlMaintainAspectRatio
    }
}

namespace AxQTOControlLib
{
    public class _IQTControlEvents_ErrorEvent
    {
        public int errorCode;
        public object origin;
    }

    public delegate void _IQTControlEvents_ErrorEventHandler(object sender, _IQTControlEvents_ErrorEvent e);

    public class AxQTControl : Control, ISupportInitialize
    {
        public event _IQTControlEvents_ErrorEventHandler Error;

        public QTOControlLib.QTSizingModeEnum Sizing { get; set; }

        public string URL { get; set; }

        public QTOLibrary.QTMovie Movie { get; private set; }

        public void BeginInit() { }

        public void EndInit() { }

        public void MakeDirty() { }

        public void QuickTimeInitialize() { }
    }
}
