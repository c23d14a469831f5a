/*
 * Shows a borderless popup that fades in, stays for a set number of seconds, then fades out and
 * closes itself. The designer starts the form at zero opacity and wires Shown, which starts
 * showTimer. At full opacity showTimer hands over to hideTimer, whose single tick starts
 * closeTimer. Hovering over the hosted notification control pauses hideTimer and leaving starts it
 * again. The control's Closing event goes straight to the fade-out.
 */
namespace Melridex.Main.Desktop.Controls
{
    using System;
    using System.Windows.Forms;
    using Melridex.Main.Desktop.Notify;
    using Melridex.Main.Desktop.Properties;

    /// <summary>
    /// Popup window showing a notification
    /// </summary>
    partial class NotifyForm : Form
    {
        /// <summary>
        /// Fills the window and raises the Closing and mouse events that drive the three timers.
        /// </summary>
        private NotifyControl notifyControl = new NotifyControl();
        private Timer showTimer = new Timer();
        private Timer closeTimer = new Timer();
        private Timer hideTimer = new Timer();

        public NotifyForm()
        {
            InitializeComponent();
        }

       
        /// <summary>
        /// Only this constructor calls init, so only a form built this way has its timers wired and
        /// its content added.
        /// </summary>
        public NotifyForm(INotifierSingleAction action)
        {
            InitializeComponent();
            notifyControl.Action = action;
            init();
        }

        /// <summary>
        /// Initialize form
        /// </summary>
        private void init()
        {
            // Each tick adds 0.05 opacity every 25 ms, so fading in from 0 to 1 takes about 20
            // ticks, roughly half a second.
            showTimer.Interval = 25;
            showTimer.Tick += new EventHandler(showTimer_Tick);

            // Each tick removes 0.1 opacity every 20 ms, so fading out takes about 10 ticks,
            // roughly 0.2 s.
            closeTimer.Interval = 20;
            closeTimer.Tick += new EventHandler(closeTimer_Tick);
             
            // The setting is in seconds and is converted to milliseconds; for example, 5 gives
            // 5000. Timer.Interval rejects values below 1, so a setting of 0 throws here.
            hideTimer.Interval = (int)Settings.Default.PopUpVisibilityDuration * 1000;
            hideTimer.Tick += new EventHandler(hideTimer_Tick);

            notifyControl.Closing += new EventHandler(notifyControl_Closing);
            notifyControl.MouseEnter += new EventHandler(notifyControl_MouseEnter);
            notifyControl.MouseLeave += new EventHandler(notifyControl_MouseLeave);

            notifyControl.Dock = DockStyle.Fill;
            this.Controls.Add(notifyControl);
        }

        void closeTimer_Tick(object sender, EventArgs e)
        {
            if (Opacity > 0.0)
            {
                Opacity = Opacity - 0.1;
                return;
            }

            // The timer is stopped before Close so that no further tick reaches the closing form.
            closeTimer.Enabled = false;
            Close();
        }

        /// <summary>
        /// Processes mouse leave event
        /// </summary>
        void notifyControl_MouseLeave(object sender, EventArgs e)
        {
            // MouseEnter stopped the countdown, so starting it here gives a fresh full interval
            // after the pointer leaves.
            hideTimer.Start();
        }

        /// <summary>
        /// Processes mouse enter event
        /// </summary>
        void notifyControl_MouseEnter(object sender, EventArgs e)
        {
            hideTimer.Enabled = false;
        }

        /// <summary>
        /// Processes hide event 
        /// </summary>
        void hideTimer_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so that it acts once and starts the fade-out a single
            // time.
            hideTimer.Enabled = false;

            closeTimer.Start();
        }

        /// <summary>
        /// Shows form message on the screen through smooth fade effect animation
        /// </summary>
        void showTimer_Tick(object sender, EventArgs e)
        {
            if (Opacity < 1.0)
            {
                Opacity = Opacity + 0.05;
                return;
            }

            showTimer.Enabled = false;

            hideTimer.Start();
        }

        /// <summary>
        /// Processes close event (click on Close button)
        /// </summary>
        void notifyControl_Closing(object sender, EventArgs e)
        {
            // The Close button skips any visible time that is left.
            closeTimer.Start();
        }

        /// <summary>
        /// Form on Shown event handler
        /// </summary>
        private void NotifyForm_Shown(object sender, EventArgs e)
        {
            showTimer.Enabled = true;
        }
    }
}
