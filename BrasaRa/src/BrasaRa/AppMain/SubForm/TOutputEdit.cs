/*
 * Shows one export-format string for editing and hands the result back through a setter delegate,
 * so the dialog itself never knows which setting it edits. Each subclass passes the title, the
 * placeholder help, the setting's current value and a lambda that assigns it. OK runs that lambda
 * and then saves all GlobalSettings, while Cancel only closes through the button's DialogResult.
 */
using System;
using System.Windows.Forms;
using BrasaRa.AppObject;
using static BrasaRa.AppObject.Variable;

namespace BrasaRa.AppMain.SubForm
{
    /// <summary>
    /// 导出格式编辑：确定时保存到 Setting.cfg，取消时保留原格式
    /// </summary>
    public class TOutputEdit : Form
    {
        private Label lbl_Help;
        private TextBox txt_Format;
        private Button btn_OK;
        private Button btn_Cancel;
        // 保存格式
        private readonly Action<string> SaveFormat;

        /// <summary>
        /// Protected, so the form is only built through a subclass that pairs a starting format
        /// with the setter for that same setting.
        /// </summary>
        protected TOutputEdit(string Title, string Help, string Format, Action<string> SaveFormat)
        {
            InitializeComponent();
            this.Text = Title;
            this.lbl_Help.Text = Help;
            this.txt_Format.Text = Format;
            this.SaveFormat = SaveFormat;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // The setter must run before SaveSetting, or the file would keep the old format.
            SaveFormat(txt_Format.Text);
            GlobalSettings.SaveSetting(Variable.DataDir + "Setting.cfg");
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lbl_Help = new System.Windows.Forms.Label();
            this.txt_Format = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Help
            // 
            this.lbl_Help.Location = new System.Drawing.Point(12, 9);
            this.lbl_Help.Name = "lbl_Help";
            this.lbl_Help.Size = new System.Drawing.Size(400, 36);
            this.lbl_Help.TabIndex = 0;
            // 
            // txt_Format
            // 
            this.txt_Format.Location = new System.Drawing.Point(12, 48);
            this.txt_Format.Name = "txt_Format";
            this.txt_Format.Size = new System.Drawing.Size(400, 21);
            this.txt_Format.TabIndex = 1;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(256, 78);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(337, 78);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // TOutputEdit
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(424, 110);
            this.Controls.Add(this.lbl_Help);
            this.Controls.Add(this.txt_Format);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TOutputEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// 编辑群列表导出格式
    /// </summary>
    public class TOutputEdit_Group : TOutputEdit
    {
        /// <summary>
        /// Reads Group_Text_Format once, when the dialog is constructed; the lambda writes the
        /// edited text back to it.
        /// </summary>
        public TOutputEdit_Group()
            : base("编辑群列表导出格式", "{G} 群号　{N} 群名称　{I} 群简介　{M} 成员数\n例如：{G},{N}", GlobalSettings.Group_Text_Format,
                   Format => GlobalSettings.Group_Text_Format = Format)
        {
        }
    }

    /// <summary>
    /// 编辑QQ列表导出格式
    /// </summary>
    public class TOutputEdit_QQ : TOutputEdit
    {
        public TOutputEdit_QQ()
            : base("编辑QQ列表导出格式", "{Q} QQ号　{N} 昵称　{E} 性别　{A} 年龄　{G} 所在群号　{U} 身份\n例如：{Q}:{G}", GlobalSettings.QQ_Text_Format,
                   Format => GlobalSettings.QQ_Text_Format = Format)
        {
        }
    }

    /// <summary>
    /// 公开群采集导出格式，即群列表导出格式
    /// </summary>
    public class TOutputEdit_Coll : TOutputEdit_Group
    {
    }

    /// <summary>
    /// QQ内已有成员导出格式，即QQ列表导出格式
    /// </summary>
    public class TOutputEdit_BrasaRa : TOutputEdit_QQ
    {
    }
}
