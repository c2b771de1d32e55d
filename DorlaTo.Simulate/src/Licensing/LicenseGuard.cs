/*
 * Static helpers for this assembly: two string decoders, one-shot native calls guarded by static
 * flags, and a module check. ValidateModuleBase finds this assembly among the current process's
 * loaded modules and passes its path and base address to a kernel32 entry point. If that entry
 * point is missing, it tries a second one, and if that is missing too, it shows a message and
 * exits the application. RegisterSelf, ShowLockMessage and ValidateModuleBase each set their flag
 * before acting, so later calls do nothing even if the first attempt throws. SetLockState does
 * nothing.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Licensing
{
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = false)]
    internal class LicenseGuard
    {
        [ObfuscationAttribute(Exclude = true, ApplyToMembers = false)]
        [DllImport("kernel32")]
        public static extern bool VerifyModuleFallback(string lpLibFilename, int BaseOfImage);

        [ObfuscationAttribute(Exclude = true, ApplyToMembers = false)]
        [DllImport("kernel32")]
        public static extern bool VerifyModuleNative(string lpLibFilename, int BaseOfImage);

        [ObfuscationAttribute(Exclude = true, ApplyToMembers = false)]
        [DllImport("user32", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern void RegisterAssemblyPath(string text);

        /// <summary>
        /// One flag per guarded method. No shown code resets them, so each guarded action runs at
        /// most once per process.
        /// </summary>
        private static bool ChkAsmIdMsg = false;
        private static bool SelfRegistered = false;
        private static bool LdFlag = false;

        [ObfuscationAttribute(Exclude = true, ApplyToMembers = false)]
        internal static void RegisterSelf()
        {
            if (!SelfRegistered)
            {
                SelfRegistered = true;
                // Passes the full file path of the loaded assembly. The import's Ansi charset
                // marshals it as a single-byte string.
                RegisterAssemblyPath(typeof(LicenseGuard).Assembly.Location);
            }
            return;
        }

        [ObfuscationAttribute(Exclude = true, ApplyToMembers = false)]
        internal static void SetLockState(bool flag)
        {
            return;
        }

        [ObfuscationAttribute(Exclude = true, ApplyToMembers = false)]
        internal static string InvertChars(string arg)
        {
            string argx = "";
            for (int i = 0; i < arg.Length; i++)
            {
                // The cast keeps only the low 8 bits of each char: 'A' (65) becomes 190, and
                // U+0141 also becomes 190. Applying the method twice restores only strings whose
                // chars are all at most 255.
                argx += (char)(255 - (byte)arg[i]);
            }
            return argx;
        }

        [ObfuscationAttribute(Exclude = true, ApplyToMembers = false)]
        internal static string DecodeBase64Unicode(string arg)
        {
            // Throws FormatException for text that is not valid base64. The bytes are read as
            // UTF-16 little-endian, two bytes per char.
            byte[] tmp = System.Convert.FromBase64String(arg);
            string argx = System.Text.Encoding.Unicode.GetString(tmp, 0, tmp.Length);
            return argx;
        }

        [ObfuscationAttribute(Exclude = true, ApplyToMembers = false)]
        internal static void ShowLockMessage()
        {
            if (!ChkAsmIdMsg)
            {
                ChkAsmIdMsg = true;
                // Any exception from showing the box is swallowed, so this method never throws
                // from here.
                try
                {
                    System.Windows.Forms.MessageBox.Show("", "Lock System");
                }
                catch
                {
                }
            }
            return;
        }

        [ObfuscationAttribute(Exclude = true, ApplyToMembers = false)]
        internal static void ValidateModuleBase()
        {
            if (!LdFlag)
            {
                LdFlag = true;
                string local_2 = typeof(LicenseGuard).Assembly.Location.ToString();
                int local_3 = 0;
                Process local_4 = Process.GetCurrentProcess();
                for (int i = 0; i < local_4.Modules.Count; i++)
                {
                    // This try catches only DllNotFoundException, so other exceptions propagate to
                    // the caller, such as an error reading a module's FileName.
                    try
                    {
                        // Exact, case-sensitive string equality, so a path that differs only in
                        // letter case does not match.
                        if (local_4.Modules[i].FileName.ToString() == local_2.ToString())
                        {
                            // ToInt32 throws OverflowException if the base address does not fit in
                            // 32 bits. That exception is not caught here.
                            local_3 = local_4.Modules[i].BaseAddress.ToInt32();
                            bool th;
                            try
                            {
                                th = VerifyModuleNative(local_2, local_3);
                            }
                            catch (System.DllNotFoundException)
                            {
                                try
                                {
                                    // Reached only when the first entry point cannot be found; its
                                    // result is not kept.
                                    bool t = VerifyModuleFallback(local_2, local_3);
                                }
                                catch (System.DllNotFoundException)
                                {
                                    try
                                    {
                                        System.Windows.Forms.MessageBox.Show("Can\'t find native library!  Please install the  native library to your local directory or to your system(32) directory.", "\'DorlaTo.Simulate_nat.dll\' not found!");
                                        System.Windows.Forms.Application.Exit();
                                        // DoEvents runs after Exit so that pending window messages
                                        // are processed while the application shuts down.
                                        System.Windows.Forms.Application.DoEvents();
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // Stops at the first matching module, whatever the native calls
                            // returned.
                            break;
                        }
                    }
                    catch (System.DllNotFoundException)
                    {
                    }
                }
            }
            return;
        }
    }
}
