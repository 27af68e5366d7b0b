/*
 * Offers to close, to restart, or to restart after deleting the configuration folder, and loading
 * the dialog starts the main application with itself passed in. Both restart paths launch the
 * executing assembly's file as a new process before killing the current one, so the new instance
 * is already running when this one ends.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Text;
using Util;


namespace TouchPanel
{
	public partial class Form_Close : Form
	{
		public Form_Close()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

		}
		void Form1_Load(object sender, EventArgs e)
		{
			if (CoreDLL.Get_DEBUG_ENABLED()) Console.WriteLine("Start the TouchScreen Application!");
			TPDataHolder.DataHolder.Instance.StartApplication(true, this);

		}
		void button1_Click(object sender, System.EventArgs e)
		{
            Close();

			if (CoreDLL.Get_DEBUG_ENABLED()) Console.WriteLine("Close application and all threads!");
			System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();
			// Kill stops every thread of the process, not only the UI loop that Close and
			// Application.Exit would end.
			p.Kill();
            Application.Exit();
		}
		void button2_Click(object sender, EventArgs e)
		{
            System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string AppPath = assembly.Location;

            // Started before the kill, because nothing in this process runs afterwards.
            System.Diagnostics.Process.Start(AppPath);
            p.Kill();

		}
		void button1_Click_1(object sender, EventArgs e)
		{
			System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();

			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			string AppPath = assembly.Location;
			string DirPath;

			// The Conf folder next to the executable.
			DirPath = Util.Directories.AppConfPath;

			// When the folder is absent, the restart goes ahead at once.
			if (System.IO.Directory.Exists(DirPath))
			{
				try
				{
					// The recursive delete removes all files and subfolders as well.
					System.IO.Directory.Delete(DirPath, true);
				}
				catch (Exception ex)
				{
					// The old configuration could not be removed: say so and stay, instead of
					// restarting with it.
					MessageBox.Show(ex.Message, "Restart new configuration");
					return;
				}
			}
			
		
            
            System.Diagnostics.Process.Start(AppPath);
            p.Kill();
		}
	}
}
