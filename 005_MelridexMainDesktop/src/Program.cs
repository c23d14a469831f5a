/*
 * Before the main form runs, log4net is set up to append to Melridex.log in a Melridex folder
 * under the user's application data.
 */
using System;
using System.IO;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using Melridex.Main.Desktop.Forms;

namespace Melridex.Main.Desktop
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            FileAppender appender = new FileAppender();
            appender.File = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Melridex"), "Melridex.log");
            appender.Layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
            // Must run after File and Layout are set and before Configure, so the appender opens
            // the right file.
            appender.ActivateOptions();
            BasicConfigurator.Configure(appender);

            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
