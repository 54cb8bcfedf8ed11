using BrasaRa.AppLogin;
using bfbqf;
using Xunit;

namespace BrasaRa.Tests
{
    /// <summary>
    /// Launcher mode: Program.Main signs in silently through TLogin.ShowDialog(user, pass, out info).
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
                    Assert.True(Login.ShowDialog("demo", "demo123", out Info).Value);
                    Assert.False(Login.Visible);
                }
                Assert.Equal(UserCenter.UserTypeEnum.普通用户, Info.UserType);
                Assert.Equal("demo123", Info.Password);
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
                Assert.Equal(new[] { "用户名或密码错误" }, Ui.Boxes);
            });
        }
    }
}
