/*
 * Groups small helpers: an OS version check, the per-user Run value that launches a program at
 * sign-in, and a short time label relative to today. The Run helpers touch HKEY_CURRENT_USER only.
 */
using System;
using Microsoft.Win32;

namespace Volume_Controler
{
    /// <summary>
    /// 系统版本、开机启动和时间显示
    /// </summary>
    public static class StartUp
    {
        private const string RunKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// 是否为 Windows 8 (NT 6.2) 及以上
        /// </summary>
        public static bool IsWin8Up()
        {
            OperatingSystem os = Environment.OSVersion;
            // 6.2 is the NT version of Windows 8. Version compares component by component, so 6.3
            // and 10.0 also pass.
            return os.Platform == PlatformID.Win32NT && os.Version >= new Version(6, 2);
        }

        /// <summary>
        /// 设置或取消开机启动
        /// </summary>
        public static void runWhenStart(bool started, string name, string path)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKeyPath))
            {
                if (started)
                {
                    key.SetValue(name, path);
                }
                else
                {
                    // The false argument makes removing an absent value a no-op instead of an
                    // exception.
                    key.DeleteValue(name, false);
                }
            }
        }

        /// <summary>
        /// 是否已设置开机启动
        /// </summary>
        public static bool isWhenStart(string name, string path)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKeyPath))
            {
                // Only an exact match counts: a Run value that points at another path reads as not
                // set. Equals on a null value gives false.
                return key != null && path.Equals(key.GetValue(name));
            }
        }

        /// <summary>
        /// 今天、明天或某月某日加时间，如 "今天 14:30"
        /// </summary>
        public static string ConvertToTwitterTime(DateTime time)
        {
            if (time.Date == DateTime.Today)
            {
                return "今天 " + time.ToString("HH:mm");
            }
            if (time.Date == DateTime.Today.AddDays(1))
            {
                return "明天 " + time.ToString("HH:mm");
            }
            return time.ToString("M月d日 HH:mm");
        }
    }
}
