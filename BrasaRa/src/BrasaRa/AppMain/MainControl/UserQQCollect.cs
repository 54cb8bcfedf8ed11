using System.Windows.Forms;
using static bfbqf.UserCenter;

namespace BrasaRa.AppMain.MainControl
{
    /// <summary>
    /// QQ成员采集面板
    /// </summary>
    public class UserQQCollect : UserControl
    {
        // 登录到主程序的用户信息
        private TUserInfo LoginUser;

        public UserQQCollect(TUserInfo LoginUser)
        {
            this.LoginUser = LoginUser;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserQQCollect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "UserQQCollect";
            this.Size = new System.Drawing.Size(864, 356);
            this.ResumeLayout(false);
        }
    }
}
