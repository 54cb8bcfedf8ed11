/*
 * Runs the startup checks for a WinForms client, then its login dialog and main window, and ends
 * the process when that window closes. Main checks for the OEM file, refuses to run from the temp
 * folder, and warns about running from the system drive. It then initialises `PubilcValue.RWXCom`,
 * which must come before `CheckSystem`, because the update step reads `ServiceLoc`. `CheckSystem`
 * cleans the hosts file, corrects the clock and performs self-relaunch and update, and that step
 * may end the process early. The static `MainForm` is the only state shared with the logout
 * handler, which closes it from whatever thread raises the event.
 */
using bfbqf;
using static bfbqf.UserCenter;
using BrasaRa.AppLogin;
using BrasaRa.AppMain;
using BrasaRa.AppObject;
using RWXComLibrary.Enumeration;
using Sunisoft.IrisSkin;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace BrasaRa.AppStart
{
    static class Program
    {
        /// <summary>
        /// Stays null through the login dialog and is set just before the main window is shown, so
        /// a logout during login only exits the process.
        /// </summary>
        private static TMainForm MainForm = null;

        /// <summary>
        /// `CharSet.Unicode` marshals each `StringBuilder` as a UTF-16 string, which matches the
        /// wide-string `W` entry point; `Winapi` selects the platform's default calling convention.
        /// </summary>
        [DllImport("UpdateLab.dll", EntryPoint = "CheckUpdateV2W", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Unicode)]
        public static extern void CheckUpdateV2([In]IntPtr Handle, StringBuilder CheckURL, StringBuilder BasePath, StringBuilder MainProgramName, StringBuilder RestartProgramName, StringBuilder RestartParam, bool ForcedUpdate, bool ShutdownProgram, bool AutoComplete);

        [DllImport("UpdateLab.dll", EntryPoint = "GetUpdateStats", CallingConvention = CallingConvention.Winapi)]
        private static extern bool GetUpdateStats();

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            #region OEM检测
            String OEMPath = AppDomain.CurrentDomain.BaseDirectory + "\\Res\\OEM";
            if (!File.Exists(OEMPath))
            {
                DateTime StartDate = new DateTime(2014, 12, 20);
                // Once the current date is past the fixed cut-off, a missing OEM file stops
                // startup; before it, the file is created with a default id so the later read
                // finds it.
                if (DateTime.Now > StartDate)
                {
                    MsgBox.Show(MsgBox.MsgBoxType.OkOnly, null, $"未发现版本信息文件，程序停止运行，解决方案如下：\n1、请联系客服索要或到官网下载最新软件安装包使用。\n2、不要将主程序文件单独提取出文件夹运行。");
                    return;
                }
                else
                {
                    File.WriteAllText(OEMPath, "YOUR_OEM_ID");
                }
            }
            #endregion

            #region 压缩包启动检测
            // A startup folder under the user's temp directory is taken as a run from inside an
            // archive. This is a plain substring match, so any startup path that contains the temp
            // path triggers it.
            if (Application.StartupPath.Contains(Path.GetTempPath()))
            {
                MsgBox.Show(MsgBox.MsgBoxType.OkOnly, null, "不要在压缩包中直接运行主程序文件，请解压后使用！");
                return;
            }
            #endregion

            #region 系统盘检测
            string SystemDirectory = Environment.SystemDirectory;
            string StartupPath = Application.StartupPath;
            Version CurVersion = Environment.OSVersion.Version;
            Version CustomVersion = new Version("6.2");    //判断操作系统版本号，大于 win7 (win8 以上) 触发提示。
            // Only the first three characters, the drive root, are compared. For example,
            // "C:\Windows\system32" and "C:\Tools\App" both give "C:\", so the version test below
            // runs.
            if (SystemDirectory.Length >= 3 && SystemDirectory.Substring(0, 3) == StartupPath.Substring(0, 3))
            {
                // `CompareTo` >= 0 means version 6.2 or higher; 6.1 and older never see the
                // prompt.
                if (CurVersion.CompareTo(CustomVersion) >= 0)
                {
                    if (MessageBox.Show("检测到您的软件在系统盘下运行，可能会导致部分功能失效。若出现这种情况，请将软件文件夹移动到非系统盘下使用！是否继续运行", "检测到您的软件在系统盘下运行", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            #endregion
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Res\\OEM"))
            {
                // The OEM file's whole text is passed to `Init` as the OEM id; if the file is
                // absent, an empty id is passed instead.
                PubilcValue.RWXCom.Init(Args, 10, File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "\\Res\\OEM"), 600);
            }
            else
            {
                PubilcValue.RWXCom.Init(Args, 10, "", 600);
            }
            CheckSystem(PubilcValue.RWXCom.GetOEM("website"), Args);//系统检测
            #region 登录
            TUserInfo RUserInfo;
            TLogin Login = new TLogin();
            // Subscribed before any window opens, so a forced logout is handled both during login
            // and during the main session.
            PubilcValue.RWXCom.LoginOut += RWXCom_LoginOut;
            // The skin engine lives for the whole login and main-window session; `SkinDialogs`
            // false leaves standard dialogs unskinned.
            using (SkinEngine Skin = new SkinEngine { SkinFile = Variable.DataDir + "skin.ssk", SkinDialogs = false })
            {
                // The two server locations use different `ShowDialog` overloads: this one is
                // pre-filled with the stored user name and password and returns a nullable result,
                // while the other returns a `DialogResult`. A failed or cancelled login simply
                // lets `Main` return.
                if (PubilcValue.RWXCom.ServiceLoc == EnumerationServerLoc.ServerLocWaiWang)
                {
                    if (Login.ShowDialog(PubilcValue.RWXCom.UserName, PubilcValue.RWXCom.Password, out RUserInfo).Value)
                    {
                        using (TMainForm f = new TMainForm(RUserInfo))
                        {
                            MainForm = f;
                            f.ShowDialog();
                            Environment.Exit(0);
                        }
                    }
                }
                else
                {
                    if (Login.ShowDialog(out RUserInfo) == DialogResult.OK)
                    {
                        using (TMainForm f = new TMainForm(RUserInfo))
                        {
                            MainForm = f;
                            f.ShowDialog();
                            Environment.Exit(0);
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// `Invoke` runs `Close` on the form's UI thread, so the event can be raised from any
        /// thread. Causes not listed in the switch close the form without a message. The process
        /// exits in every case, including when no main window exists yet.
        /// </summary>
        private static void RWXCom_LoginOut(EnumerationOutCauses OutCode)
        {
            if (MainForm != null)
            {
                MainForm.Invoke(new Action(MainForm.Close));

                switch (OutCode)
                {
                    case EnumerationOutCauses.ExpireTime:
                        MsgBox.Show(MsgBox.MsgBoxType.OkOnly, null, "您的使用时间已到，请联系客服续费。");
                        break;
                    case EnumerationOutCauses.NetError:
                        MsgBox.Show(MsgBox.MsgBoxType.OkOnly, null, "通讯错误。");
                        break;
                    case EnumerationOutCauses.Password:
                        MsgBox.Show(MsgBox.MsgBoxType.OkOnly, null, "您的登录密码可能被修改或不正确，您被迫下线！请重新登录软件，如还有问题请与管理员联系！");
                        break;
                }
            }

            Environment.Exit(0);
        }

        private static void CheckSystem(String Website, string[] args)
        {
            // Hosts cleanup runs before the server-time query and the update check.
            CheckHosts();
            CheckTime();
            CheckUpdate(Website, args);
        }

        private static void CheckHosts()
        {
            if (File.Exists(@"C:\Windows\System32\drivers\etc\hosts"))
            {
                try
                {
                    StringBuilder SB = new StringBuilder();
                    bool Find = false;
                    // The file is read and later written with `Encoding.Default`, the ANSI code
                    // page, so the lines that are kept go back out in the same encoding.
                    using (StreamReader SW = new StreamReader(@"C:\Windows\System32\drivers\etc\hosts", Encoding.Default))
                    {
                        while (SW.EndOfStream == false)
                        {
                            string HostsS = SW.ReadLine();
                            if (HostsS.ToLower().IndexOf(@"vendor-a.example") >= 0
                                || HostsS.ToLower().IndexOf(@"vendor-b.example") >= 0
                                || HostsS.ToLower().IndexOf(@"vendor-c.example") >= 0
                                || HostsS.ToLower().IndexOf(@"vendor-d.example") >= 0
                                || HostsS.ToLower().IndexOf(@"vendor-e.example") >= 0
                                || HostsS.ToLower().IndexOf(@"vendor-f.example") >= 0
                                || HostsS.ToLower().IndexOf(@"vendor-g.example") >= 0
                                || HostsS.ToLower().IndexOf(@"vendor-h.example") >= 0
                                || HostsS.ToLower().IndexOf(@"vendor-i.example") >= 0)
                            {
                                Find = true;
                            }
                            else
                            {
                                SB.AppendLine(HostsS);
                            }
                        }
                    }

                    // The file is rewritten only when at least one line was removed, leaving an
                    // untouched hosts file as it was.
                    if (Find == true)
                    {
                        MsgBox.Show(MsgBox.MsgBoxType.OkCancel, null, "官方检测到您的系统hosts文件被盗版、破解版软件劫持，可能导致软件无法正常运行或软件官网无法打开。\n点击确定后将自动修复，若360等杀毒软件拦截，请允许操作，以便软件可以正常使用！！！");
                        // `append` false truncates the file; because `AppendLine` is used, the
                        // rewritten file ends with a line break.
                        using (StreamWriter SR = new StreamWriter(@"C:\Windows\System32\drivers\etc\hosts", false, Encoding.Default))
                        {
                            SR.Write(SB.ToString());
                        }
                    }
                }
                catch
                {
                    MsgBox.Show(MsgBox.MsgBoxType.OkOnly, null, "软件无法恢复您被劫持的hosts文件，请确认是否已经关闭电脑上的杀毒软件或系统感染病毒！\n若还是无法修复，请尝试用360等工具修复一下系统！");
                }
            }
        }

        private static void CheckTime()
        {
            //检测系统时间是否正确
            DateTime ServerDate = bfbqf.bfbqf.GetServerTime();
            // `DateTime.MinValue` marks a failed server-time query, and in that case the clock is
            // left alone.
            if (ServerDate != DateTime.MinValue)
            {
                // The name `Second` aside, this holds ticks, each 100 ns long. Dividing by
                // 10,000,000 gives seconds, compared against 86,400 (one day). For example, a
                // clock two days off gives 172,800, so the date is reset.
                Int64 Second = Math.Abs((ServerDate - DateTime.Now).Ticks);
                if (Second / 10000000 >= 24 * 60 * 60)
                {
                    MsgBox.Show(MsgBox.MsgBoxType.OkCancel, null, $"软件检测到您的系统时间异常。\n这可能会造成您使用软件时发生未知错误，造成软件无法正常使用。\n点击确定后软件将自动帮助你校对系统时间。\n若360等杀毒软件拦截，请允许操作，以便软件可以正常使用！！！");
                    Time.SetDate(ServerDate);
                }
            }
        }

        private static void CheckUpdate(string WebURL, string[] args)
        {
            #region 自主IAP
            // Unless the process is already the launcher copy, it deletes any old copy, copies its
            // own executable and config under the fixed launcher name, records its original path
            // in `ExecutablePath.txt`, starts the copy with the same arguments and exits.
            if (!Path.GetFileName(Application.ExecutablePath).Equals("启动程序.exe", StringComparison.OrdinalIgnoreCase))
            {
                if (File.Exists(Application.StartupPath + @"\启动程序.exe"))
                {
                    File.Delete(Application.StartupPath + @"\启动程序.exe");
                }
                if (File.Exists(Application.StartupPath + @"\启动程序.exe.config"))
                {
                    File.Delete(Application.StartupPath + @"\启动程序.exe.config");
                }
                //复制启动程序用来更新
                try { File.Copy(Application.ExecutablePath, Application.StartupPath + @"\启动程序.exe"); } catch (Exception EX) { Console.WriteLine(EX.Message); }
                try { File.Copy(Application.ExecutablePath + ".config", Application.StartupPath + @"\启动程序.exe.config"); } catch (Exception EX) { Console.WriteLine(EX.Message); }
                //复制失败时在原程序中继续运行
                if (File.Exists(Application.StartupPath + @"\启动程序.exe"))
                {
                    File.WriteAllText(Application.StartupPath + @"\ExecutablePath.txt", Application.ExecutablePath, Encoding.UTF8);
                    Process.Start(Path.Combine(Application.StartupPath, "启动程序.exe"), string.Join(" ", args));
                    Environment.Exit(0);
                }
            }
            else
            {
                // Running as the launcher copy, it deletes the original executable, its config and
                // the marker file, ignoring each failure separately. A blank marker is left in
                // place.
                if (File.Exists(Application.StartupPath + @"\ExecutablePath.txt"))
                {
                    string OldExecutablePath = File.ReadAllText(Application.StartupPath + @"\ExecutablePath.txt");
                    if (!string.IsNullOrWhiteSpace(OldExecutablePath))
                    {
                        try
                        {
                            File.Delete(OldExecutablePath);
                        }
                        catch (Exception EX)
                        {
                            Console.WriteLine(EX.Message);
                        }
                        try
                        {
                            File.Delete(OldExecutablePath + ".config");
                        }
                        catch (Exception EX)
                        {
                            Console.WriteLine(EX.Message);
                        }
                        try
                        {
                            File.Delete(Application.StartupPath + @"\ExecutablePath.txt");
                        }
                        catch (Exception EX)
                        {
                            Console.WriteLine(EX.Message);
                        }
                    }
                }
            }
            #endregion
            // No owner window is passed. The base path ends with a backslash, and both the main
            // and restart names are the current file name, which is the launcher name after a
            // relaunch. Forced update and shutdown are always true; auto-complete is true only for
            // `ServerLocWaiWang`.
            CheckUpdateV2(
                   IntPtr.Zero,
                   new StringBuilder("https://update.vendor-i.example/CheckUpdate.php?skey=YOUR_UPDATE_KEY"),
                   new StringBuilder(Application.StartupPath + @"\"),
                   new StringBuilder(Path.GetFileName(Application.ExecutablePath)),
                   new StringBuilder(Path.GetFileName(Application.ExecutablePath)),
                   new StringBuilder(String.Join(" ", args)),
                   true,
                   true,
                   PubilcValue.RWXCom.ServiceLoc == EnumerationServerLoc.ServerLocWaiWang
            );
            // The batch file is started after the update call returns, and nothing waits for it to
            // finish.
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + @"\Res\Regsver32.bat");
        }
    }
}
