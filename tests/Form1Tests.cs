/*
 * Drives a live Form1 through the FormDriver helpers and checks its behaviour end to end.
 * StartEmpty clears the settings key and the Run value, then starts a fresh form, so each test
 * begins as a first run. StopForm shuts the form down, releasing its hotkeys and timer. Tests act
 * on controls by calling their protected On* methods, press keys system-wide, and pump the message
 * loop while they wait for timers or background work. StartUpTests checks the time label and the
 * settings reader without any window.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;
using static Volume_Controler.Tests.FormDriver;

namespace Volume_Controler.Tests
{
    /// <summary>
    /// The jobs of Form1, each started from an empty registry as the program starts.
    /// </summary>
    [TestFixture]
    public class Form1Tests
    {
        Form1 form;
        NotifyIcon icon;
        /// <summary>
        /// Counts balloon tips shown since the last Restart. The handler that Restart attaches does
        /// the counting.
        /// </summary>
        int balloons;
        /// <summary>
        /// Reads the same registry key the form writes, to check the settings it stores.
        /// </summary>
        Register reg = new Register();

        /// <summary>
        /// Used to read the form's extended style, with index -20 (GWL_EXSTYLE), in the start test.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [SetUp]
        public void StartEmpty()
        {
            // Clearing before the first start gives every test first-run defaults. form is set to
            // null so that Restart does not stop the form left from the previous test, which
            // TearDown already disposed.
            ClearRegistry();
            form = null;
            Restart();
        }

        [TearDown]
        public void StopForm()
        {
            Stop(form);
        }

        /// <summary>Starts Form1, after closing the one that runs, as a restart of the program does.</summary>
        void Restart()
        {
            if (form != null)
            {
                Stop(form);
            }
            form = Start();
            icon = Field<NotifyIcon>(form, "notifyIcon1");
            icon.BalloonTipShown += delegate { balloons++; };
            // Resetting after the handler is attached means only balloons raised from here on are
            // counted.
            balloons = 0;
        }

        T Get<T>(string name)
        {
            return Field<T>(form, name);
        }

        string Balloon()
        {
            return icon.BalloonTipTitle + ": " + icon.BalloonTipText;
        }

        /// <summary>Under Mono a balloon made off the UI thread is never painted.</summary>
        static bool BalloonsOnUiThread()
        {
            // Looks for a balloon window that was created on another thread. Such a window reports
            // InvokeRequired as true when checked from the test thread.
            foreach (Form open in Application.OpenForms)
            {
                if (open.GetType().Name == "BalloonWindow" && open.InvokeRequired)
                {
                    return false;
                }
            }
            return true;
        }

        [Test]
        public void StartWritesDefaultsRegistersHotkeysAndLeavesAltTab()
        {
            Assert.AreEqual(0, reg.GetRegistData("IsAutoClearRAM"));
            Assert.AreEqual(3, Convert.ToDouble(reg.GetRegistData("ClearRAMTimeNumber")));
            Assert.AreEqual(3600000, reg.GetRegistData("ClearRAMTimeName"));
            Assert.AreEqual("Alt", reg.GetRegistData("VolCtl"));
            Assert.AreEqual("Up", reg.GetRegistData("VolUp"));
            Assert.AreEqual("Down", reg.GetRegistData("VolDown"));
            Assert.AreEqual("NumPad0", reg.GetRegistData("VolMute"));
            // Hotkey1 to Hotkey3 hold the ids that RegisterHotkey returned. They must be distinct
            // and above 0, because 0 is what a failed registration returns.
            int[] ids = { Get<int>("Hotkey1"), Get<int>("Hotkey2"), Get<int>("Hotkey3") };
            CollectionAssert.AllItemsAreUnique(ids);
            Assert.That(ids, Has.All.GreaterThan(0));
            Assert.AreEqual("快捷音量控制: 音量增大： [Alt+Up]\r\n音量减小： [Alt+Down]\r\n静音：　　 [Alt+小键盘区0]", Balloon());
            Assert.AreEqual("快捷音量控制 1.0.0.0\r\nInnovation By Volume Controler Studio", icon.Text);
            // 0x80 is WS_EX_TOOLWINDOW, the bit that FormHelper.HideTabAltMenu sets.
            Assert.AreNotEqual(0, GetWindowLong(form.Handle, -20) & 0x80, "WS_EX_TOOLWINDOW");
        }

        [Test]
        public void EachHotkeyPressTakesOneStep()
        {
            // Volume() returns text such as "volume 50 mute 0". After Split, index 1 holds the
            // level and index 3 the mute flag.
            string[] start = Volume().Split(' ');
            int level = int.Parse(start[1]);
            // One Alt+Up press must raise the level by exactly 2, for example from 50 to 52.
            // Alt+Down brings it back to 50, and Alt+keypad 0 flips only the mute flag.
            Assert.AreEqual("volume " + (level + 2) + " mute " + start[3], VolumeAfter("alt+Up"));
            Assert.AreEqual("volume " + level + " mute " + start[3], VolumeAfter("alt+Down"));
            Assert.AreEqual("volume " + level + " mute " + (start[3] == "0" ? "1" : "0"), VolumeAfter("alt+KP_0"));
        }

        [Test]
        public void ModifierBoxesReRegisterAndNoneFallsBackToAlt()
        {
            // Checking checkBox1 adds Ctrl to the default Alt, so the stored VolCtl parses as Ctrl
            // | Alt. The old Alt-only registration must no longer fire.
            Click(Get<CheckBox>("checkBox1"));
            Assert.AreEqual(Form1.Hotkey.KeyFlags.Ctrl | Form1.Hotkey.KeyFlags.Alt,
                Enum.Parse(typeof(Form1.Hotkey.KeyFlags), reg.GetRegistData("VolCtl").ToString()));
            Assert.AreEqual("Ctrl+Alt", reg.GetRegistData("VolCtlStr"));
            string before = Volume();
            Assert.AreEqual(before, VolumeAfter("alt+Up"), "the old combination no longer fires");
            Assert.AreNotEqual(before, VolumeAfter("ctrl+alt+Up"));

            // After checkBox1 is unchecked, clicking checkBox2 would remove the last modifier. The
            // form is expected to keep the box checked and store Alt, so a key is never registered
            // without a modifier.
            Click(Get<CheckBox>("checkBox1"));
            Click(Get<CheckBox>("checkBox2"));
            Assert.IsTrue(Get<CheckBox>("checkBox2").Checked);
            Assert.AreEqual("Alt", reg.GetRegistData("VolCtlStr"));
            before = Volume();
            Assert.AreNotEqual(before, VolumeAfter("alt+Up"));
        }

        [Test]
        public void FunctionKeyNeedsAModifierElseItsDefaultComesBack()
        {
            TextBox up = Get<TextBox>("textUp");
            // F5 pressed with Control is accepted and stored as just F5. The hotkey then fires
            // with the current Alt modifier.
            Call(up, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.F5 | Keys.Control));
            Assert.AreEqual("F5", up.Text);
            Assert.AreEqual("F5", reg.GetRegistData("VolUp"));
            string before = Volume();
            Assert.AreNotEqual(before, VolumeAfter("alt+F5"));

            // A bare F5 with no modifier is rejected, and both the text box and the stored value
            // return to the default Up.
            Call(up, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.F5));
            Assert.AreEqual("Up", up.Text);
            Assert.AreEqual("Up", reg.GetRegistData("VolUp"));
        }

        [Test]
        public void ResetRestoresDefaultHotkeys()
        {
            // checkBox4 and a Shift+M mute key are changed first, so the reset has something to
            // undo.
            Click(Get<CheckBox>("checkBox4"));
            Call(Get<TextBox>("textMute"), "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.M | Keys.Shift));
            Get<Button>("buttonResetKeys").PerformClick();
            Assert.IsFalse(Get<CheckBox>("checkBox4").Checked);
            Assert.AreEqual("NumPad0", Get<TextBox>("textMute").Text);
            Assert.AreEqual("Alt", reg.GetRegistData("VolCtl"));
            Assert.AreEqual("NumPad0", reg.GetRegistData("VolMute"));
        }

        [Test]
        public void SettingsSurviveARestart()
        {
            // These clicks leave Ctrl and Shift checked and Alt unchecked. After the restart the
            // form must bring these back, together with End as the down key, a 7.5-minute interval
            // and automatic tidying turned on.
            Click(Get<CheckBox>("checkBox1"));
            Click(Get<CheckBox>("checkBox3"));
            Click(Get<CheckBox>("checkBox2"));
            Call(Get<TextBox>("textDown"), "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.End | Keys.Alt));
            Get<ComboBox>("timeList").SelectedItem = "分钟";
            Get<NumericUpDown>("timeNumber").Value = 7.5m;
            Click(Get<CheckBox>("cb_ifClearMem"));

            Restart();
            Assert.IsTrue(Get<CheckBox>("checkBox1").Checked);
            Assert.IsFalse(Get<CheckBox>("checkBox2").Checked);
            Assert.IsTrue(Get<CheckBox>("checkBox3").Checked);
            Assert.AreEqual("End", Get<TextBox>("textDown").Text);
            Assert.AreEqual("分钟", Get<ComboBox>("timeList").Text);
            Assert.AreEqual(7.5m, Get<NumericUpDown>("timeNumber").Value);
            Assert.IsTrue(Get<CheckBox>("cb_ifClearMem").Checked);
            Assert.IsTrue(Get<ToolStripMenuItem>("toolStripMenuAutoClearRAM").Checked);
            // 7.5 minutes ahead is never later than tomorrow, so the next-time label must use the
            // today or tomorrow form of StartUp.ConvertToTwitterTime.
            StringAssert.IsMatch("^　下次：(今天|明天) ", Get<ToolStripMenuItem>("toolStripMenuItemNextTime").Text);
            string before = Volume();
            Assert.AreNotEqual(before, VolumeAfter("ctrl+shift+Up"));
        }

        [Test]
        public void StartWithWindowsBoxAndMenuKeepTheRunValueInStep()
        {
            CheckBox box = Get<CheckBox>("checkBox5");
            ToolStripMenuItem item = Get<ToolStripMenuItem>("toolStripMenuItemStartUp");
            // On a first start the form writes its own assembly path as the Run value, so the box
            // and the tray item both start checked.
            Assert.AreEqual(typeof(Form1).Assembly.Location, RunValue());
            Assert.IsTrue(box.Checked && item.Checked);

            Click(box);
            Assert.IsNull(RunValue());
            Assert.IsFalse(item.Checked);

            Restart();
            Assert.IsNull(RunValue(), "a restart keeps it off");
            box = Get<CheckBox>("checkBox5");
            item = Get<ToolStripMenuItem>("toolStripMenuItemStartUp");
            Assert.IsFalse(box.Checked || item.Checked);
            // The tray item and the box change the same Run value, so a click on one must show in
            // the other.
            item.PerformClick();
            Assert.AreEqual(typeof(Form1).Assembly.Location, RunValue());
            Assert.IsTrue(box.Checked);
        }

        static object RunValue()
        {
            // ClearRegistry creates the Run key, so it exists here and run is not null.
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
            {
                return run.GetValue("Volume_Controler");
            }
        }

        [Test]
        public void TidyNowShowsFreedAndAvailableMemory()
        {
            Get<ToolStripMenuItem>("toolStripMenuClearRAM").PerformClick();
            Pump(100);
            Assert.AreEqual(1, balloons);
            // The pattern requires both numbers in MB. Group 2 is the available memory.
            Match shown = Regex.Match(Balloon(), "^快捷音量控制 - 内存整理: 已释放内存 (\\d+) MB\r\n当前可用内存 (\\d+) MB$");
            Assert.IsTrue(shown.Success, Balloon());
            // The expected value is the kernel's MemAvailable in kB divided by 1024. The delta
            // allows 10 percent, so a reading of 8000 MB tolerates 800 MB either way.
            Match meminfo = Regex.Match(File.ReadAllText("/proc/meminfo"), "MemAvailable: +(\\d+) kB");
            Assert.AreEqual(long.Parse(meminfo.Groups[1].Value) / 1024, long.Parse(shown.Groups[2].Value),
                long.Parse(meminfo.Groups[1].Value) / 1024 / 10);
        }

        [Test]
        public void AutoTidyRunsOnItsTimerUntilTurnedOffFromTheMenu()
        {
            // 0.1 minutes is 6 seconds, as the confirmation balloon states, so at least one tidy
            // falls inside the 9-second wait below.
            Get<ComboBox>("timeList").SelectedItem = "分钟";
            Get<NumericUpDown>("timeNumber").Value = 0.1m;
            Click(Get<CheckBox>("cb_ifClearMem"));
            Assert.AreEqual("快捷音量控制 - 内存整理: 已开启内存自动整理。\r\n间隔时间：6秒", Balloon());
            ToolStripMenuItem next = Get<ToolStripMenuItem>("toolStripMenuItemNextTime");
            Assert.IsTrue(next.Available);
            StringAssert.Contains("下次整理内存：", icon.Text);

            // Blanking the text makes the next change visible. The TextChanged handler records
            // whether that change came from a thread other than the UI thread.
            next.Text = "";
            bool offUiThread = false;
            next.TextChanged += delegate { offUiThread |= form.InvokeRequired; };
            // A balloon that starts with the freed-memory text shows that the timer ran a tidy.
            Assert.IsTrue(PumpUntil(() => icon.BalloonTipText.StartsWith("已释放内存"), 9000), Balloon());
            StringAssert.StartsWith("　下次：", next.Text);
            Assert.IsFalse(offUiThread, "next time set off the UI thread");
            Assert.IsTrue(BalloonsOnUiThread());

            // Turning the feature off from the tray menu must also uncheck the box, hide the
            // next-time item and store 0. The 7-second pump that follows covers more than one
            // 6-second interval.
            Get<ToolStripMenuItem>("toolStripMenuAutoClearRAM").PerformClick();
            Assert.IsFalse(Get<CheckBox>("cb_ifClearMem").Checked);
            Assert.IsFalse(next.Available);
            Assert.AreEqual(0, reg.GetRegistData("IsAutoClearRAM"));
            int shown = balloons;
            Pump(7000);
            Assert.AreEqual(shown, balloons, "no tidy after it was turned off");
        }

        [Test]
        public void ExternalIpIsLookedUpRefreshedCopiedAndItsChangeShown()
        {
            ToolStripMenuItem ip = Get<ToolStripMenuItem>("toolStripMenuItem_IP");
            ToolStripMenuItem copy = Get<ToolStripMenuItem>("ToolStripMenuItem_CopyIP");
            bool offUiThread = false;
            ip.TextChanged += delegate { offUiThread |= form.InvokeRequired; };
            Assert.IsTrue(PumpUntil(() => ip.Text == "127.0.0.1", 6000), ip.Text);
            Assert.IsTrue(copy.Available);

            copy.PerformClick();
            Assert.AreEqual("127.0.0.1", Clipboard.GetText());
            Assert.AreEqual("快捷音量控制 - 外网IP: 已将IP地址复制到剪贴板", Balloon());

            IWebProxy server = WebRequest.DefaultWebProxy;
            // Port 0 lets the system choose a free port. The listener accepts connections but
            // never answers them, so a request routed through it as a proxy can only end by timing
            // out.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
                Get<ToolStripMenuItem>("toolStripMenuItem_RefreshIP").PerformClick();
                // The test expects the failure balloon within 8 seconds, so the lookup request has
                // to time out before then.
                Assert.IsTrue(PumpUntil(() => Balloon() == "快捷音量控制 - 外网IP: 获取外网IP失败。", 8000), Balloon());
                Assert.AreEqual("获取外网IP失败。", ip.Text);
                Assert.IsTrue(BalloonsOnUiThread());
                Assert.IsFalse(copy.Available);
                StringAssert.StartsWith("上次：", Get<ToolStripMenuItem>("toolStripMenuItem_RefreshIP").ToolTipText);
            }
            finally
            {
                // Restoring the default proxy in finally means a failed assertion does not break
                // the lookups that come later.
                WebRequest.DefaultWebProxy = server;
                silent.Stop();
            }

            // Shortening timer2 to 200 ms forces a new lookup. It now succeeds, and because the
            // address changed from the failure text, an updated-IP balloon is expected.
            System.Timers.Timer every10Minutes = Get<System.Timers.Timer>("timer2");
            every10Minutes.Interval = 200;
            Assert.IsTrue(PumpUntil(() => Balloon() == "快捷音量控制 - 外网IP已更新: 127.0.0.1", 6000), Balloon());
            every10Minutes.Stop();
            Assert.IsFalse(offUiThread, "IP set off the UI thread");
        }

        [Test]
        public void AboutShowsNameVersionAndCompany()
        {
            string shown = null;
            // A message box blocks until it is closed. This WinForms timer ticks inside the box's
            // modal loop, reads the dialog's caption and its msgbox_text field, and closes it.
            Timer reader = new Timer();
            reader.Interval = 200;
            reader.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        reader.Stop();
                        shown = open.Text + ": " + Field<string>(open, "msgbox_text");
                        open.Close();
                        return;
                    }
                }
            };
            reader.Start();
            // Find with false searches only the top-level items of the tray menu.
            Get<ContextMenuStrip>("contextMenuStrip1").Items.Find("toolStripMenuItemSWName", false)[0].PerformClick();
            reader.Dispose();
            Assert.AreEqual("关于: 快捷音量控制 1.0.0.0\r\nInnovation By Volume Controler Studio", shown);
        }

        [Test]
        public void TrayAndButtonsToggleTheWindowAndClosingOnlyHidesIt()
        {
            form.Visible = false;
            // A double-click on the tray icon must show the hidden form in the normal window
            // state.
            Call(icon, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.IsTrue(form.Visible);
            Assert.AreEqual(FormWindowState.Normal, form.WindowState);

            Get<ToolStripMenuItem>("toolStripMenuItemShowHide").PerformClick();
            Assert.IsFalse(form.Visible);
            StringAssert.StartsWith("音量增大", icon.BalloonTipText);

            // After Close the form must be neither disposed nor hidden.
            form.Close();
            Assert.IsFalse(form.IsDisposed);
            Assert.IsTrue(form.Visible);

            Get<Button>("buttonHide").PerformClick();
            Assert.IsFalse(form.Visible);
        }

        [Test]
        public void ExitEndsTheProgram()
        {
            // The exit button is clicked from a timer inside Application.Run, so it ends a real
            // message loop. Run returns only after the form has closed, and the form must then be
            // disposed. Hiding the icon first keeps it from staying in the tray.
            icon.Visible = false;
            Timer exit = new Timer();
            exit.Interval = 100;
            exit.Tick += delegate { exit.Stop(); Get<Button>("buttonExit").PerformClick(); };
            exit.Start();
            Application.Run(form);
            Assert.IsTrue(form.IsDisposed);
        }

        [Test]
        public void LinkOpensTheWebSite()
        {
            // A throwaway shell script, set as BROWSER, writes the address it receives to a file.
            // The test reads that file to see which address the link opened.
            string opened = Path.Combine(Path.GetTempPath(), "opened-" + Guid.NewGuid());
            string browser = opened + ".sh";
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            LinkLabel link = Get<LinkLabel>("linkLabel1");
            Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
            Assert.IsTrue(PumpUntil(() => File.Exists(opened), 5000));
            Assert.AreEqual("http://www.vendor-site.example/", File.ReadAllText(opened).Trim());
        }

        [Test]
        public void DraggingTheBodyMovesTheWindow()
        {
            System.Drawing.Point start = form.Location;
            // A point 5 pixels inside the bottom-right client corner is pressed, moved by (40, 30)
            // and released. The window must move by that same offset.
            System.Drawing.Point body = form.PointToScreen(new System.Drawing.Point(form.ClientSize.Width - 5, form.ClientSize.Height - 5));
            foreach (string step in new[] { "mousemove " + body.X + " " + body.Y + " mousedown 1",
                "mousemove " + (body.X + 40) + " " + (body.Y + 30), "mouseup 1" })
            {
                System.Diagnostics.Process.Start("xdotool", step).WaitForExit();
                Pump(200);
            }
            Assert.AreEqual(new System.Drawing.Point(start.X + 40, start.Y + 30), form.Location);
        }

        [Test]
        public void HoverShowsTheHotkeyBalloonOncePerShowing()
        {
            // Closing the earlier balloon first is what lets the first mouse move show one. A
            // second move while that balloon is up must not show another.
            Call(icon, "OnBalloonTipClosed", EventArgs.Empty);
            Call(icon, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            Assert.AreEqual(1, balloons);
            StringAssert.StartsWith("快捷音量控制: 音量增大： [Alt+Up]", Balloon());
            Call(icon, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            Assert.AreEqual(1, balloons);
        }
    }

    /// <summary>
    /// The rules under the jobs that need no window: time texts and missing settings.
    /// </summary>
    [TestFixture]
    public class StartUpTests
    {
        [Test]
        public void NextTimeReadsTodayTomorrowOrTheDate()
        {
            // Times are offsets from today's midnight. 23:59 is the last minute labeled today, and
            // 00:05 the next day is labeled tomorrow. Two days out falls back to the month-day
            // form, whose M and d have no leading zero.
            DateTime today = DateTime.Today;
            Assert.AreEqual("今天 23:59", StartUp.ConvertToTwitterTime(today.AddMinutes(23 * 60 + 59)));
            Assert.AreEqual("明天 00:05", StartUp.ConvertToTwitterTime(today.AddDays(1).AddMinutes(5)));
            DateTime later = today.AddDays(2).AddHours(9);
            Assert.AreEqual(later.Month + "月" + later.Day + "日 09:00", StartUp.ConvertToTwitterTime(later));
        }

        [Test]
        public void MissingSettingIsNull()
        {
            // The write of VolCtl creates the key, so the second check covers a missing value
            // inside an existing key rather than a missing key.
            ClearRegistry();
            Assert.IsNull(new Register().GetRegistData("VolCtl"));
            new Register().WTRegedit("VolCtl", "Alt");
            Assert.IsNull(new Register().GetRegistData("VolUp"));
        }
    }
}
