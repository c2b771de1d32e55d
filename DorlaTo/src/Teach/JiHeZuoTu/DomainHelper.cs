using System;

namespace DorlaTo.Teach.JiHeZuoTu
{
    /// <summary>
    /// 应用程序域辅助类
    /// </summary>
    public class DomainHelper
    {
        /// <summary>
        /// 设置应用程序域中指定名称的属性值
        /// </summary>
        /// <param name="key">属性名</param>
        /// <param name="value">属性值</param>
        public static void SetDomainValue(string key, object value)
        {
            AppDomain.CurrentDomain.SetData(key, value);
        }

        /// <summary>
        /// 返加应用程序域中指定名称的属性值
        /// </summary>
        /// <typeparam name="T">属性值类型</typeparam>
        /// <param name="key">属性名</param>
        /// <returns></returns>
        public static T GetDomainValue<T>(string key)
        {
            // Values are shared across the current AppDomain under this key.
            object obj = AppDomain.CurrentDomain.GetData(key);

            // A missing key or a stored null gives default(T); a stored value of another type
            // throws InvalidCastException.
            if (obj == null)
                return default(T);
            else
                return (T)obj;
        }
    }
}
