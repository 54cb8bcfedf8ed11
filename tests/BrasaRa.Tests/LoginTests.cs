/*
 * Drives TLogin's sign-in and trial handlers the way a user would, plus the settings file behind
 * them. Fill creates a dialog without showing it and fills both boxes, and each test then invokes
 * a button handler. An accepted sign-in sets DialogResult to OK and exposes the account through
 * OutUserInfo. A refused one leaves DialogResult at None, so the dialog stays open. The last test
 * saves a TGlobalSettings to a file and reads it back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BrasaRa.AppLogin;
using BrasaRa.AppObject;
using bfbqf;
using Xunit;

namespace BrasaRa.Tests
{
    /// <summary>
    /// The sign-in dialog's handlers, as the user drives them.
    /// </summary>
    public class LoginTests
    {
        private static TLogin Fill(string UserName, string Password)
        {
            TLogin Login = new TLogin();
            Ui.Get<TextBox>(Login, "txt_Username").Text = UserName;
            Ui.Get<TextBox>(Login, "txt_Password").Text = Password;
            return Login;
        }

        [Fact]
        public void StoredAccountSignsInAndIsRememberedForTheNextOpen()
        {
            Ui.Run(() =>
            {
                using (TLogin Login = Fill("zhang", "zhang888"))
                {
                    Ui.Click(Login, "ButtonLogin_Click");
                    Assert.Equal(DialogResult.OK, Login.DialogResult);
                    UserCenter.TUserInfo Info = Ui.Get<UserCenter.TUserInfo>(Login, "OutUserInfo");
                    Assert.Equal(UserCenter.UserTypeEnum.普通用户, Info.UserType);
                    // The account type and expiry come back as stored for this account.
                    Assert.Equal(new DateTime(2029, 6, 30, 23, 59, 59), Info.ExpTime);
                }
                // The user name is remembered in two places: Res/UserName beside the executable
                // and LoginUsername in DataDir's Setting.cfg.
                Assert.Equal("zhang", File.ReadAllText(Path.Combine(Application.StartupPath, "Res", "UserName")));
                Assert.Equal("zhang", new Variable.TGlobalSettings(Variable.DataDir + "Setting.cfg").LoginUsername);

                using (TLogin Login = new TLogin())
                {
                    // A fresh dialog fills in the remembered name once shown and puts the focus on
                    // the password box.
                    Login.Show();
                    Ui.Pump(300);
                    Assert.Equal("zhang", Ui.Get<TextBox>(Login, "txt_Username").Text);
                    Assert.Same(Ui.Get<TextBox>(Login, "txt_Password"), Login.ActiveControl);
                }
            });
        }

        [Fact]
        public void WrongPasswordShowsTheErrorAndKeepsTheDialogOpen()
        {
            Ui.Run(() =>
            {
                using (TLogin Login = Fill("demo", "nope"))
                {
                    Ui.Click(Login, "ButtonLogin_Click");
                    Assert.Equal(DialogResult.None, Login.DialogResult);
                }
                // Exactly one message appears, the 用户名或密码错误 error.
                Assert.Equal(new[] { "用户名或密码错误" }, Ui.Boxes);
            });
        }

        [Fact]
        public void EmptyUserNameOrPasswordIsAskedForAndNothingIsSent()
        {
            Ui.Run(() =>
            {
                using (TLogin Login = Fill("", "demo123"))
                {
                    Ui.Click(Login, "ButtonLogin_Click");
                    Assert.Equal(DialogResult.None, Login.DialogResult);
                }
                using (TLogin Login = Fill("demo", ""))
                {
                    Ui.Click(Login, "ButtonLogin_Click");
                    Assert.Equal(DialogResult.None, Login.DialogResult);
                }
                // Each empty field gets its own prompt, in the order tried, and neither attempt
                // closes the dialog.
                Assert.Equal(new[] { "请输入用户名", "请输入密码" }, Ui.Boxes);
            });
        }

        [Fact]
        public void TrialSignsInForFiveMinutesAfterItsNotice()
        {
            Ui.Run(() =>
            {
                using (TLogin Login = Fill("", ""))
                {
                    DateTime Before = DateTime.Now;
                    // The trial needs no credentials. Its expiry must fall five minutes after
                    // clock readings taken before and after the click.
                    Ui.Click(Login, "ButtonTry_Click");
                    Assert.Equal(DialogResult.OK, Login.DialogResult);
                    UserCenter.TUserInfo Info = Ui.Get<UserCenter.TUserInfo>(Login, "OutUserInfo");
                    Assert.Equal(UserCenter.UserTypeEnum.试用用户, Info.UserType);
                    Assert.InRange(Info.ExpTime, Before.AddMinutes(5), DateTime.Now.AddMinutes(5));
                }
                // The trial notice is the only message shown.
                Assert.Single(Ui.Boxes);
                Assert.StartsWith("免费试用用户只可以", Ui.Boxes[0]);
            });
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            // The file goes in a new folder that does not exist yet, so a true result from
            // SaveSetting covers creating that folder.
            string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Setting.cfg");
            Variable.TGlobalSettings Saved = new Variable.TGlobalSettings
            {
                LoginUsername = "demo",
                Group_Text_Format = "{G},{N}",
                QQ_Text_Format = "{Q}:{G}",
                QQ_Excel_Include_Age = false
            };
            Assert.True(Saved.SaveSetting(File));
            Variable.TGlobalSettings Read = new Variable.TGlobalSettings(File);
            Assert.Equal("demo", Read.LoginUsername);
            Assert.Equal("{G},{N}", Read.Group_Text_Format);
            Assert.Equal("{Q}:{G}", Read.QQ_Text_Format);
            Assert.False(Read.QQ_Excel_Include_Age);
            // QQ_Excel_Include_Nick was never set on Saved and still reads back true.
            Assert.True(Read.QQ_Excel_Include_Nick);
        }
    }
}
