/*
 * Gives a window the tool-window extended style. It reads the current extended style first and ORs
 * in WS_EX_TOOLWINDOW, so the other extended bits keep their values.
 */
using System;
using System.Runtime.InteropServices;

namespace Volume_Controler
{
    /// <summary>
    /// 窗体辅助函数
    /// </summary>
    public static class FormHelper
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TOOLWINDOW = 0x80;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// 将窗口设为工具窗口，使其不出现在 Alt+Tab 中
        /// </summary>
        public static void HideTabAltMenu(IntPtr hWnd)
        {
            SetWindowLong(hWnd, GWL_EXSTYLE, GetWindowLong(hWnd, GWL_EXSTYLE) | WS_EX_TOOLWINDOW);
        }
    }
}
