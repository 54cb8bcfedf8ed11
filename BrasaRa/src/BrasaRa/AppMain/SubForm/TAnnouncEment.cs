using System;
using System.Windows.Forms;
using bfbqf;

namespace BrasaRa.AppMain.SubForm
{
    /// <summary>
    /// 弹出公告：公告内容和详情链接
    /// </summary>
    public class TAnnouncEment : Form
    {
        private TextBox txt_Context;
        private LinkLabel lnk_Url;
        private Button btn_Close;

        public TAnnouncEment(string Text, string Url)
        {
            InitializeComponent();
            this.txt_Context.Text = Text;
            this.lnk_Url.Tag = Url;
            this.lnk_Url.Visible = !string.IsNullOrEmpty(Url);
        }

        private void TAnnouncEment_Shown(object sender, EventArgs e)
        {
            // Mono 会禁用在模态主窗体 Load 中显示的窗口，显示后重新启用
            BeginInvoke(new Action(() => { Enabled = false; Enabled = true; }));
        }

        private void lnk_Url_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            NetWork.OpenLink(this.lnk_Url.Tag);
        }

        private void InitializeComponent()
        {
            this.txt_Context = new System.Windows.Forms.TextBox();
            this.lnk_Url = new System.Windows.Forms.LinkLabel();
            this.btn_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txt_Context
            // 
            this.txt_Context.BackColor = System.Drawing.Color.White;
            this.txt_Context.Location = new System.Drawing.Point(12, 12);
            this.txt_Context.Multiline = true;
            this.txt_Context.Name = "txt_Context";
            this.txt_Context.ReadOnly = true;
            this.txt_Context.Size = new System.Drawing.Size(320, 120);
            this.txt_Context.TabIndex = 0;
            // 
            // lnk_Url
            // 
            this.lnk_Url.AutoSize = true;
            this.lnk_Url.Location = new System.Drawing.Point(12, 145);
            this.lnk_Url.Name = "lnk_Url";
            this.lnk_Url.TabIndex = 1;
            this.lnk_Url.TabStop = true;
            this.lnk_Url.Text = "查看详情";
            this.lnk_Url.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_Url_LinkClicked);
            // 
            // btn_Close
            // 
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Close.Location = new System.Drawing.Point(257, 140);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 23);
            this.btn_Close.TabIndex = 2;
            this.btn_Close.Text = "关闭";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler((sender, e) => this.Close());
            // 
            // TAnnouncEment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Close;
            this.ClientSize = new System.Drawing.Size(344, 172);
            this.Controls.Add(this.txt_Context);
            this.Controls.Add(this.lnk_Url);
            this.Controls.Add(this.btn_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TAnnouncEment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "公告";
            this.Shown += new System.EventHandler(this.TAnnouncEment_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
