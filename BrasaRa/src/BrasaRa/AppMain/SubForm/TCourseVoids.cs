using System;
using System.Windows.Forms;
using static bfbqf.PubilcValue;

namespace BrasaRa.AppMain.SubForm
{
    /// <summary>
    /// 使用教程：显示帮助页面
    /// </summary>
    public class TCourseVoids : Form
    {
        private WebBrowser web_Course;

        public TCourseVoids()
        {
            InitializeComponent();
        }

        private void TCourseVoids_Load(object sender, EventArgs e)
        {
            this.web_Course.Navigate(RWXCom.GetOEM("helplink"));
        }

        private void InitializeComponent()
        {
            this.web_Course = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // web_Course
            // 
            this.web_Course.Dock = System.Windows.Forms.DockStyle.Fill;
            this.web_Course.MinimumSize = new System.Drawing.Size(20, 20);
            this.web_Course.Name = "web_Course";
            this.web_Course.ScriptErrorsSuppressed = true;
            this.web_Course.TabIndex = 0;
            // 
            // TCourseVoids
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.web_Course);
            this.Name = "TCourseVoids";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "使用教程";
            this.Load += new System.EventHandler(this.TCourseVoids_Load);
            this.ResumeLayout(false);
        }
    }
}
