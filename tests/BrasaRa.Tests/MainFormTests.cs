/*
 * Holds MainWindow, the helpers that window tests elsewhere use to open, close and inspect
 * TMainForm, and tests of the status bar, the exit prompt and expiry. Open shows the form before
 * returning it. SignIn runs UserCenter.Login, fails the test on any result but "Success" and puts
 * the password on the returned info. Paid builds a paying member without calling UserCenter. Close
 * deals with the exit confirmation itself, so closing never stops at the prompt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrasaRa.AppMain;
using BrasaRa.AppMain.SubForm;
using BrasaRa.AppObject;
using bfbqf;
using Xunit;
using static bfbqf.UserCenter;

namespace BrasaRa.Tests
{
    /// <summary>
    /// The main window as Program.Main builds it for a signed-in user.
    /// </summary>
    public static class MainWindow
    {
        public static TMainForm Open(TUserInfo User)
        {
            TMainForm Form = new TMainForm(User);
            Form.Show();
            Ui.Pump(300);
            return Form;
        }

        public static TUserInfo SignIn(string UserName, string Password)
        {
            TUserInfo Info;
            Assert.Equal("Success", UserCenter.Login(UserName, Password, out Info));
            Info.Password = Password;
            return Info;
        }

        /// <summary>
        /// A paying member, which only tests build: its uid was never signed in.
        /// </summary>
        public static TUserInfo Paid()
        {
            // An expiry one day ahead keeps the window's expiry check from turning search off
            // during a test.
            return new TUserInfo { uid = -1, UserName = "demo", Password = "demo123", UserType = UserTypeEnum.付费会员, ExpTime = DateTime.Now.AddDays(1) };
        }

        public static void Close(TMainForm Form)
        {
            Ui.Answer("真的要退出吗", DialogResult.Yes);
            Form.Close();
            Ui.Pump(100);
        }

        public static string Status(TMainForm Form, string Label)
        {
            return Ui.Get<ToolStripStatusLabel>(Form, Label).Text;
        }
    }

    public class MainFormTests
    {
        [Fact]
        public void StatusBarShowsTheUserAndTheCheckResultIsApplied()
        {
            Ui.Run(() =>
            {
                TUserInfo User = MainWindow.SignIn("demo", "demo123");
                // The type is changed to trial on this side only. The status bar soon shows 普通用户
                // and the expiry 2030-12-31, as the window's check with the server supplies them.
                User.UserType = UserTypeEnum.试用用户;
                TMainForm Form = MainWindow.Open(User);
                Assert.Equal("登录账户：demo", MainWindow.Status(Form, "status_UserName"));
                Assert.True(Ui.WaitFor(() => MainWindow.Status(Form, "status_UserType") == "账户类型：普通用户"));
                Assert.Equal("到期时间：2030-12-31", MainWindow.Status(Form, "status_ExpireTime"));
                Assert.Equal("【官方网站】" + PubilcValue.RWXCom.GetOEM("website"), MainWindow.Status(Form, "status_Website"));
                MainWindow.Close(Form);
            });
        }

        [Fact]
        public void ExitAsksFirstAndSignsOutOnYes()
        {
            Ui.Run(() =>
            {
                TUserInfo User = MainWindow.SignIn("zhang", "zhang888");
                TMainForm Form = MainWindow.Open(User);
                Ui.Answer("真的要退出吗", DialogResult.No);
                // No keeps the window visible and the session alive, so Check still succeeds.
                Ui.Click(Form, "menu_Function_Exit_Click");
                Ui.Pump(100);
                Assert.True(Form.Visible);
                TUserInfo Info;
                Assert.Equal("Success", UserCenter.Check(User.uid, "zhang888", out Info));

                Ui.Answer("真的要退出吗", DialogResult.Yes);
                // Yes hides the window and signs out, after which Check answers "Not Find UID".
                // Each click raised the prompt once, with a full-width ？.
                Ui.Click(Form, "menu_Function_Exit_Click");
                Ui.Pump(100);
                Assert.False(Form.Visible);
                Assert.Equal("Not Find UID", UserCenter.Check(User.uid, "zhang888", out Info));
                Assert.Equal(2, Ui.Boxes.Count(Box => Box == "真的要退出吗？"));
            });
        }

        [Fact]
        public void ExpiryTurnsSearchOffAndIsToldOnce()
        {
            Ui.Run(() =>
            {
                TUserInfo User = MainWindow.Paid();
                User.UserType = UserTypeEnum.普通用户;
                // Five seconds of use: search starts enabled and turns off once the time is up,
                // together with member search.
                User.ExpTime = DateTime.Now.AddSeconds(5);
                TMainForm Form = MainWindow.Open(User);
                Assert.True(Form.userData.Group_btn_StartSearch.Enabled);
                Assert.True(Ui.WaitFor(() => !Form.userData.Group_btn_StartSearch.Enabled));
                Assert.False(Form.userData.QQ_btn_StartSearch.Enabled);
                // Both expiry notices appear exactly once, even after two further seconds.
                Ui.Pump(2000);
                Assert.Equal(1, Ui.Boxes.Count(Box => Box.StartsWith("您的使用时间已到，将禁用搜索和导出功能")));
                Assert.Equal(1, Ui.Boxes.Count(Box => Box.StartsWith("您的试用时间已到，将禁用搜索功能")));
                MainWindow.Close(Form);
            });
        }
    }
}
