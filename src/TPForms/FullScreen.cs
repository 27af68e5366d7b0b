/*
 * Switches a form to full screen and back, depending on the platform. Off PocketPC it stores the
 * form's bounds and moves the native window over the whole primary screen through MoveWindow in
 * coredll.dll. On PocketPC it removes the menu, control box, border and caption and maximises the
 * form. StopFullScreen restores the stored bounds only off PocketPC, and both methods swallow
 * every exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TPForms
{
    public static class FullScreen
    {

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern IntPtr MoveWindow(IntPtr hwnd, int x, int y, int w, int l, int repaint);

        /// <summary>
        /// Each form's bounds from before StartFullScreen, which StopFullScreen gives back.
        /// </summary>
        private static Dictionary<Form, Rectangle> m_normalBounds = new Dictionary<Form, Rectangle>();

        public static void StartFullScreen(Form form)
        {
            try
            {
                if (!PlatformDetection.IsPocketPC)
                {
                    form.WindowState = FormWindowState.Normal;
                    // Stored after the state is set to Normal, so a maximised form stores its
                    // normal bounds. A second call before StopFullScreen overwrites them with the
                    // full-screen bounds.
                    m_normalBounds[form] = form.Bounds;
                    IntPtr hwnd = form.Handle;
                    // The last argument, 1, asks the window to repaint.
                    MoveWindow(hwnd, 0, 0, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height, 1);
                }
                else
                {
                    form.Menu = null;
                    form.ControlBox = false;
                    form.FormBorderStyle = FormBorderStyle.None;
                    form.WindowState = FormWindowState.Maximized;
                    form.Text = string.Empty;
                }

            }
            catch { }
        }

        public static void StopFullScreen(Form form)
        {
            try
            {
                // Only the non-PocketPC path is undone here, back to the bounds the form had before.
                // The PocketPC changes stay in place.
                if (!PlatformDetection.IsPocketPC)
                {
                    form.WindowState = FormWindowState.Normal;
                    // A form never passed to StartFullScreen only has its state set to Normal.
                    if (m_normalBounds.ContainsKey(form))
                    {
                        form.Bounds = m_normalBounds[form];
                        // Removed once restored, so the dictionary no longer holds a reference to
                        // the form.
                        m_normalBounds.Remove(form);
                    }
                }
            }
            catch { }
        }

    }
}
