/*
 * Shows a small prompt that starts the touchscreen application as soon as it loads, then lets the
 * user end the running process or relaunch it. Terminate is the accept button, so pressing Enter
 * ends the process.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using Util;

namespace TouchPanelPC {
    public partial class Form_Close : Form {
        public Form_Close()
        {
            this.InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            
            if(CoreDLL.Get_DEBUG_ENABLED()==true)
                Console.WriteLine("Start the TouchScreen Application!");
            // Passes this form to the shared data holder when the application starts, with the
            // flag set to true.
            TPDataHolder.DataHolder.Instance.StartApplication(true, this);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
            if(CoreDLL.Get_DEBUG_ENABLED()==true)
                Console.WriteLine("Close application and all threads!");
            Process prc = Process.GetCurrentProcess();
            // Killing the process also ends any other threads still running, which closing the
            // form alone would not stop.
            prc.Kill();
            Application.Exit();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Process prc = Process.GetCurrentProcess();
            Assembly assembly = Assembly.GetExecutingAssembly();
            string exePath = assembly.Location;
            // The new instance is started from this assembly's own file location before the
            // current process is killed.
            Process.Start(exePath);
            prc.Kill();
        }
    }
}
