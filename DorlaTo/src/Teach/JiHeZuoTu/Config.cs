/*
 * Holds the program's settings as static properties, filled in one pass by ReadConfig. ReadConfig
 * loads the config file through ConfigHelper and reads each key with a fallback. Until ReadConfig
 * runs, each property holds its type's default (null, 0, false or IntPtr.Zero), so it has to run
 * before any reader relies on the values.
 */
using System;

namespace DorlaTo.Teach.JiHeZuoTu
{
    using log4net;
    using DorlaTo.Teach.JiHeZuoTu.Utility;

    public static class Config
    {
        static ILog _logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The values ThumbnailMode is set against. As public static fields they are not constants
        /// and can be reassigned.
        /// </summary>
        public static int THUNMBNAIL_MODE_NORMAL = 0;
        public static int THUNMBNAIL_MODE_DEBUG = 1;

        public static string Title { get; set; }

        public static int Mode { get; set; }

        public static string FileName { get; set; }

        /// <summary>
        /// ReadConfig never sets this property, so it stays null unless it is assigned elsewhere.
        /// </summary>
        public static string ThumbnailName { get; set; }

        public static IntPtr NotifyWindow { get; set; }

        public static bool Enable_Jhzt_preview_4Control { get; set; }

        public static bool Enable_Jhzt_load { get; set; }

        public static bool Enable_Jhzt_save { get; set; }

        public static bool Enable_Jhzt_destroy { get; set; }

        public static bool Enable_Jhzt_previousPage { get; set; }

        public static bool Enable_Jhzt_nextPage { get; set; }

        public static bool Enable_Jhzt_hasPreviousPage { get; set; }

        public static bool Enable_Jhzt_hasNextPage { get; set; }

        public static bool Enable_Jhzt_perspective { get; set; }

        public static bool Enable_Jhzt_orthographicViews { get; set; }

        public static bool Enable_Jhzt_rotateIndentity { get; set; }

        public static bool Enable_Jhzt_copyScene { get; set; }

        public static int ThumbnailMode { get; set; }

        public static void ReadConfig()
        {
            ConfigHelper.Load();

            // The defaults apply when a key is missing or its conversion fails. An "add" entry
            // with no value attribute instead gives null for strings, 0 for ints and false for
            // booleans, because Convert maps a null string to those.
            Title = ConfigHelper.GetStringValue("Title", "无标题");
            Mode = ConfigHelper.GetIntValue("Mode", ConstDefine.JHZT_MODE_EDIT);
            FileName = ConfigHelper.GetStringValue("FileName", "");
            // Becomes IntPtr.Zero when the key is absent or its value is not a 32-bit integer.
            NotifyWindow = ConfigHelper.GetIntPtrValue("NotifyWindow");
            
            // Each feature flag defaults to true, so a config without these keys enables all of
            // them. A value that Convert.ToBoolean rejects, such as "1", also yields true.
            Enable_Jhzt_preview_4Control     = ConfigHelper.GetBooleanValue("Enable_Jhzt_preview_4Control", true);
            Enable_Jhzt_load                 = ConfigHelper.GetBooleanValue("Enable_Jhzt_load", true);
            Enable_Jhzt_save                 = ConfigHelper.GetBooleanValue("Enable_Jhzt_save", true);
            Enable_Jhzt_destroy              = ConfigHelper.GetBooleanValue("Enable_Jhzt_destroy", true);
            Enable_Jhzt_previousPage         = ConfigHelper.GetBooleanValue("Enable_Jhzt_previousPage", true);
            Enable_Jhzt_nextPage             = ConfigHelper.GetBooleanValue("Enable_Jhzt_nextPage", true);
            Enable_Jhzt_hasPreviousPage      = ConfigHelper.GetBooleanValue("Enable_Jhzt_hasPreviousPage", true);
            Enable_Jhzt_hasNextPage          = ConfigHelper.GetBooleanValue("Enable_Jhzt_hasNextPage", true);
            Enable_Jhzt_perspective          = ConfigHelper.GetBooleanValue("Enable_Jhzt_perspective", true);
            Enable_Jhzt_orthographicViews    = ConfigHelper.GetBooleanValue("Enable_Jhzt_orthographicViews", true);
            Enable_Jhzt_rotateIndentity      = ConfigHelper.GetBooleanValue("Enable_Jhzt_rotateIndentity", true);
            Enable_Jhzt_copyScene            = ConfigHelper.GetBooleanValue("Enable_Jhzt_copyScene", true);

            // Falls back to THUNMBNAIL_MODE_NORMAL, which is 0.
            ThumbnailMode = ConfigHelper.GetIntValue("ThumbnailMode", THUNMBNAIL_MODE_NORMAL);
        }
    }
}
