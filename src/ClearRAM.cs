/*
 * Trims the working set of each process it is allowed to open, then reports how the free physical
 * memory changed. ClearMemory reads the available memory through GlobalMemoryStatusEx, calls
 * EmptyWorkingSet on every process, reads the available memory again, and formats both figures in
 * megabytes.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Volume_Controler
{
    /// <summary>
    /// 整理内存：清空各进程的工作集
    /// </summary>
    public static class ClearRAM
    {
        /// <summary>
        /// Sequential layout keeps the fields in the native structure's order, so the marshaller
        /// fills each member at the right offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MEMORYSTATUSEX
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX lpBuffer);

        [DllImport("psapi.dll")]
        private static extern int EmptyWorkingSet(IntPtr hProcess);

        /// <summary>
        /// 整理内存，返回释放的和当前可用的内存 (MB)
        /// </summary>
        public static string ClearMemory()
        {
            long before = AvailableMB();
            foreach (Process process in Process.GetProcesses())
            {
                using (process)
                {
                    try
                    {
                        EmptyWorkingSet(process.Handle);
                    }
                    catch (Exception)
                    {
                        //无权打开的进程跳过
                    }
                }
            }
            long after = AvailableMB();
            // The freed amount is clamped at zero because other programs can take memory during
            // the loop. For example, 2000 MB before and 1990 MB after reports 0 freed and 1990
            // available.
            return "已释放内存 " + Math.Max(after - before, 0) + " MB\r\n当前可用内存 " + after + " MB";
        }

        private static long AvailableMB()
        {
            MEMORYSTATUSEX status = new MEMORYSTATUSEX();
            // The native call expects dwLength to hold the structure size before it fills the
            // rest.
            status.dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
            GlobalMemoryStatusEx(ref status);
            // Integer division truncates, so 1,610,612,735 bytes gives 1535 MB.
            return (long)(status.ullAvailPhys / 1024 / 1024);
        }
    }
}
