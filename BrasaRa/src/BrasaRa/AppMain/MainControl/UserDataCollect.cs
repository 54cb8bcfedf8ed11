using System.Windows.Forms;
using static bfbqf.UserCenter;

namespace BrasaRa.AppMain.MainControl
{
    /// <summary>
    /// 公开群采集面板
    /// </summary>
    public class UserDataCollect : UserControl
    {
        // 登录到主程序的用户信息
        private TUserInfo LoginUser;

        public UserDataCollect(TUserInfo LoginUser)
        {
            this.LoginUser = LoginUser;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserDataCollect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "UserDataCollect";
            this.Size = new System.Drawing.Size(864, 356);
            this.ResumeLayout(false);
        }
    }
}
