/*
 * Tests silent sign-in through TLogin on the shared UI thread, where Ui answers message boxes and
 * records their texts. Also calls the start program's private CheckUpdate by reflection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrasaRa.AppLogin;
using bfbqf;
using Xunit;

namespace BrasaRa.Tests
{
    /// <summary>
    /// The update step, and launcher mode: Program.Main signs in silently through TLogin.ShowDialog(user, pass, out info).
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void LauncherSignInWithStoredAccountSucceedsWithoutTheDialog()
        {
            Ui.Run(() =>
            {
                UserCenter.TUserInfo Info;
                using (TLogin Login = new TLogin())
                {
                    // ShowDialog returns a nullable bool, and the form never becomes visible.
                    Assert.True(Login.ShowDialog("demo", "demo123", out Info).Value);
                    Assert.False(Login.Visible);
                }
                Assert.Equal(UserCenter.UserTypeEnum.普通用户, Info.UserType);
                Assert.Equal("demo123", Info.Password);
                // A successful ordinary sign-in still shows a box, and that box is answered
                // automatically.
                Assert.Contains(Ui.Boxes, Box => Box.StartsWith("普通注册用户"));
            });
        }

        [Fact]
        public void LauncherSignInWithWrongPasswordShowsTheErrorAndFails()
        {
            Ui.Run(() =>
            {
                UserCenter.TUserInfo Info;
                using (TLogin Login = new TLogin())
                    Assert.False(Login.ShowDialog("demo", "wrong", out Info).Value);
                // The wrong password produces exactly one box, which holds the error text.
                Assert.Equal(new[] { "用户名或密码错误" }, Ui.Boxes);
            });
        }

        [Fact]
        public void UpdateStepGoesOnInPlaceWhenTheLauncherCannotBeCopied()
        {
            // Folders in the way of both copies, beside the test host (Application.StartupPath).
            string Launcher = Path.Combine(Application.StartupPath, "启动程序.exe");
            // Folders with the launcher and config names make copying either file there fail.
            Directory.CreateDirectory(Launcher);
            Directory.CreateDirectory(Launcher + ".config");
            string ExecutablePath = Path.Combine(Application.StartupPath, "ExecutablePath.txt");
            try
            {
                MethodInfo CheckUpdate = Type.GetType("BrasaRa.AppStart.Program, BrasaRa.AppStart").GetMethod("CheckUpdate", BindingFlags.NonPublic | BindingFlags.Static);
                // Invoke wraps any exception CheckUpdate throws, so the test fails if the step
                // throws.
                CheckUpdate.Invoke(null, new object[] { "", new string[0] });
                Assert.False(File.Exists(ExecutablePath));
            }
            finally
            {
                // File.Delete does not throw when the file is missing. The folders are deleted
                // recursively.
                File.Delete(ExecutablePath);
                Directory.Delete(Launcher, true);
                Directory.Delete(Launcher + ".config", true);
            }
        }
    }
}
