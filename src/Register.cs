/*
 * Reads and writes named values under the current user's Software\Volume_Controler key. Reads open
 * the key read-only and give null when the key is missing. Writes create the key first, so the
 * first write into an empty registry succeeds.
 */
using Microsoft.Win32;

namespace Volume_Controler
{
    /// <summary>
    /// 程序设置，保存在 HKEY_CURRENT_USER\Software\Volume_Controler 下
    /// </summary>
    public class Register
    {
        private const string KeyPath = @"Software\Volume_Controler";

        /// <summary>
        /// 读取注册表中的值，值或键不存在时返回 null
        /// </summary>
        public object GetRegistData(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                return key == null ? null : key.GetValue(name);
            }
        }

        /// <summary>
        /// 写入注册表，键不存在时创建
        /// </summary>
        public void WTRegedit(string name, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                key.SetValue(name, value);
            }
        }
    }
}
