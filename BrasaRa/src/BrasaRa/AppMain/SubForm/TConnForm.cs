using System.Windows.Forms;

namespace BrasaRa.AppMain.SubForm
{
    /// <summary>
    /// 主窗体加载时的提示窗口
    /// </summary>
    public class TConnForm : Form
    {
        private Label lbl_Tip;

        public TConnForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示当前的加载步骤
        /// </summary>
        public void SetForm(string Text)
        {
            lbl_Tip.Text = Text;
            Refresh();
            Application.DoEvents();
        }

        private void InitializeComponent()
        {
            this.lbl_Tip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_Tip
            // 
            this.lbl_Tip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Tip.Name = "lbl_Tip";
            this.lbl_Tip.TabIndex = 0;
            this.lbl_Tip.Text = "正在加载";
            this.lbl_Tip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TConnForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(300, 60);
            this.Controls.Add(this.lbl_Tip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.Name = "TConnForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请稍候";
            this.ResumeLayout(false);
        }
    }
}
