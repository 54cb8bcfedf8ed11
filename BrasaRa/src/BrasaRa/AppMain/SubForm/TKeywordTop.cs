using System;
using System.Collections.Generic;
using System.Windows.Forms;
using bfbqf;

namespace BrasaRa.AppMain.SubForm
{
    /// <summary>
    /// 关键词排行榜：搜索次数多的在前，选中后输出关键词
    /// </summary>
    public class TKeywordTop : Form
    {
        public delegate void DOutKeyword(string Keyword);
        // 选中了关键词
        public event DOutKeyword OutKeyword;

        private ListView lv_Keyword;
        private ColumnHeader ch_Rank;
        private ColumnHeader ch_Keyword;
        private ColumnHeader ch_Count;
        private Button btn_Search;

        public TKeywordTop()
        {
            InitializeComponent();
            // 按搜索次数从高到低排列
            List<KeyValuePair<string, int>> Top = UserCenter.GetKeywordTop();
            Top.Sort((A, B) => B.Value.CompareTo(A.Value));
            for (int i = 0; i < Top.Count; i++)
                lv_Keyword.Items.Add(new ListViewItem(new[] { (i + 1).ToString(), Top[i].Key, Top[i].Value.ToString() }));
        }

        private void btn_Search_Click(object sender, EventArgs e)
        {
            if (lv_Keyword.SelectedItems.Count > 0)
                OutKeyword?.Invoke(lv_Keyword.SelectedItems[0].SubItems[1].Text);
        }

        private void InitializeComponent()
        {
            this.lv_Keyword = new System.Windows.Forms.ListView();
            this.ch_Rank = new System.Windows.Forms.ColumnHeader();
            this.ch_Keyword = new System.Windows.Forms.ColumnHeader();
            this.ch_Count = new System.Windows.Forms.ColumnHeader();
            this.btn_Search = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lv_Keyword
            // 
            this.lv_Keyword.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_Rank,
            this.ch_Keyword,
            this.ch_Count});
            this.lv_Keyword.FullRowSelect = true;
            this.lv_Keyword.GridLines = true;
            this.lv_Keyword.HideSelection = false;
            this.lv_Keyword.Location = new System.Drawing.Point(12, 12);
            this.lv_Keyword.MultiSelect = false;
            this.lv_Keyword.Name = "lv_Keyword";
            this.lv_Keyword.Size = new System.Drawing.Size(260, 260);
            this.lv_Keyword.TabIndex = 0;
            this.lv_Keyword.UseCompatibleStateImageBehavior = false;
            this.lv_Keyword.View = System.Windows.Forms.View.Details;
            this.lv_Keyword.DoubleClick += new System.EventHandler(this.btn_Search_Click);
            // 
            // ch_Rank
            // 
            this.ch_Rank.Text = "排名";
            this.ch_Rank.Width = 40;
            // 
            // ch_Keyword
            // 
            this.ch_Keyword.Text = "关键词";
            this.ch_Keyword.Width = 130;
            // 
            // ch_Count
            // 
            this.ch_Count.Text = "搜索次数";
            this.ch_Count.Width = 70;
            // 
            // btn_Search
            // 
            this.btn_Search.Location = new System.Drawing.Point(152, 280);
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.Size = new System.Drawing.Size(120, 23);
            this.btn_Search.TabIndex = 1;
            this.btn_Search.Text = "搜索选中的关键词";
            this.btn_Search.UseVisualStyleBackColor = true;
            this.btn_Search.Click += new System.EventHandler(this.btn_Search_Click);
            // 
            // TKeywordTop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 312);
            this.Controls.Add(this.lv_Keyword);
            this.Controls.Add(this.btn_Search);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TKeywordTop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关键词排行榜";
            this.ResumeLayout(false);
        }
    }
}
