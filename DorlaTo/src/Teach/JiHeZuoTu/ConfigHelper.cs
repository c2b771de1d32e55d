/*
 * Reads key/value pairs from an XML config file into a static dictionary and hands them out
 * through typed getters that fall back to a caller's default. Load must run first; until it does,
 * each getter returns its default. Each getter passes a lambda to TryCatch, which runs it and, on
 * any conversion error, logs at Debug and returns the default. Unload clears and nulls the
 * dictionary, path and logger, and nothing here recreates them, so Unload belongs after the last
 * read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using log4net;

namespace DorlaTo.Teach.JiHeZuoTu
{
    public static class ConfigHelper
    {
        private static ILog _logger = LogManager.GetLogger("config");
        private static Dictionary<string, string> _appSettings = new Dictionary<string, string>();
        /// <summary>
        /// Relative until Load combines it with the startup folder. After the first Load it is
        /// absolute, and Path.Combine then returns it unchanged, so a second Load reads the same
        /// file.
        /// </summary>
        private static string _configPath = @"config\app.config";

        /// <summary>
        /// 加载xml文件
        /// </summary>
        public static void Load()
        {
            _configPath = Path.Combine(System.Windows.Forms.Application.StartupPath, _configPath);

            string addVar = "add";
            _logger.InfoFormat("配置文件: {0}", _configPath);
            try
            {
                // Takes every element named "add" at any depth, whatever its parent, and reads its
                // "key" and "value" attributes by exact name.
                using (XmlReader xmlReader = XmlReader.Create(_configPath))
                {
                    while (xmlReader.Read())
                    {
                        if (xmlReader.IsStartElement())
                        {
                            if (addVar == xmlReader.Name)
                            {
                                string key   = xmlReader.GetAttribute("key");
                                string value = xmlReader.GetAttribute("value");
                                // Entries without a key are skipped. A repeated key, or a
                                // second Load, keeps the value read last.
                                if (!string.IsNullOrEmpty(key)) _appSettings[key] = value;
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // A missing or malformed file is logged at Info and otherwise ignored. Pairs read
                // before the failure stay in the dictionary, and the getters return defaults for
                // the rest.
                _logger.InfoFormat("配置文件装载失败: {0}", er.Message);
            }
        }

        /// <summary>
        /// 卸载资源
        /// </summary>
        public static void Unload()
        {
            if (_appSettings != null) _appSettings.Clear();
            _appSettings = null;
            _configPath = null;

            _logger = null;
        }

        #region Getter and Setter

        /// <summary>
        /// 获取int类型的数据
        /// </summary>
        /// <param name="name">配置的属性名</param>
        /// <param name="defalutValue">默认值</param>
        /// <returns>返回最终获取的数据</returns>
        public static int GetIntValue(string name, int defalutValue = 0)
        {
            // Convert.ToInt32 throws on text such as "abc" or "99999999999", and TryCatch then
            // returns the default. A stored null becomes 0.
            return TryCatch(
                  v => { if (_appSettings.ContainsKey(name)) v = Convert.ToInt32(_appSettings[name]); return v; }
                , defalutValue
                , $"配置项-[{name}]默认值不是int类型");
        }

        /// <summary>
        /// 获取指针类型的数据
        /// </summary>
        /// <param name="name">配置的属性名</param>
        /// <returns>返回最终获取的数据</returns>
        public static IntPtr GetIntPtrValue(string name)
        {
            // The value is parsed as a 32-bit integer; "4096", for example, gives an IntPtr of
            // 4096. Larger or non-numeric text falls back to IntPtr.Zero.
            return TryCatch(
                  v => { if (_appSettings.ContainsKey(name)) v = new IntPtr(Convert.ToInt32(_appSettings[name])); return v; }
                , IntPtr.Zero
                , $"配置项-[{name}]默认值不是int类型");
        }

        /// <summary>
        /// 获取string类型的数据
        /// </summary>
        /// <param name="name">配置的属性名</param>
        /// <param name="defalutValue">默认值</param>
        /// <returns>返回最终获取的数据</returns>
        public static string GetStringValue(string name, string defalutValue = "")
        {
            // No conversion happens here, so only a missing key gives the default. A key without a
            // value attribute returns null.
            return TryCatch(
                  v => { if (_appSettings.ContainsKey(name)) v = _appSettings[name]; return v; }
                , defalutValue
                , $"配置项-[{name}]默认值不是string类型");
        }

        /// <summary>
        /// 获取bool类型的数据
        /// </summary>
        /// <param name="name">配置的属性名</param>
        /// <param name="defalutValue">默认值</param>
        /// <returns>返回最终获取的数据</returns>
        public static bool GetBooleanValue(string name, bool defalutValue = false)
        {
            // Convert.ToBoolean accepts "true" or "false" in any letter case, with surrounding
            // spaces. Other text, such as "yes" or "1", falls back to the default.
            return TryCatch(
                  v => { if (_appSettings.ContainsKey(name)) v = Convert.ToBoolean(_appSettings[name]); return v; }
                , defalutValue
                , $"配置项-[{name}]默认值不是bool类型");
        }

        /// <summary>
        /// 获取数据的Invoker回调
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="invoker">回调实现</param>
        /// <param name="defalutValue">默认值</param>
        /// <param name="err">string失败信息</param>
        /// <returns>返回最终获取的数据</returns>
        public static T TryCatch<T>(Func<T, T> invoker, T defalutValue, string err)
        {
            // The invoker starts from the default and returns it unchanged when the key is absent.
            // If the invoker throws, ret is never reassigned, so the default comes back.
            T ret = defalutValue;
            try
            {
                ret = invoker(defalutValue);
            }
            catch (Exception e)
            {
                _logger.Debug(err, e);
            }
            return ret;
        }
        #endregion Getter and Setter

        #region 打开模式
        /// <summary>
        /// A plain flag; neither Load nor the getters set or read it.
        /// </summary>
        public static bool IsOpenMode { get; set; }
        public static void SetStringValue(string name, string value)
        {
            // Only overwrites a key that already exists and holds a non-null value. It never adds
            // keys, so a setting missing from the file cannot be created here.
            if (_appSettings.ContainsKey(name) && _appSettings[name] != null)
                _appSettings[name] = value;
        }
        #endregion
    }
}
