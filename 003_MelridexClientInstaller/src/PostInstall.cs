/*
 * Registers a custom install step that precompiles a target assembly with the runtime's native
 * image generator on install, optionally starts it afterwards, and removes its native image on
 * uninstall. Every step reads the target path from the "Args" context parameter and throws
 * InstallException when it is absent. Install and Uninstall find ngen.exe in the runtime's system
 * directory, run it hidden with the quoted path and wait for it to exit, ignoring any exception
 * from starting it. OnAfterInstall runs after Install and starts the target only when "Launch" is
 * "1".
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Text;
using System.Diagnostics;
using System.Security.Permissions;
using System.Security;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace Melridex.ClientInstaller
{
    /// <summary>
    /// Marking the class with RunInstallerAttribute(true) lets installer tools find it and call its
    /// Install and Uninstall overrides.
    /// </summary>
    [RunInstallerAttribute(true)]
    public class PostInstall : Installer
    {        
        private IContainer components;

        public PostInstall()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks mscoree for the running runtime's system directory, which is where ngen.exe is
        /// looked up.
        /// </summary>
        [DllImport("mscoree.dll", EntryPoint = "GetCORSystemDirectory", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int GetCORSystemDirectory([MarshalAs(UnmanagedType.LPWStr)] StringBuilder Buffer, int BufferLength, ref int Length);

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);
            
            if (!Context.Parameters.ContainsKey("Args"))
            {
                string msg = "No arguments specified";
                throw new InstallException(msg);
            }            

            // The same variable serves as the buffer capacity and, by ref, receives the returned
            // length, which is not used afterwards.
            int BufferSize = 1024;
            StringBuilder buf = new StringBuilder(BufferSize);
            GetCORSystemDirectory(buf, BufferSize, ref BufferSize);

            // Quotes are stripped before wrapping, so an Args of "C:\App\a.exe" with its quotes
            // still yields the single argument install "C:\App\a.exe".
            ProcessStartInfo si = new ProcessStartInfo(Path.Combine(buf.ToString(), "ngen.exe"), "install \"" + this.Context.Parameters["Args"].ToString().Replace("\"", "") + "\"");
            si.WindowStyle = ProcessWindowStyle.Hidden;            

            try
            {
                Process p = Process.Start(si);
                p.WaitForExit();                
            }
            catch (Exception)
            {
                
            }
        }

        protected override void OnAfterInstall(System.Collections.IDictionary savedState)
        {
            if (!Context.Parameters.ContainsKey("Args"))
            {
                string msg = "No arguments specified";
                throw new InstallException(msg);
            }

            // This is an exact string match, so a value such as "true" does not launch the target.
            if (Context.Parameters.ContainsKey("Launch") && this.Context.Parameters["Launch"].ToString() == "1")
            {                                
                Process.Start(this.Context.Parameters["Args"].ToString());
            }            
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            if (!Context.Parameters.ContainsKey("Args"))
            {
                string msg = "No arguments specified";
                throw new InstallException(msg);
            }

            int BufferSize = 1024;
            StringBuilder buf = new StringBuilder(BufferSize);
            GetCORSystemDirectory(buf, BufferSize, ref BufferSize);

            ProcessStartInfo si = new ProcessStartInfo(Path.Combine(buf.ToString(), "ngen.exe"), "uninstall \"" + this.Context.Parameters["Args"].ToString().Replace("\"", "") + "\"");
            si.WindowStyle = ProcessWindowStyle.Hidden;

            try
            {
                Process p = Process.Start(si);
                p.WaitForExit();
            }
            catch (Exception)
            {

            }
            // The base uninstall runs after ngen, whereas Install calls the base first.
            base.Uninstall(savedState);
        }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
    }
}
}
