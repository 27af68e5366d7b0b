using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TouchPanel.Tests
{
    /// <summary>
    /// Drives the program's own windows in this process: a modal dialog is worked from a timer
    /// that its modal loop runs; presses and clicks go through the controls' own handlers.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Calls open, which shows a modal dialog of type T, and works the dialog with drive.
        /// </summary>
        public static void WithDialog<T>(Action open, Action<T> drive) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            bool driven = false;
            Exception error = null;
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (dialog == null || driven)
                    return;
                driven = true;
                timer.Stop();
                try
                {
                    drive(dialog);
                }
                catch (Exception e)
                {
                    error = e;
                    dialog.Close();
                }
            };
            timer.Start();
            open();
            timer.Stop();
            if (error != null)
                throw new Exception("Driving " + typeof(T).Name + " failed", error);
            Assert.True(driven, typeof(T).Name + " did not open");
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// A press and release, as the arrow buttons of the value controls take them.
        /// </summary>
        public static void Press(Control control)
        {
            MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
            Call(control, "OnMouseDown", args);
            Call(control, "OnMouseUp", args);
        }

        public static void Click(Control control)
        {
            Call(control, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// One paint of the control, as its window would get it, into target.
        /// </summary>
        public static void Paint(Control control, System.Drawing.Bitmap target)
        {
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(target))
                Call(control, "OnPaint", new PaintEventArgs(g, new System.Drawing.Rectangle(0, 0, target.Width, target.Height)));
        }

        static void Call(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }
    }
}
