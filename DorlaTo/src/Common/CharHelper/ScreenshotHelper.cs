using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DorlaTo.Common.WindowsSdk;

namespace DorlaTo.Common.CharHelper
{
    public static class ScreenshotHelper
    {
        /// <summary>
        /// Saves a PNG of the window as it is on screen: its window rectangle, copied from the
        /// screen.
        /// </summary>
        public static void TakeScreenshotOfWindow(string fileName, IntPtr hwnd)
        {
            WinApi.RECT rect;
            WinApi.GetWindowRect(hwnd, out rect);
            // Only the part of the window that lies on the screen can be copied.
            Rectangle bounds = Rectangle.Intersect(Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom),
                                                   SystemInformation.VirtualScreen);
            using (Bitmap bmp = new Bitmap(bounds.Width, bounds.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                }
                // Written through a stream, so the path is resolved like any other file path.
                using (FileStream stream = File.Create(fileName))
                {
                    bmp.Save(stream, ImageFormat.Png);
                }
            }
        }
    }
}
