using System;
using System.Runtime.InteropServices;

namespace DorlaTo.Teach.JiHeZuoTu
{
    /// <summary>
    /// 几何作图引擎的封装. Each call reaches the engine only while its switch in Config is on;
    /// switched off, a query answers false and a load answers a zero handle.
    /// </summary>
    public static class JhztWrpper
    {
        private static class Native
        {
            private const string Engine = "Jhzt.dll";

            [DllImport(Engine, CharSet = CharSet.Ansi)]
            public static extern IntPtr Jhzt_load(IntPtr parent, string fileName, string text, int x, int y, int width, int height, int mode);

            [DllImport(Engine)]
            public static extern void Jhzt_destroy(IntPtr hwnd);

            [DllImport(Engine)]
            public static extern void Jhzt_previousPage(IntPtr hwnd);

            [DllImport(Engine)]
            public static extern void Jhzt_nextPage(IntPtr hwnd);

            [DllImport(Engine)]
            public static extern bool Jhzt_hasPreviousPage(IntPtr hwnd);

            [DllImport(Engine)]
            public static extern bool Jhzt_hasNextPage(IntPtr hwnd);

            [DllImport(Engine)]
            public static extern void Jhzt_perspective(IntPtr hwnd);

            [DllImport(Engine)]
            public static extern void Jhzt_orthographicViews(IntPtr hwnd);
        }

        /// <summary>
        /// Creates the engine's window as a child of parent at the given rectangle, showing the
        /// file in the given mode, and returns its handle.
        /// </summary>
        public static IntPtr Jhzt_load(IntPtr parent, string fileName, string text, int x, int y, int width, int height, int mode)
        {
            return Config.Enable_Jhzt_load ? Native.Jhzt_load(parent, fileName, text, x, y, width, height, mode) : IntPtr.Zero;
        }

        public static void Jhzt_destroy(IntPtr hwnd)
        {
            if (Config.Enable_Jhzt_destroy) Native.Jhzt_destroy(hwnd);
        }

        public static void Jhzt_previousPage(IntPtr hwnd)
        {
            if (Config.Enable_Jhzt_previousPage) Native.Jhzt_previousPage(hwnd);
        }

        public static void Jhzt_nextPage(IntPtr hwnd)
        {
            if (Config.Enable_Jhzt_nextPage) Native.Jhzt_nextPage(hwnd);
        }

        public static bool Jhzt_hasPreviousPage(IntPtr hwnd)
        {
            return Config.Enable_Jhzt_hasPreviousPage && Native.Jhzt_hasPreviousPage(hwnd);
        }

        public static bool Jhzt_hasNextPage(IntPtr hwnd)
        {
            return Config.Enable_Jhzt_hasNextPage && Native.Jhzt_hasNextPage(hwnd);
        }

        public static void Jhzt_perspective(IntPtr hwnd)
        {
            if (Config.Enable_Jhzt_perspective) Native.Jhzt_perspective(hwnd);
        }

        public static void Jhzt_orthographicViews(IntPtr hwnd)
        {
            if (Config.Enable_Jhzt_orthographicViews) Native.Jhzt_orthographicViews(hwnd);
        }
    }
}
