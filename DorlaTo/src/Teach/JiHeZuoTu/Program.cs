/*
 * The entry point fills the static Config in a fixed order: it sets the edit-mode default,
 * configures log4net, reads the settings file, and then lets the first command-line argument
 * override those values. The form is chosen by Config.Mode, FormEdit for edit mode and FormPreview
 * otherwise. The forms read Config as they are built and loaded, so every assignment happens
 * before Application.Run.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using DorlaTo.Teach.JiHeZuoTu.Utility;
using System.IO;

namespace DorlaTo.Teach.JiHeZuoTu
{
    static class Program
    {
        private static ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        [STAThread]
        static void Main(string[] args)
        {
            // Default only; ResolveFileArgument sets Mode to edit whenever an argument is given.
            Config.Mode = ConstDefine.JHZT_MODE_EDIT;

            //log4日志配置
            LoggerConfigure();

            // 从配置文件读取系统设置值
            Config.ReadConfig();

            // This runs after ReadConfig, so a file argument overrides the values read from the
            // configuration.
            ResolveFileArgument(args);

            // These calls must come before any window is created;
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Form form = null;
            if (Config.Mode == ConstDefine.JHZT_MODE_EDIT)
                form = new FormEdit();
            else 
                form = new FormPreview();


            Application.Run(form);
        }

        /// <summary>
        /// 配置log4net日志设置
        /// </summary>
        private static void LoggerConfigure()
        {
            // 初始化log4net
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"config\log4net.config");
            // If the file is missing, log4net stays unconfigured and the Info message below is not
            // written anywhere.
            if (File.Exists(filePath))
                log4net.Config.XmlConfigurator.ConfigureAndWatch(
                   new FileInfo(filePath));

            _logger.Info("已启动日志项");
        }

        private static void ResolveArgument(string[] args)
        {
            if (args != null && args.Length > 0)
            {
                string[] pairs;
                foreach (var arg in args)
                {
                    // An argument such as f?lesson.x splits into the key f and the value lesson.x;
                    // one without a question mark, or with two, does not give exactly two parts
                    // and is ignored.
                    pairs = arg.Split('?');
                    if (pairs.Length == 2)
                    {
                        switch (pairs[0])
                        {
                            // 编辑工具条后面窗口的文本字符串
                            case "i":
                                Config.Title = pairs[1];
                                break;

                            // 运行模式
                            case "m":
                                // int.Parse throws on a non-numeric value, and nothing here
                                // catches it.
                                Config.Mode = int.Parse(pairs[1]);
                                break;

                            // 几何作图文件名
                            case "f":
                                Config.FileName = pairs[1];
                                break;

                            // 缩略图文件名
                            case "t":
                                Config.ThumbnailName = pairs[1];
                                break;

                            // 通知窗口
                            case "n":
                                // The handle is read as a decimal integer, so n?1234 gives the
                                // handle 0x4d2.
                                Config.NotifyWindow = new IntPtr(int.Parse(pairs[1]));
                                break;

                            default:
                                break;
                        }
                    }
                }
            }

            _logger.InfoFormat("几何作图 - title[{0}]; mode[{1}]; fileName[{2}]; thumbnailName[{3}]; notifyWindow[0x{4:x}]",
                           Config.Title,
                           Config.Mode,
                           Config.FileName,
                           Config.ThumbnailName,
                           Config.NotifyWindow);
        }
        private static void ResolveFileArgument(string[] args)
        {
            if (args != null && args.Length > 0)
            {
                Config.FileName = args[0];
                // The title is the text after the last backslash, so D:\lessons\cube.x gives
                // cube.x; a path without backslashes is used whole.
                var tempNames = args[0].Split('\\');
                Config.Title = tempNames[tempNames.Length - 1];
                Config.Mode = ConstDefine.JHZT_MODE_EDIT;
                // Clearing ThumbnailName makes FormEdit fall back to its dated temp path, and the
                // notify handle is reset to zero.
                Config.ThumbnailName = "";
                Config.NotifyWindow = IntPtr.Zero;
            }
        }
    }
}
