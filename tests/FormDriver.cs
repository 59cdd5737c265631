using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Volume_Controler.Tests
{
    /// <summary>
    /// Starts Form1 as Program does and drives it: its controls, a message loop (which the
    /// hotkey filter needs), key presses through xdotool, and the volume stand-in's file.
    /// </summary>
    static class FormDriver
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            Pump(200);
            return form;
        }

        public static void Stop(Form1 form)
        {
            Field<Form1.Hotkey>(form, "hotkey").UnregisterHotkeys();
            Field<System.Timers.Timer>(form, "timer").Stop();
            Field<NotifyIcon>(form, "notifyIcon1").Visible = false;
            form.Dispose();
        }

        /// <summary>Empties the program's settings and its Run value.</summary>
        public static void ClearRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Volume_Controler", false);
            using (RegistryKey run = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
            {
                run.DeleteValue("Volume_Controler", false);
            }
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        /// <summary>Calls a non-public method, such as a control's OnClick, as the control does.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, Any | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    return method.Invoke(target, args);
                }
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }

        public static void Click(Control control)
        {
            Call(control, "OnClick", EventArgs.Empty);
            Pump(50);
        }

        /// <summary>Runs the message loop for the given time.</summary>
        public static void Pump(int milliseconds)
        {
            ApplicationContext context = new ApplicationContext();
            using (Timer timer = new Timer())
            {
                timer.Interval = milliseconds;
                timer.Tick += delegate { timer.Stop(); context.ExitThread(); };
                timer.Start();
                Application.Run(context);
            }
        }

        public static bool PumpUntil(Func<bool> done, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Pump(50);
            }
            return done();
        }

        /// <summary>Presses a key combination anywhere on the display, as xdotool names it.</summary>
        public static void Press(string keys)
        {
            Process.Start("xdotool", "mousemove 0 0 key " + keys).WaitForExit();
        }

        /// <summary>Volume level and mute flag that the user32 stand-in keeps.</summary>
        public static string Volume()
        {
            string path = Environment.GetEnvironmentVariable("VOLUME_STANDIN_FILE");
            return File.Exists(path) ? File.ReadAllText(path).Replace("\n", " ").Trim() : "volume 50 mute 0";
        }

        /// <summary>Presses the keys and returns the volume state once it changed, or after 2 s.</summary>
        public static string VolumeAfter(string keys)
        {
            string before = Volume();
            Press(keys);
            PumpUntil(() => Volume() != before, 2000);
            Pump(300);
            return Volume();
        }
    }
}
