/*
 * Declares user32 functions for window messages, mouse capture, window bounds and icon release,
 * with RECT laid out as the native structure.
 */
using System;
using System.Runtime.InteropServices;

namespace DorlaTo.Common.WindowsSdk
{
    public static class WinApi
    {
        /// <summary>
        /// Keep the field order Left, Top, Right, Bottom, since GetWindowRect fills the fields in
        /// that order. Right and Bottom are edges, not a width and a height.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32")]
        public static extern bool ReleaseCapture();

        [DllImport("user32")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        [DllImport("user32")]
        public static extern bool DestroyIcon(IntPtr hIcon);
    }
}
