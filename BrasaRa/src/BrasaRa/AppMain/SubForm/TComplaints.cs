using System;
using System.Windows.Forms;
using bfbqf;

namespace BrasaRa.AppMain.SubForm
{
    /// <summary>
    /// 投诉建议：提交到服务器
    /// </summary>
    public class TComplaints : Form
    {
        private TextBox txt_Context;
        private Button btn_Submit;
        private Button btn_Cancel;

        public TComplaints()
        {
            InitializeComponent();
        }

        private void btn_Submit_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txt_Context.Text))
            {
                MsgBox.Show(MsgBox.MsgBoxType.Msg, this, "请输入您的投诉或建议内容。");
                txt_Context.Focus();
                return;
            }
            if (UserCenter.AddComplaint(txt_Context.Text))
            {
                MsgBox.Show(MsgBox.MsgBoxType.Msg, this, "提交成功，感谢您的反馈！");
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MsgBox.Show(MsgBox.MsgBoxType.Error, this, "提交失败，请稍后再试。");
            }
        }

        private void InitializeComponent()
        {
            this.txt_Context = new System.Windows.Forms.TextBox();
            this.btn_Submit = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txt_Context
            // 
            this.txt_Context.Location = new System.Drawing.Point(12, 12);
            this.txt_Context.MaxLength = 1000;
            this.txt_Context.Multiline = true;
            this.txt_Context.Name = "txt_Context";
            this.txt_Context.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_Context.Size = new System.Drawing.Size(360, 160);
            this.txt_Context.TabIndex = 0;
            // 
            // btn_Submit
            // 
            this.btn_Submit.Location = new System.Drawing.Point(216, 180);
            this.btn_Submit.Name = "btn_Submit";
            this.btn_Submit.Size = new System.Drawing.Size(75, 23);
            this.btn_Submit.TabIndex = 1;
            this.btn_Submit.Text = "提交";
            this.btn_Submit.UseVisualStyleBackColor = true;
            this.btn_Submit.Click += new System.EventHandler(this.btn_Submit_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(297, 180);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // TComplaints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(384, 212);
            this.Controls.Add(this.txt_Context);
            this.Controls.Add(this.btn_Submit);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TComplaints";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "投诉建议";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
