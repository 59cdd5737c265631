/*
 * Registers system-wide key combinations for one window and turns their WM_HOTKEY messages into
 * OnHotkey events. Each registration gets a fresh global atom as its id, and successful ids are
 * kept in keyIDs. The constructor installs the object as an application message filter, so hotkey
 * messages reach PreFilterMessage only while the application's message loop runs. PreFilterMessage
 * matches the message's id against keyIDs. UnregisterHotkeys removes the filter, then releases
 * every stored registration and its atom.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Volume_Controler
{
    public partial class Form1
    {
        /// <summary>
        /// 全局热键
        /// </summary>
        public class Hotkey : IMessageFilter
        {
            const int WM_HOTKEY = 0x312;

            private IntPtr hWnd;

            [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
            public static extern uint RegisterHotKey(IntPtr hWnd, uint id, uint fsModifiers, uint vk);

            [DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
            public static extern uint UnregisterHotKey(IntPtr hWnd, uint id);

            [DllImport("kernel32.dll", EntryPoint = "GlobalAddAtom")]
            public static extern uint GlobalAddAtom(string lpString);

            [DllImport("kernel32.dll", EntryPoint = "GlobalDeleteAtom")]
            public static extern uint GlobalDeleteAtom(uint nAtom);

            public event HotkeyEventHandler OnHotkey;

            /// <summary>
            /// Holds each registered id as both key and value. Only ids whose RegisterHotKey call
            /// succeeded are added.
            /// </summary>
            private Hashtable keyIDs = new Hashtable();

            public Hotkey(IntPtr hWnd)
            {
                this.hWnd = hWnd;
                Application.AddMessageFilter(this);
            }

            public int RegisterHotkey(Keys Key, KeyFlags keyflags)
            {
                // A new GUID string each time yields a new atom, so the id differs from every id
                // registered before.
                uint hotkeyID = GlobalAddAtom(Guid.NewGuid().ToString());
                // A combination already taken by another program, or an invalid key, is not
                // stored: its atom is released and 0, which no hotkey gets, is returned.
                if (RegisterHotKey(hWnd, hotkeyID, (uint)keyflags, (uint)Key) == 0)
                {
                    GlobalDeleteAtom(hotkeyID);
                    return 0;
                }
                keyIDs.Add(hotkeyID, hotkeyID);
                return (int)hotkeyID;
            }

            public void UnregisterHotkeys()
            {
                Application.RemoveMessageFilter(this);
                foreach (uint key in keyIDs.Values)
                {
                    UnregisterHotKey(hWnd, key);
                    GlobalDeleteAtom(key);
                }
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_HOTKEY)
                {
                    if (OnHotkey != null)
                    {
                        // A message whose id is not in keyIDs, or one that arrives while no
                        // handler is attached, falls through to return false and goes on to normal
                        // dispatch.
                        foreach (uint key in keyIDs.Values)
                        {
                            if ((int)m.WParam == (int)key)
                            {
                                OnHotkey((int)m.WParam);
                                // Returning true consumes the message, so it is not dispatched
                                // further.
                                return true;
                            }
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// These values are the fsModifiers bits that RegisterHotKey takes, so they combine
            /// with |. For example, Ctrl | Alt gives 3.
            /// </summary>
            public enum KeyFlags : int
            {
                Alt = 1,
                Ctrl = 2,
                Shift = 4,
                Win = 8,
            }
        }

        public delegate void HotkeyEventHandler(int HotKeyID);
    }
}
