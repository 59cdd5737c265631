/*
 * A tray tool that changes system volume through three global hotkeys sharing one modifier set,
 * and can also clear memory on a schedule and look up the external IP. Form1_Load restores saved
 * keys and settings through reg, writes defaults that are missing, then calls setVariable, which
 * recomputes the clearing interval and re-registers and saves the hotkeys, and then setCheckbox,
 * which syncs the controls and thereby starts auto clearing if it was on. Each hotkey press
 * reaches OnHotkey, which sends a WM_APPCOMMAND volume message to this form's own handle. Timer
 * and worker-thread callbacks reach the menu, tooltip and balloon only through RunOnUIThread or
 * ShowBallonTip2. Closing the window hides it instead, except when Windows shuts down.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Timers;

namespace Volume_Controler
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// WM_APPCOMMAND carries its command in the high word of lParam, which is why the volume
        /// methods shift the command codes left by 16.
        /// </summary>
        const uint WM_APPCOMMAND = 0x319;
        /// <summary>
        /// Shifted into the high word, volume up becomes 0xA &lt;&lt; 16 = 0xA0000.
        /// </summary>
        const uint APPCOMMAND_VOLUME_UP = 0xA;
        const uint APPCOMMAND_VOLUME_DOWN = 0x9;
        const uint APPCOMMAND_VOLUME_MUTE = 0x8;
        
        /// <summary>
        /// Used only to send WM_APPCOMMAND to this form's own handle; the call returns after the
        /// message has been processed.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);

        //热键
        private Hotkey.KeyFlags KeyFlag = Hotkey.KeyFlags.Alt;
        /// <summary>
        /// The modifier names joined with "+", such as "Ctrl+Alt"; it must stay in step with
        /// KeyFlag, because setCheckbox rebuilds the checkboxes from it by substring search and
        /// setPop puts it in the balloon.
        /// </summary>
        private string KeyText = "Alt";
        /// <summary>
        /// These defaults apply on first start and after a reset; otherwise Form1_Load replaces
        /// them with the saved keys.
        /// </summary>
        private Keys Key1 = Keys.Up, Key2 = Keys.Down, Key3 = Keys.NumPad0;
        /// <summary>
        /// Replaced with a new instance on every setHotKey call, after the old one's registrations
        /// are released.
        /// </summary>
        private Hotkey hotkey;
        /// <summary>
        /// The ids returned by RegisterHotkey; OnHotkey compares the incoming id with them to
        /// choose the action.
        /// </summary>
        int Hotkey1, Hotkey2, Hotkey3;

        //变量
        private string SoftWareName = About.AssemblyTitle;
        private string version = About.AssemblyVersion;
        private string RegName = About.AssemblyProduct;
        /// <summary>
        /// Set by setVariable from the assembly location and used as the program path for the
        /// start-with-Windows entry.
        /// </summary>
        private string ExePath = "";
        /// <summary>
        /// Loaded from the saved value in setVariable and changed by the auto-clear checkbox;
        /// ShowNextClearRAMTime reads it to choose what to show.
        /// </summary>
        private bool IsAutoClearRAM = false;      //是否开启自动整理内存
        /// <summary>
        /// Field initializers run in textual order, so this timer is built from TimeCircle's
        /// default value; it is replaced in StartAutoClearRAM before it is ever started.
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer(TimeCircle);

        /// <summary>
        /// In milliseconds; setVariable overwrites it with the saved count times the saved unit,
        /// for example 3 × 3600000 = 10800000 (3 hours).
        /// </summary>
        static double TimeCircle = 10000;        //自动整理内存的时间锁 (默认10秒)
        /// <summary>
        /// 600000 ms is 10 minutes between automatic IP lookups.
        /// </summary>
        static double TimeCircle2 = 600000;       //自动刷新外网IP的时间锁 (默认10分钟)
        /// <summary>
        /// Replaced in Form1_Load by a new timer with the same interval before it is started.
        /// </summary>
        System.Timers.Timer timer2 = new System.Timers.Timer(TimeCircle2);

        /// <summary>
        /// Created afresh by each StartAutoClearRAM; it only runs StartClearRAMTimer and then ends.
        /// </summary>
        Thread th;
        /// <summary>
        /// Runs one IP lookup; a new thread is made at load and on each refresh click.
        /// </summary>
        Thread th2;

        /// <summary>
        /// The last IP text fetched; while it is empty no "changed" balloon is shown, so the first
        /// automatic lookup stays silent.
        /// </summary>
        private string SavedIP = "";
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every saved setting is read with GetRegistData and written with WTRegedit through this
        /// instance; a null read is treated as a missing value.
        /// </summary>
        Register reg = new Register();
        /// <summary>
        /// Keeps mouse movement over the tray icon from re-showing the balloon on each move; the
        /// shown and closed events keep it in step with the balloon.
        /// </summary>
        bool BallShowing = false;
        private void Form1_Load(object sender, EventArgs e)
        {
            //根据Win8与否设置图标
            if (StartUp.IsWin8Up())
            {
                this.notifyIcon1.Icon = Volume_Controler.Properties.Resources.title1;
            }
            else
            {
                this.notifyIcon1.Icon = Volume_Controler.Properties.Resources.title;
            }

            //判断是否存在注册表
            // Nothing is saved before the first start, the only one that turns start with Windows
            // on.
            bool FirstStart = reg.GetRegistData("VolCtl") == null;
            if (!FirstStart) //如果存在
            {
                // Each saved value is read back as text and parsed to its enum, for example "Up"
                // gives Keys.Up.
                KeyFlag = (Hotkey.KeyFlags)Enum.Parse(typeof(Hotkey.KeyFlags), reg.GetRegistData("VolCtl").ToString());
            
                KeyText = reg.GetRegistData("VolCtlStr").ToString();
                Key1 = (Keys)Enum.Parse(typeof(Keys), reg.GetRegistData("VolUp").ToString());
                Key2 = (Keys)Enum.Parse(typeof(Keys), reg.GetRegistData("VolDown").ToString());
                Key3 = (Keys)Enum.Parse(typeof(Keys), reg.GetRegistData("VolMute").ToString());
            }
            
            // Only a missing value is written, with the default 0, so a saved choice survives
            // restarts.
            if (reg.GetRegistData("IsAutoClearRAM") == null)
            {
                reg.WTRegedit("IsAutoClearRAM", IsAutoClearRAM ? 1 : 0);
            }
            // If either part is missing both are rewritten, giving 3 × 3600000 ms = 3 hours.
            if (reg.GetRegistData("ClearRAMTimeNumber") == null || reg.GetRegistData("ClearRAMTimeName") == null)
            {
                reg.WTRegedit("ClearRAMTimeNumber", 3D);
                reg.WTRegedit("ClearRAMTimeName", 3600000); //按照单位为分钟来储存,默认*3,为3小时
            }

            //各种初始化
            setVariable();
            // Later starts keep the user's choice, which setCheckbox shows.
            if (FirstStart)
            {
                appStartUp(true);
            }
            // Must follow setVariable, because it reads IsAutoClearRAM and the keys that
            // setVariable and the block above have set.
            setCheckbox(); //初始化Checkbox和textbox
            // Shows the current hotkeys once at start.
            ShowBallonTip();
            //缩小窗口
            WindowState = FormWindowState.Minimized;
            
            FormHelper.HideTabAltMenu(this.Handle); //将Alt+Tab按钮隐藏

            // The first lookup runs on its own thread so a slow download does not block the form
            // from loading.
            th2 = new Thread(new ThreadStart(GetIPAuto));
            th2.Start();
            // System.Timers.Timer raises Elapsed on a thread-pool thread and repeats by default,
            // so GetIPAuto runs every 10 minutes off the UI thread.
            timer2 = new System.Timers.Timer(TimeCircle2);
            timer2.Elapsed += new ElapsedEventHandler(timer2_Elapsed); //委托
            timer2.Start();
        }

        /// <summary>
        /// 初始化内存清理设置
        /// </summary>
        private void InitClearMemorySettings()
        {
        }

        /// <summary>
        /// A new timer is built with the current TimeCircle each time, so a changed interval only
        /// applies through a stop and restart. The timer_Elapsed handler is attached here;
        /// DoClearRAM is attached by StartClearRAMTimer on thread th.
        /// </summary>
        private void StartAutoClearRAM()
        {
            timer = new System.Timers.Timer(TimeCircle);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed); //委托
            th = new Thread(new ThreadStart(StartClearRAMTimer));
            th.Start();
        }

        /// <summary>
        /// Must be called only after StartAutoClearRAM, because th is null until then.
        /// </summary>
        private void StopAutoClearRAM()
        {
            // The old timer is stopped and disposed so that only the one built by the next
            // StartAutoClearRAM fires.
            timer.Stop();
            timer.Close();
            timer.Dispose();
            th.Abort();
        }

        /// <summary>
        /// Called at load and after every key or modifier change, so each change is registered and
        /// saved at once; it also recomputes TimeCircle from the saved values.
        /// </summary>
        private void setVariable()
        {
            //窗口Text
            this.Text = SoftWareName;
            //菜单
            contextMenuStrip1.Items.Find("toolStripMenuItemSWName", false)[0].Text = "关于 " + SoftWareName;
            //文件位置
            ExePath = this.GetType().Assembly.Location;

            // Stored as 1 or 0; anything else reads as off.
            IsAutoClearRAM = Convert.ToInt32(reg.GetRegistData("IsAutoClearRAM")) == 1;
            // Count times milliseconds per unit, for example 0.5 × 60000 = 30000 ms for half a
            // minute.
            TimeCircle = Convert.ToDouble(reg.GetRegistData("ClearRAMTimeNumber"))
                * Convert.ToInt32(reg.GetRegistData("ClearRAMTimeName"));

            //tooltip
            notifyIcon1.Text = About.AssemblyTitle + " " + About.AssemblyVersion +
                "\r\nInnovation By " + About.AssemblyCompany;
            
            //各种设置
            setHotKey();
        }

        /// <summary>
        /// The hotkeys all use the same modifier flags and differ only in the key.
        /// </summary>
        private void setHotKey()
        {
            //注销热键
            if (hotkey != null)
            {
                // The old combinations are released first, so the same or changed combinations can
                // be registered again.
                hotkey.UnregisterHotkeys();
            }

            // All three registrations go through one instance, so OnHotkey is subscribed once;
            // each extra += would run the action again for the same press.
            hotkey = new Hotkey(Handle);
            //registering the hotkey
            Hotkey1 = hotkey.RegisterHotkey(Key1, KeyFlag);
            //add a event handler for the hotket press
            hotkey.OnHotkey += OnHotkey;
            Hotkey2 = hotkey.RegisterHotkey(Key2, KeyFlag);
            Hotkey3 = hotkey.RegisterHotkey(Key3, KeyFlag);
            // Saving here means every change made through setVariable is restored on the next
            // start.
            reg.WTRegedit("VolCtl", KeyFlag);
            reg.WTRegedit("VolCtlStr", KeyText);
            reg.WTRegedit("VolUp", Key1);
            reg.WTRegedit("VolDown", Key2);
            reg.WTRegedit("VolMute", Key3);
        }

        /// <summary>
        /// 初始化Checkbox和textbox
        /// </summary>
        private void setCheckbox()
        {
            //checkBox控制
            if (KeyText.IndexOf("Ctrl") >= 0)
            {
                // Ctrl, Shift and Win are only ever ticked here; the designer leaves them
                // unticked.
                checkBox1.Checked = true;
            }
            // Alt is ticked in the designer, so it is cleared when the saved keys have no Alt.
            checkBox2.Checked = KeyText.IndexOf("Alt") >= 0;
            if (KeyText.IndexOf("Shift") >= 0)
            {
                checkBox3.Checked = true;
            }
            if (KeyText.IndexOf("Win") >= 0)
            {
                checkBox4.Checked = true;
            }
            //textBox控制
            this.textUp.Text = Key1.ToString();
            this.textDown.Text = Key2.ToString();
            this.textMute.Text = Key3.ToString();

            //开机启动
            if (StartUp.isWhenStart(RegName, ExePath))
            {
                // Only set when the entry exists; setting Checked raises CheckedChanged, so
                // appStartUp(true) writes the same entry again.
                this.checkBox5.Checked = true;
                this.toolStripMenuItemStartUp.Checked = true;
            }

            // The unit is stored as milliseconds per unit: 3600000 shows hours, any other value
            // minutes. Setting Text raises SelectedIndexChanged, so ClearMemName_TimeChanged saves
            // the ratio and recomputes TimeCircle; the timer is not restarted because the
            // auto-clear box is still unticked here.
            timeList.Text = Convert.ToInt32(reg.GetRegistData("ClearRAMTimeName")) == 3600000 ? "小时" : "分钟";
            // Raises ValueChanged, which recomputes TimeCircle from the value and unit; the saved
            // value has to lie within the control's 0.1 to 60 range or NumericUpDown throws
            // ArgumentOutOfRangeException.
            timeNumber.Value = Convert.ToDecimal(reg.GetRegistData("ClearRAMTimeNumber"));
            // Ticking the box raises cb_ifClearMem_CheckedChanged, which starts the timer, so auto
            // clearing resumes at startup with the TimeCircle set by the two lines above.
            cb_ifClearMem.Checked = IsAutoClearRAM;
        }

        /// <summary>
        /// Builds the balloon from the current keys, for example KeyText "Ctrl+Alt" and Key1 Up
        /// give "[Ctrl+Alt+Up]".
        /// </summary>
        private void setPop()
        {
            this.notifyIcon1.BalloonTipTitle = SoftWareName;
            this.notifyIcon1.BalloonTipText = "音量增大： [" + KeyText
                //Keys.Add -- 小键盘的加
                + "+" + Key1 + "]\r\n音量减小： [" + KeyText + "+" + Key2 + "]\r\n静音：　　 [" + KeyText
                + "+" + Key3 + "]";
            // Numeric-keypad keys are shown with a Chinese label, so "NumPad0" becomes "小键盘区0".
            this.notifyIcon1.BalloonTipText = this.notifyIcon1.BalloonTipText.Replace("NumPad", "小键盘区");
        }

        /// <summary>
        /// 按键事件
        /// </summary>
        /// <param name="HotkeyID"></param>
        public void OnHotkey(int HotkeyID)
        {
            // An id matching none of the three does nothing.
            if (HotkeyID == Hotkey1)
            {
                VolumeUp();
            }
            else if (HotkeyID == Hotkey2)
            {
                VolumeDown();
            }
            else if (HotkeyID == Hotkey3)
            {
                VolumeMute();
            }
        }

        //Button事件
        private void button1_Click(object sender, EventArgs e)
        {
            VolumeUp();
        }

 

        private void button2_Click(object sender, EventArgs e)
        {
            VolumeDown();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            VolumeMute();
        }


        //右下角提示
        private void ShowBallonTip()
        {
            // The text is rebuilt each time so the balloon shows the keys as they are now.
            setPop();
            notifyIcon1.ShowBalloonTip(0);
        }

        //以下为系统音量控制函数


        private void VolumeUp()
        {
            // lParam holds the command in its high word, 0xA << 16 = 0xA0000 here; wParam is
            // passed as it stands.
            SendMessage(this.Handle, WM_APPCOMMAND, 0x30292, APPCOMMAND_VOLUME_UP << 16);
        }

 

        private void VolumeDown()
        {
            SendMessage(this.Handle, WM_APPCOMMAND, 0x30292, APPCOMMAND_VOLUME_DOWN << 16);
        }

        private void VolumeMute()
        {
            SendMessage(this.Handle, WM_APPCOMMAND, 0x200EB0, APPCOMMAND_VOLUME_MUTE << 16);
        }



        private void ToolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            // Close alone would be cancelled by Form1_FormClosing and only hide the window;
            // disposing first destroys the window, so Close no longer reaches that handler.
            this.Dispose();
            this.Close();
        }


        private void notifyIcon1_MouseUp(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// 鼠标滑过图标
        /// </summary>
        private void notifyIcon1_MouseMove(object sender, MouseEventArgs e)
        {
            // The balloon is shown once per hover until it closes and clears the flag.
            if (this.BallShowing == false)
            {
                ShowBallonTip();
                this.BallShowing = true;
            }
        }
        private void notifyIcon1_BalloonTipClosed(object sender, EventArgs e)
        {
            BallShowing = false;
        }

        private void notifyIcon1_BalloonTipShown(object sender, EventArgs e)
        {
            BallShowing = true;
        }

        #region//===========自定义函数======

        /// <summary>
        /// 关于……
        /// </summary>
        private void about()
        {
            MessageBox.Show(this, SoftWareName + " " + version +
                "\r\nInnovation By " + About.AssemblyCompany, "关于",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion

        #region//===========菜单=============

        private void toolStripMenuItemSWName_Click(object sender, EventArgs e)
        {
            about();
        }
        #endregion
        #region//============表单的各种设置和选项=============

        /// <summary>
        /// Every close except a Windows shutdown is cancelled and turned into a show/hide toggle.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            //触发关机事件,不执行任何操作
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                // A close from the window's own button finds it visible, so the toggle hides it
                // and shows the hotkey balloon.
                ShowHideForm();
                e.Cancel = true;
            }
        }

        #endregion

        #region//========================一堆事件,就这样吧……
        //快捷键相关========================

        private void textUp_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // getKeyStr gives an empty string unless a modifier is held or the key is a Win key;
            // then the default key is put back. For example, Ctrl+PageUp sets PageUp, while PageUp
            // alone falls back to Up.
            this.textUp.Text = getKeyStr(e);
            // Only the key code is kept; the modifiers come from the checkboxes, not from the keys
            // held while typing.
            this.Key1 = e.KeyCode;
            if (this.textUp.Text == "")
            {
                this.textUp.Text = "Up";
                this.Key1 = Keys.Up;
            }
            // setVariable re-registers and saves at once, so the new key works straight away.
            setVariable();
        }

        private void textDown_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.textDown.Text = getKeyStr(e);
            this.Key2 = e.KeyCode;
            if (this.textDown.Text == "")
            {
                this.textDown.Text = "Down";
                this.Key2 = Keys.Down;
            }
            setVariable();
        }

        private void textMute_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.textMute.Text = getKeyStr(e);
            this.Key3 = e.KeyCode;
            if (this.textMute.Text == "")
            {
                this.textMute.Text = "NumPad0";
                this.Key3 = Keys.NumPad0;
            }
            setVariable();
        }

        private string getKeyStr(PreviewKeyDownEventArgs e)
        {
            string Text = "";
            // This is the same as Alt, Control or Shift held, or the key being LWin or RWin.
            if (!(!e.Alt && !e.Control && !e.Shift && e.KeyCode != Keys.LWin) || e.KeyCode == Keys.RWin)
            {
                Text = e.KeyCode.ToString();
            }
            return Text;
        }


        //=======修改选项事件=========================

        private void buttonSetKeys_Click(object sender, EventArgs e)
        {
            //设置组合键 
            if (!checkBox1.Checked && !checkBox2.Checked && !checkBox3.Checked && !checkBox4.Checked)
            {
                // With no box ticked, Alt is forced back on, so the modifier set is never empty.
                checkBox2.Checked = true;
                this.KeyFlag = Hotkey.KeyFlags.Alt;
                this.KeyText = "Alt";
            }
            else
            {
                // Flags and text are built in the fixed order Ctrl, Alt, Shift, Win; with Ctrl and
                // Win ticked, KeyFlag becomes Ctrl|Win and KeyText "Ctrl+Win".
                Hotkey.KeyFlags key1, key2, key3, key4;
                //keyary判断翻译
                key1 = 0;
                key2 = 0;
                key3 = 0;
                key4 = 0;
                if (checkBox1.Checked)
                {
                    key1 = Hotkey.KeyFlags.Ctrl;
                }
                if (checkBox2.Checked)
                {
                    key2 = Hotkey.KeyFlags.Alt;
                }
                if (checkBox3.Checked)
                {
                    key3 = Hotkey.KeyFlags.Shift;
                }
                if (checkBox4.Checked)
                {
                    key4 = Hotkey.KeyFlags.Win;
                }
                //text翻译
                string KeyComText = "";
                Hotkey.KeyFlags key = 0;

                if (key1 != 0)
                {
                    key |= key1;
                    KeyComText += "Ctrl+";
                }
                if (key2 != 0)
                {
                    key |= key2;
                    KeyComText += "Alt+";
                }
                if (key3 != 0)
                {
                    key |= key3;
                    KeyComText += "Shift+";
                }
                if (key4 != 0)
                {
                    key |= key4;
                    KeyComText += "Win+";
                }
                if (KeyComText.Length > 0)
                {
                    // Drops the trailing "+" left by the loop of appends.
                    KeyComText = KeyComText.Remove(KeyComText.Length - 1);
                }
                KeyFlag = key;
                KeyText = KeyComText;
            }
            setVariable();
        }

        /// <summary>
        /// Setting Checked in code raises CheckedChanged, not Click, so buttonSetKeys_Click does
        /// not run and the flags are set directly below.
        /// </summary>
        private void buttonResetKeys_Click(object sender, EventArgs e)
        {
            this.checkBox1.Checked = false;
            this.checkBox2.Checked = true;
            this.checkBox3.Checked = false;
            this.checkBox4.Checked = false;
            this.textUp.Text = "Up";
            this.textDown.Text = "Down";
            this.textMute.Text = "NumPad0";
            //---------------------------
            this.KeyFlag = Hotkey.KeyFlags.Alt;
            this.KeyText = "Alt";
            this.Key1 = Keys.Up;
            this.Key2 = Keys.Down;
            this.Key3 = Keys.NumPad0;
            setVariable();
        }
        #endregion
        #region//===================开机自动启动相关================

        /// <summary>
        /// The box and the tray menu item mirror each other through appStartUp. Ticking the box
        /// calls appStartUp(true), which ticks the menu item; its CheckedChanged calls
        /// appStartUp(true) again, but both are already ticked, so no further events follow.
        /// </summary>
        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            appStartUp(checkBox5.Checked);
        }
        private void toolStripMenuItemStartUp_CheckedChanged(object sender, EventArgs e)
        {
            appStartUp(toolStripMenuItemStartUp.Checked);
        }

        /// <summary>
        /// Writes or removes the start-with-Windows entry, then sets both controls to match.
        /// </summary>
        private void appStartUp(bool ifStart)
        {
            if (ifStart)
            {
                StartUp.runWhenStart(true, RegName, ExePath);
                toolStripMenuItemStartUp.Checked = true;
                checkBox5.Checked = true;
            }
            else
            {
                StartUp.runWhenStart(false, RegName, ExePath);
                toolStripMenuItemStartUp.Checked = false;
                checkBox5.Checked = false;
            }
        }

        #endregion

        #region//======================官网===============

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.vendor-site.example/");
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Mono 6.8 on Linux does not hand a URL on to xdg-open by itself.
                Process.Start("xdg-open", "http://www.vendor-site.example/");
            }
        }

        #endregion

        //进度条
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            
        }

        private void buttonHide_Click(object sender, EventArgs e)
        {
            ShowHideForm();
        }

        /// <summary>
        /// The form starts minimized, so the first call counts it as hidden and shows it.
        /// </summary>
        private void ShowHideForm()
        {
            if (!this.Visible || WindowState == FormWindowState.Minimized)
            {
                this.Visible = true;
                WindowState = FormWindowState.Normal;
                // Cleared so the next hover over the tray icon shows the balloon again.
                BallShowing = false;
            }
            else
            {
                this.Visible = false;
                // Hiding shows the balloon so the hotkeys are visible once more.
                ShowBallonTip();
            }
        }

        private void ShowBallonTip2(string title, string info)
        {
            // The timers and the IP threads call this too; the balloon is shown on the UI thread.
            RunOnUIThread(() => {
                // An empty title leaves just the program name; "内存整理" gives the name followed by "
                // - 内存整理".
                this.notifyIcon1.BalloonTipTitle = SoftWareName + (title == "" ? "" : " - " + title);
                this.notifyIcon1.BalloonTipText = info;
                notifyIcon1.ShowBalloonTip(0);
            });
        }

        /// <summary>
        /// The timers and the IP threads change the menu, the tooltip and the balloon through this,
        /// so the change is made on the UI thread.
        /// </summary>
        private void RunOnUIThread(Action action)
        {
            // True on timer and worker threads; BeginInvoke queues the action on the UI thread
            // without waiting, so the caller goes on before the change is made.
            if (InvokeRequired)
            {
                BeginInvoke(action);
                return;
            }
            action();
        }

        /// <summary>
        /// Runs on thread th. After this, each Elapsed runs both timer_Elapsed and DoClearRAM every
        /// TimeCircle milliseconds, because AutoReset makes the timer repeat.
        /// </summary>
        private void StartClearRAMTimer()
        {
            timer.Elapsed += new ElapsedEventHandler(DoClearRAM);  // 执行内存整理
            timer.AutoReset = true;
            timer.Start();
        }

        /// <summary>
        /// 计时器,定时整理内存
        /// </summary>
        private void DoClearRAM(object source, ElapsedEventArgs e)
        {
            // Raised on a thread-pool thread; ShowBallonTip2 hands the balloon to the UI thread.
            ShowBallonTip2("内存整理", ClearRAM.ClearMemory());
        }

        #region 内存自动整理相关
        private void cb_ifClearMem_CheckedChanged(object sender, EventArgs e)
        {
            // The menu item has no CheckOnClick; its click toggles this box, and the tick is
            // mirrored here.
            toolStripMenuAutoClearRAM.Checked = cb_ifClearMem.Checked;
            // Saved as 1 or 0, the form setVariable reads back.
            reg.WTRegedit("IsAutoClearRAM", cb_ifClearMem.Checked ? 1 : 0);
            IsAutoClearRAM = cb_ifClearMem.Checked;

            // This runs before StartAutoClearRAM but uses the same TimeCircle, so the time shown
            // matches the new timer.
            ShowNextClearRAMTime();

            if (cb_ifClearMem.Checked)
            {
                //开启定时清除内存
                StartAutoClearRAM();
                // ConvertToTimeSize shows the interval, for example 10800000 ms as "3小时".
                ShowBallonTip2("内存整理", (StartUp.IsWin8Up() ? "🚀 " : "") + "已开启内存自动整理。\r\n" + 
                    (StartUp.IsWin8Up() ? "⏰ " : "") + "间隔时间：" + ConvertToTimeSize((long)TimeCircle));
            }
            else
            {
                //停止clear memory
                StopAutoClearRAM(); 
                ShowBallonTip2("内存整理", "自动内存整理已停止。");
            }
        }

        /// <summary>
        /// Refreshes the next-run time after each firing.
        /// </summary>
        private void timer_Elapsed(object sender, EventArgs e) {
            // Raised on a thread-pool thread.
            RunOnUIThread(ShowNextClearRAMTime);
        }
                
        /// <summary>
        /// The unit's milliseconds default to 3600000 when the unit box shows neither unit. For
        /// example, 1.5 with minutes gives 1.5 × 60000 = 90000 ms.
        /// </summary>
        private void ClearMemNumber_TimeChanged(object sender, EventArgs e)
        {
            //保存到注册表
            reg.WTRegedit("ClearRAMTimeNumber", timeNumber.Value);

            //更改时间锁值
            int TimeRatio = 3600000;
            if (timeList.Text == "小时") {
                TimeRatio = 3600000;
            } else if (timeList.Text == "分钟") {
                TimeRatio = 60000;
            }

            TimeCircle = (double)timeNumber.Value * TimeRatio;   //按照单位为分钟来计算

            // A running timer keeps its old interval, so it is stopped and rebuilt with the new
            // TimeCircle.
            if (cb_ifClearMem.Checked) //如果处于开启状态，则需要更改执行时间为最新
            {
                StopAutoClearRAM();
                StartAutoClearRAM();
                ShowNextClearRAMTime();
            }
        }

        /// <summary>
        /// Saves the unit as milliseconds per unit, the form setCheckbox and setVariable expect.
        /// </summary>
        private void ClearMemName_TimeChanged(object sender, EventArgs e)
        {
            int TimeRatio = 3600000;
            if (timeList.Text == "小时")
            {
                TimeRatio = 3600000;
            }
            else if (timeList.Text == "分钟")
            {
                TimeRatio = 60000;
            }
            //保存到注册表
            reg.WTRegedit("ClearRAMTimeName", TimeRatio);

            //更改时间锁值
            TimeCircle = (double)timeNumber.Value * TimeRatio;   //按照单位为分钟来计算

            if (cb_ifClearMem.Checked) //如果处于开启状态，则需要更改执行时间为最新
            {
                StopAutoClearRAM();
                StartAutoClearRAM();
                ShowNextClearRAMTime();
            }
        }

        /// <summary>
        /// The time shown is now plus TimeCircle; it is called right after a start or restart, so
        /// it matches the new timer's first firing.
        /// </summary>
        private void ShowNextClearRAMTime() {
            string NextTime = StartUp.ConvertToTwitterTime(DateTime.Now.AddMilliseconds(TimeCircle));
            if (IsAutoClearRAM)
            {
                this.toolStripMenuItemNextTime.Text = "　下次：" + NextTime;
                this.toolStripMenuItemNextTime.Visible = true;
            }
            else
            {
                // Hidden while auto clearing is off.
                this.toolStripMenuItemNextTime.Text = "　下次：未启动";
                this.toolStripMenuItemNextTime.Visible = false;
            }

            //tooltip
            notifyIcon1.Text = About.AssemblyTitle + " " + About.AssemblyVersion +
                "\r\n" + (IsAutoClearRAM ? "下次整理内存：" + NextTime : "Innovation By " + About.AssemblyCompany);
        }

        /// <summary>
        /// Going through the checkbox runs the same start/stop, save and balloon logic as ticking
        /// it.
        /// </summary>
        private void toolStripMenuAutoClearRAM_Click(object sender, EventArgs e)
        {
            cb_ifClearMem.Checked = !cb_ifClearMem.Checked;
        }

        /// <summary>
        /// Runs on the UI thread and shows the same result balloon as a timed clear.
        /// </summary>
        private void toolStripMenuClearRAM_Click(object sender, EventArgs e)
        {
            ShowBallonTip2("内存整理", ClearRAM.ClearMemory());
        }

        #endregion
        #region 可拖动窗体
        /// <summary>
        /// Lets the borderless area of the form be dragged with the left mouse button.
        /// </summary>
        bool blnMouseDown = false; //鼠标按下，可移动窗体的标志
        Point ptMouseCurrentPos; //当前鼠标所在的坐标
        Point ptMouseNewPos; //新位置坐标
        Point ptFormPos; //窗体当前的位置
        Point ptFormNewPos; //窗体新位置

        /// <summary>
        /// 鼠标下降处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                blnMouseDown = true;
                // Screen coordinates are used, so moving the form does not change the reference
                // point.
                this.ptMouseCurrentPos = Control.MousePosition;
                this.ptFormPos = this.Location;
            }
        }

        /// <summary>
        /// 鼠标移动处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_MouseMove(object sender, MouseEventArgs e)
        {
            if (blnMouseDown)
            {
                this.ptMouseNewPos = Control.MousePosition;
                // New position is the old form position plus the mouse movement; a form at
                // (100,100) with the mouse going from (200,200) to (210,205) moves to (110,105).
                // Both reference points are then updated, so each move adds only the latest step.
                this.ptFormNewPos.X = ptMouseNewPos.X - this.ptMouseCurrentPos.X + this.ptFormPos.X;
                this.ptFormNewPos.Y = ptMouseNewPos.Y - this.ptMouseCurrentPos.Y + this.ptFormPos.Y;
                this.Location = this.ptFormNewPos;
                this.ptFormPos = this.ptFormNewPos;
                this.ptMouseCurrentPos = this.ptMouseNewPos;
            }
        }

        /// <summary>
        /// 鼠标释放处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                blnMouseDown = false;
            }
        }

        #endregion
        #region 更新提示

        /// <summary>
        /// Runs on th2 at load and on timer2's thread-pool thread every 10 minutes.
        /// </summary>
        private void GetIPAuto()
        {
            string nowIP = GetExtIP();
            // The failure message is also a string, so a failed lookup after a success counts as a
            // change and shows a balloon.
            if (SavedIP != "" && SavedIP != nowIP) {
                ShowBallonTip2("外网IP已更新", (StartUp.IsWin8Up() ? "🌐 " : "") + nowIP);
            }
            SavedIP = nowIP;
        }

        /// <summary>
        /// Unlike GetIPAuto, it shows the result every time, changed or not.
        /// </summary>
        private void GetIPClick()
        {
            string nowIP = GetExtIP();
            ShowBallonTip2("外网IP", (StartUp.IsWin8Up() ? "🌐 " : "") + nowIP);
            SavedIP = nowIP;
        }

        private string GetExtIP()
        {
            string IP = "";
            try
            {
                NewWebClient wc = new NewWebClient(5*1000);
                // Any exception, network or otherwise, ends in the failure text below.
                IP = wc.DownloadString("http://www.vendor-site.example/Tool/MyExtIP.ashx");
                // GetIPAuto and GetIPClick call this on worker threads, so the menu is changed on
                // the UI thread.
                RunOnUIThread(() => {
                    this.ToolStripMenuItem_CopyIP.Visible = true;
                    this.toolStripSeparator4.Visible = true;
                });
            }
            catch (Exception) {
                // The copy entry is hidden on failure, so copying is only offered after a
                // successful lookup.
                IP = "获取外网IP失败。";
                RunOnUIThread(() => {
                    this.ToolStripMenuItem_CopyIP.Visible = false;
                    this.toolStripSeparator4.Visible = false;
                });
            }
            // The menu shows the result either way, and the refresh entry's tooltip records the
            // time of this lookup.
            RunOnUIThread(() => {
                this.toolStripMenuItem_IP.Text = IP;
                //tooltip
                toolStripMenuItem_RefreshIP.ToolTipText = "上次：" + DateTime.Now.ToString("M月d日 HH:mm:ss");
            });
            return IP;
        }

        /// <summary>
        /// Only nonzero parts are shown, largest first: 5400000 ms gives "1小时30分钟", 6000 ms gives
        /// "6秒", and under one second gives an empty string.
        /// </summary>
        public string ConvertToTimeSize(long millisecond) {
            TimeSpan t = TimeSpan.FromMilliseconds(millisecond);
            string rtStr = "";
            if (t.Days >= 1) {
                rtStr += t.Days + "天";
            }
            if (t.Hours >= 1)
            {
                rtStr += t.Hours + "小时";
            }
            if (t.Minutes >= 1)
            {
                rtStr += t.Minutes + "分钟";
            }
            if (t.Seconds >= 1)
            {
                rtStr += t.Seconds + "秒";
            }
            return rtStr;
        }

        #endregion

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowHideForm();
        }
 
        /// <summary>
        /// 自动刷新IP
        /// </summary>
        private void timer2_Elapsed(object sender, EventArgs e)
        {
            GetIPAuto();
        }

        private void toolStripMenuItem_IP_Click(object sender, EventArgs e)
        {
            // Each click starts a new thread and th2 is overwritten, so several lookups can run at
            // once.
            th2 = new Thread(new ThreadStart(GetIPClick));
            th2.Start();
        }

        private void ToolStripMenuItem_CopyIP_Click(object sender, EventArgs e)
        {
            // Copies the menu text, which holds the fetched IP whenever the copy entry is visible.
            Clipboard.SetDataObject(toolStripMenuItem_IP.Text);
            ShowBallonTip2("外网IP", "已将IP地址复制到剪贴板");
        }
    }
}
