/*
 * Runs a panel with two virtual list views. The first holds chat groups, found by keyword search
 * or imported from a text file. The second holds members extracted from the checked groups. Two
 * search managers report run state and result batches through events, and each handler moves onto
 * the UI thread before it appends to the Group or QQ list behind a view. Every edit, duplicate
 * pass or new batch changes the list first and then resets the view's VirtualListSize. EnabledAll
 * decides which controls are usable from the run state, the account's ExpTime and its UserType,
 * and the export paths repeat the UserType and format checks themselves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using bfbqf;
using static bfbqf.UserCenter;
using BrasaRa.AppMain.Core;
using BrasaRa.AppMain.Properties;
using BrasaRa.AppMain.SubForm;
using static BrasaRa.AppObject.Variable;
using bfbqf.Func;

namespace BrasaRa.AppMain.MainControl
{
    /// <summary>
    /// Uses the TMainForm it is given as the owner of every message box and as the progress bar
    /// sink. It must be built with the logged-in user, because enabling controls reads that user
    /// straight away.
    /// </summary>
    public class UserDataBase : UserControl
    {
        // TMainForm
        private TMainForm BaseForm;
        // 群搜索管理
        private TGroupSearchMag GroupSearchMag = new TGroupSearchMag();
        // QQ搜索管理
        private TQQSearchMag QQSearchMag = new TQQSearchMag();
        // ==========================================================================
        // 登录到主程序的用户信息
        private TUserInfo LoginUser;
        // 前台缓存的数据库版本信息
        private String dbVerStr;
        // QQ群分类表
        private List<TClass> Classs;
        // 开始时间
        private DateTime StartTime;
        // 开始搜索QQ群或提取群成员时的群或QQ的个数
        private int StartCount;
        // 延迟委托
        private delegate void DDisableSearch();
        /// <summary>
        /// Parameterless delegate types that let DisableSearch, DisableExport and LostLogin
        /// re-invoke themselves on the UI thread through Control.Invoke.
        /// </summary>
        private delegate void DDisableExport();
        private delegate void DLostLogin();
        // ==========================================================================
        // QQ群列表
        private List<TGroup> Group = new List<TGroup>();
        // QQ列表
        private List<TQQ> QQ = new List<TQQ>();
        // ==================================================================
        // 判断是否是过滤为一次
        private bool OneCheck = true;
        // 是否显示过超时
        private Boolean ShowTimeOut = false;

        /// <summary>
        /// The managers only talk back to the panel through the events hooked here, and both share
        /// this panel's LoginUser and the main form's progress bar.
        /// </summary>
        public UserDataBase(TMainForm tMainForm, TUserInfo LoginUser)
        {
            // Assigned before InitializeComponent and LoadInterface, because LoadInterface can
            // call DisableExport, which reads LoginUser through EnabledAll.
            this.LoginUser = LoginUser;

            // Must come before LoadSomeData and LoadInterface, which write to btn_dbVer and to the
            // combo boxes created here.
            InitializeComponent();
            // 加载基本数据
            LoadSomeData();
            // 加载界面需要的基本数据
            LoadInterface();
            // TMainForm
            BaseForm = tMainForm;
            // 群搜索管理设置
            GroupSearchMag.LoginUser = this.LoginUser;
            // 更改运行状态时
            GroupSearchMag.ChangeRun += new DChangeRun(GroupSearchMag_ChangeRun);
            // 设置进度条
            GroupSearchMag.SetProgress += new DSetProgressBar(BaseForm.SetProgressBar);
            // 显示对话框
            GroupSearchMag.ShowDialog += new DShowDialog(Mag_ShowDialog);
            // 群搜索管理管理器找到了新的QQ群
            GroupSearchMag.OutGroup += new DOutGroup(GroupSearchMag_OutGroup);
            // QQ搜索管理设置
            QQSearchMag.LoginUser = this.LoginUser;
            // 更改QQ搜索管理运行状态时
            QQSearchMag.ChangeRun += new DChangeRun(QQSearchMag_ChangeRun);
            // 设置进度条
            QQSearchMag.SetProgress += new DSetProgressBar(BaseForm.SetProgressBar);
            // 显示对话框
            QQSearchMag.ShowDialog += new DShowDialog(Mag_ShowDialog);
            // QQ搜索管理管理器找到了新的QQ
            QQSearchMag.OutQQ += new DOutQQ(QQSearchMag_OutQQ);
            // 周期检测在自己的后台线程中运行
            new System.Threading.Thread(CheckFunc) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 加载基本数据
        /// </summary>
        private void LoadSomeData()
        {
            // A null or empty reply leaves the banner showing a placeholder text instead of a
            // version string.
            dbVerStr = NetWork.GetUrlText("http://api.dbver.example/dbVer.php", Encoding.UTF8);
            // 群搜索数据表名
            GroupSearchMag.Tables = UserCenter.GetTable();
            // 显示数据库版本
            btn_dbVer.Text = string.IsNullOrEmpty(dbVerStr) ? "（暂未获取到数据库版本信息）" : dbVerStr;
        }

        /// <summary>
        /// 加载界面需要的基本数据
        /// </summary>
        private void LoadInterface()
        {
            // Accounts other than 付费会员 go through EnabledAll(true), which keeps both export menu
            // items off for them. Paying accounts keep the designer's starting states.
            if (LoginUser.UserType != UserTypeEnum.付费会员) DisableExport();
            // 获取群分类表
            Classs = UserCenter.GetClass();
            // The first big class has Key -1 and a single "全部" small class, also Key -1. The
            // default selection therefore sends BigKind -1 and SmallKind -1 to the search.
            Group_cmb_BigClass.Items.Add(new TClass_Big
            {
                Key = -1,
                Name = "全部",
                SmallClass = new[] { new TClass_Small { Key = -1, Name = "全部" } }
            });
            // 获取第一层分类
            List<TClass> B = GetClasss(-1);
            // Each pass gets a fresh list from GetClasss, because FindAll builds a new list, so
            // inserting the "全部" entry into S never touches Classs.
            List<TClass> S; TClass_Big TempClass;
            // Every second-level list gets a leading "全部" entry with ID -1, so each small-class
            // combo list starts with an all option and index 0 is always valid.
            foreach (TClass _B in B)
            {
                // 获取第二层分类
                S = GetClasss(_B.ID);
                // 插入全部选项
                S.Insert(0, new TClass { ID = -1, Name = "全部", Superiors = -1 });
                // A parent with ID 3 and children 31 and 32 becomes Key 3 with small keys -1, 31
                // and 32, in that order.
                TempClass = new TClass_Big
                {
                    Key = _B.ID,
                    Name = _B.Name,
                    SmallClass = S.ConvertAll(
                    delegate(TClass t) { return new TClass_Small { Key = t.ID, Name = t.Name }; }).ToArray()
                };
                Group_cmb_BigClass.Items.Add(TempClass);
            }
            // Setting index 0 raises SelectedIndexChanged, which fills Group_cmb_SmallClass.
            // Without it the small combo stays empty and the start handler's cast of its
            // SelectedItem would throw.
            Group_cmb_BigClass.SelectedIndex = 0;
            // Index 0 is "所有", and the selected index is what the search receives as Range.
            Group_cmb_Range.SelectedIndex = 0;
            // Index 0 is "不限", which the extraction start handler maps to GenderEnum.未知.
            QQ_cmb_Gender.SelectedIndex = 0;
        }

        /// <summary>
        /// 禁用搜索
        /// </summary>
        private void DisableSearch()
        {
            // When called from a thread other than the control's own, it re-enters through Invoke
            // and returns. On the UI thread it lowers 付费会员 to 普通用户 before EnabledAll, so the
            // export items go off, and then calls Stop repeatedly until each manager's IsRun is
            // false.
            if (InvokeRequired) { Invoke(new DDisableSearch(DisableSearch)); return; }
            // 如果是付费会员更改为普通用户
            LoginUser.UserType = LoginUser.UserType == UserTypeEnum.付费会员 ? UserTypeEnum.普通用户 : LoginUser.UserType;
            // 启用所有
            EnabledAll(true);
            // 终止搜索
            while (GroupSearchMag.IsRun) GroupSearchMag.Stop();
            while (QQSearchMag.IsRun) QQSearchMag.Stop();
        }

        /// <summary>
        /// 掉线
        /// </summary>
        private void LostLogin()
        {
            // Unlike DisableSearch, it stops both managers first and then switches off the search
            // and list-edit controls directly without looking at ExpTime. It leaves only the
            // duplicate filters on and ties each export item to whether UserType is still 付费会员.
            if (InvokeRequired) { Invoke(new DLostLogin(LostLogin)); return; }
            // 终止搜索
            while (GroupSearchMag.IsRun) GroupSearchMag.Stop();
            while (QQSearchMag.IsRun) QQSearchMag.Stop();
            // 群搜索设置
            Group_txt_KeyWord.Enabled = false;
            Group_cmb_BigClass.Enabled = false;
            Group_cmb_SmallClass.Enabled = false;
            Group_txt_Mast.Enabled = false;
            Group_cmb_Range.Enabled = false;
            Group_btn_StartSearch.Enabled = false;
            // 群列表相关内容
            Group_tsm_SelectAll.Enabled = false;
            Group_tsm_SelectInvert.Enabled = false;
            Group_tsm_SelectRemove.Enabled = false;
            Group_tsm_Clear.Enabled = false;
            Group_tsm_Input.Enabled = false;
            // The duplicate filter stays available because it only works on the lists already held
            // in memory.
            Group_tsm_DuplicateFilter.Enabled = true;
            // 群列表右键菜单中的导出按钮
            Group_tsm_Export.Enabled = LoginUser.UserType == UserTypeEnum.付费会员;
            // 群成员设置
            QQ_rdo_ExtractedAll.Enabled = false;
            QQ_rdo_ExtractedConditional.Enabled = false;
            QQ_cmb_Gender.Enabled = false;
            QQ_txt_Age_Start.Enabled = false;
            QQ_txt_Age_End.Enabled = false;
            QQ_chk_Auth_Founder.Enabled = false;
            QQ_chk_Auth_Administrator.Enabled = false;
            QQ_chk_Auth_Member.Enabled = false;
            QQ_btn_StartSearch.Enabled = false;
            // QQ列表相关内容
            QQ_tsm_SelectRemove.Enabled = false;
            QQ_tsm_Clear.Enabled = false;
            QQ_tsm_DuplicateFilter.Enabled = true;
            // QQ列表右键菜单中的导出按钮
            QQ_tsm_Export.Enabled = LoginUser.UserType == UserTypeEnum.付费会员;
        }

        /// <summary>
        /// 禁用导出
        /// </summary>
        private void DisableExport()
        {
            // Only reruns EnabledAll(true). Exports come back on only when UserType is 付费会员 and
            // ExpTime is in the future, so a caller that wants them off must change UserType
            // first.
            if (InvokeRequired) { Invoke(new DDisableExport(DisableExport)); return; }
            // 启用所有
            EnabledAll(true);
        }

        /// <summary>
        /// 禁用搜索和导出
        /// </summary>
        private void DisableSearchAndExport()
        {
            // 禁用搜索
            DisableSearch();
            // 禁用导出
            DisableExport();
        }

        #region QQ群搜索
        /// <summary>
        /// 群列表内容更改
        /// </summary>
        private void Group_lv_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // The list view raises this for each row it needs in virtual mode. The item is built
            // fresh every time, so the check mark shown always comes from Group[i].Selected.
            int ItemIndex = e.ItemIndex;
            // Odd rows get a light blue background, so rows 1 and 3 are tinted and rows 0 and 2
            // are white.
            ListViewItem TempItem = new ListViewItem
            {
                BackColor = ItemIndex % 2 == 1 ? Color.FromArgb(230, 245, 255) : Color.White
            };
            // An index outside Group gets a blank, unchecked row with the same four subitems, so
            // the row still has one cell per column.
            if (Group != null && Group.Count > 0 && ItemIndex > -1 && ItemIndex < Group.Count)
            {
                TempItem.Checked = Group[ItemIndex].Selected;
                // The check column uses the empty item text, and the subitems fill the number,
                // name, info and member columns in header order.
                TempItem.SubItems.Add(Group[ItemIndex].Num.ToString());
                TempItem.SubItems.Add(Group[ItemIndex].Name);
                TempItem.SubItems.Add(Group[ItemIndex].Info);
                // A negative Mast, such as the -1 given to imported group numbers, shows as an
                // empty cell.
                TempItem.SubItems.Add(Group[ItemIndex].Mast >= 0 ? Group[ItemIndex].Mast.ToString() : "");
            }
            else
            {
                TempItem.Checked = false;
                TempItem.SubItems.Add("");
                TempItem.SubItems.Add("");
                TempItem.SubItems.Add("");
                TempItem.SubItems.Add("");
            }
            e.Item = TempItem;
        }

        /// <summary>
        /// 群列表复选框点击时
        /// </summary>
        private void Group_lv_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Only the check column header acts. Its text doubles as the state: "√" means the next
            // click checks every entry and changes the text to "×", and "×" means the next click
            // unchecks every entry.
            if (e.Column == 0 && Group != null && Group.Count > 0)
            {
                if (Group_ch_Check.Text == "√")
                {
                    Group_ch_Check.Text = "×";
                    for (int i = 0; i < Group.Count; i++)
                        Group[i].Selected = true;
                }
                else
                {
                    Group_ch_Check.Text = "√";
                    for (int i = 0; i < Group.Count; i++)
                        Group[i].Selected = false;
                }
                Group_lv.Refresh();
            }
        }

        /// <summary>
        /// 点击复选框时
        /// </summary>
        private void Group_lv_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks are hit-tested by hand. Only a click within 16 pixels of the row's left edge,
            // where the check box is drawn, counts as toggling the entry.
            ListViewItem Item = Group_lv.GetItemAt(e.X, e.Y);
            if (Item != null && e.X < Item.Bounds.Left + 16)
            {
                int i = Item.Index;
                if (Group != null && i > -1 && i < Group.Count)
                {
                    // Stores the inverse of the state shown before the click, so the entry flips,
                    // and Invalidate redraws the row from the new value.
                    Group[i].Selected = !Item.Checked;
                    Group_lv.Invalidate();
                }
            }
        }

        /// <summary>
        /// 复选框状态改变时
        /// </summary>
        private void Group_lv_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Mono handles a click on the check box itself and raises only ItemCheck, not
            // MouseClick. The new state is stored as it is, so a click that raises both still
            // flips the entry once.
            if (Group != null && e.Index > -1 && e.Index < Group.Count)
            {
                Group[e.Index].Selected = e.NewValue == CheckState.Checked;
                Group_lv.Invalidate();
            }
        }

        /// <summary>
        /// 获取指定上级分类的分类
        /// </summary>
        /// <param name="Superiors">上级</param>
        private List<TClass> GetClasss(int Superiors)
        {
            // Any exception, including Classs being null, gives an empty list, so callers always
            // get a list they can iterate.
            try { return Classs.FindAll(t => t.Superiors == Superiors); }
            catch { return new List<TClass>(); }
        }

        /// <summary>
        /// 大类发生改变时
        /// </summary>
        private void Group_cmb_BigKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so the small list shows only the children of the newly chosen big
            // class.
            Group_cmb_SmallClass.Items.Clear();
            try
            {
                // The cast throws if nothing is selected, and the empty catch then leaves the
                // small combo empty.
                TClass_Small[] ss = ((TClass_Big)Group_cmb_BigClass.SelectedItem).SmallClass;
                foreach (TClass_Small s in ss) Group_cmb_SmallClass.Items.Add(s);
            }
            // ReSharper disable EmptyGeneralCatchClause
            catch
            // ReSharper restore EmptyGeneralCatchClause
            {
            }
            // Selects the leading "全部" entry that LoadInterface added to every small-class list.
            if (Group_cmb_SmallClass.Items.Count > 0) Group_cmb_SmallClass.SelectedIndex = 0;
        }

        /// <summary>
        /// 开始搜索
        /// </summary>
        private void Group_btn_StartSearch_Click(object sender, EventArgs e)
        {
            // The button text carries the state. ChangeRun sets it to "停止" while a search runs, so
            // the same button either starts a search or stops one.
            if (Group_btn_StartSearch.Text == "开始搜索QQ群")
            {
                // Splits on half-width spaces and drops empty parts, so "a  b c" gives three
                // keywords. Full-width spaces are not separators.
                String[] KeyWords = Group_txt_KeyWord.Text.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                // Between one and three keywords are accepted. The raw text, not the split array,
                // is what goes into KeyWord.
                if (KeyWords == null || KeyWords.Length < 1)
                    MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "最少要输入一个关键词才行哦！！！");
                else if (KeyWords.Length > 3)
                    MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "关键词太多啦！！！\n软件最多支持同时3个关键词搜索，每个关键词之间用半角空格\" \"隔开");
                else
                {
                    int Temp_Mast;
                    // Empty or non-numeric text becomes 0 and negative values are raised to 0. The
                    // text box allows three characters, so the largest value is 999.
                    try { Temp_Mast = Convert.ToInt32(Group_txt_Mast.Text); }
                    // ReSharper disable EmptyGeneralCatchClause
                    catch { Temp_Mast = 0; }
                    // ReSharper restore EmptyGeneralCatchClause
                    if (Temp_Mast < 0) Temp_Mast = 0;
                    // Big and small keys come from the selected combo items, and Range is the
                    // index into "所有", "群名称" and "群简介".
                    TGroupSearchMag.TGroupSearchSetting GroupSearchSetting = new TGroupSearchMag.TGroupSearchSetting
                    {
                        KeyWord = Group_txt_KeyWord.Text,
                        BigKind = ((TClass_Big)Group_cmb_BigClass.SelectedItem).Key,
                        SmallKind = ((TClass_Small)Group_cmb_SmallClass.SelectedItem).Key,
                        Mast = Temp_Mast,
                        Range = Group_cmb_Range.SelectedIndex
                    };
                    // 开始搜索
                    GroupSearchMag.Search(GroupSearchSetting);
                }
            }
            else if (Group_btn_StartSearch.Text == "停止")
                GroupSearchMag.Stop();
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void Group_tsm_SelectAll_Click(object sender, EventArgs e)
        {
            // Also sets the header to "×", so the next header click unchecks everything.
            if (Group != null && Group.Count > 0)
            {
                Group_ch_Check.Text = "×";
                for (int i = 0; i < Group.Count; i++)
                    Group[i].Selected = true;
                Group_lv.Invalidate();
            }
        }

        /// <summary>
        /// 反选
        /// </summary>
        private void Group_tsm_SelectInvert_Click(object sender, EventArgs e)
        {
            if (Group != null && Group.Count > 0)
            {
                for (int i = 0; i < Group.Count; i++)
                    Group[i].Selected = !Group[i].Selected;
                // After inverting, the header shows "√" if any entry is unchecked and "×" if all
                // are checked, matching the header-click rule.
                Group_ch_Check.Text = Group.Exists(Item => Item.Selected == false) ? "√" : "×";
                Group_lv.Invalidate();
            }
        }

        /// <summary>
        /// 删除勾选
        /// </summary>
        private void Group_tsm_SelectRemove_Click(object sender, EventArgs e)
        {
            if (Group != null && Group.Count > 0)
            {
                QQ_lv.VirtualListSize = QQ.Count;
                // Walks backwards so RemoveAt never shifts an entry that has not been visited yet.
                // Removing index 3 of 5 leaves indexes 0 to 2 where they were.
                for (int i = Group.Count - 1; i > -1; i--)
                {
                    if (Group[i].Selected) Group.RemoveAt(i);
                }
                // Shrinking VirtualListSize after the removal stops the view from asking for rows
                // past the new end.
                Group_lv.VirtualListSize = Group.Count;
            }
        }

        /// <summary>
        /// 清空列表
        /// </summary>
        private void Group_tsm_Clear_Click(object sender, EventArgs e)
        {
            if (Group != null && Group.Count > 0)
            {
                // The list is cleared only after Yes in the confirm box.
                if (MsgBox.Show(MsgBox.MsgBoxType.Confirm, BaseForm, "是否需要清空列表？") == DialogResult.Yes)
                {
                    Group.Clear();
                    Group_lv.VirtualListSize = 0;
                    Group_ch_Check.ImageIndex = 1;
                }
            }
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        private void Group_tsm_Input_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog InData = new OpenFileDialog
            {
                Filter = "文本文件(*.TXT)|*.txt",
                Title = "打开需要导入的文件",
                FileName = ""
            })
            {
                // Nothing happens if the dialog is cancelled or the chosen file no longer exists.
                if (InData.ShowDialog() == DialogResult.OK)
                {
                    // 保存文件
                    string FileName = InData.FileName;
                    // 检测文件是否存在
                    if (File.Exists(FileName))
                    {
                        // The outer catch swallows open and read failures. Entries added before a
                        // failure stay in Group.
                        try
                        {
                            // 读取文件
                            StreamReader Read = new StreamReader(FileName, Encoding.Default, true);
                            // The finally block closes the reader even when a read throws.
                            try
                            {
                                // 不到文件结尾就一直读
                                while (!Read.EndOfStream)
                                {
                                    // ReSharper disable EmptyGeneralCatchClause
                                    try
                                    {
                                        // 读取一行数据
                                        string Line = Read.ReadLine();
                                        // 清空非法字符
                                        if (Line != null)
                                        {
                                            // Half-width spaces, tabs and full-width spaces are
                                            // stripped. " 12 3456 " becomes 123456, which is kept
                                            // because it is above 100000. 100000 itself is
                                            // skipped, and a non-numeric or overflowing line is
                                            // skipped by the inner catch. Kept numbers are added
                                            // checked, with an empty name and info and Mast -1,
                                            // and are not compared with entries already in the
                                            // list.
                                            Line = Line.Replace(" ", "");
                                            Line = Line.Replace("\t", "");
                                            Line = Line.Replace("　", "");
                                            // 把群号转为Int64
                                            long Num = Convert.ToInt64(Line);
                                            // 群号长度不应小于6
                                            if (Num > 100000)
                                            {
                                                // 构造
                                                TGroup TempGroup = new TGroup
                                                {
                                                    Selected = true,
                                                    Num = Num,
                                                    Name = "",
                                                    Info = "",
                                                    Mast = -1
                                                };
                                                // 添加至列表
                                                Group.Add(TempGroup);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    // ReSharper restore EmptyGeneralCatchClause
                                }
                            }
                            finally
                            {
                                // 结束读取
                                Read.Close();
                            }
                        }
                        // ReSharper disable EmptyGeneralCatchClause
                        catch
                        // ReSharper restore EmptyGeneralCatchClause
                        {
                        }
                        // Updates the row count even when nothing was read.
                        Group_lv.VirtualListSize = Group.Count;
                    }
                }
            }
        }

        /// <summary>
        /// 过滤重复
        /// </summary>
        private void Group_tsm_DuplicateFilter_Click(object sender, EventArgs e)
        {
            // De-duplicates Group in place.
            Group_Filter();
        }

        /// <summary>
        /// 编辑导出格式
        /// </summary>
        private void Group_tsm_EditExportFormat_Click(object sender, EventArgs e)
        {
            // Opens the group export format editor as a modal dialog owned by this panel.
            using (TOutputEdit_Group EditForm = new TOutputEdit_Group())
                EditForm.ShowDialog(this);
        }

        /// <summary>
        /// 导出
        /// </summary>
        private void Group_tsm_Export_Click(object sender, EventArgs e)
        {
            // 不是付费会员
            if (LoginUser.UserType != UserTypeEnum.付费会员)
            {
                // Blocks accounts other than 付费会员 even when the menu item is enabled.
                MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "普通用户和免费试用用户不支持导出数据。\n若想导出数据，请联系客服购买。");
                return;
            }
            // 没有设置导出格式
            if (string.IsNullOrEmpty(GlobalSettings.Group_Text_Format))
            {
                MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "您尚未设置导出格式或导出格式为空\n请点击确定以进行设置");
                using (TOutputEdit_Group EditForm = new TOutputEdit_Group())
                    EditForm.ShowDialog(this);
                // The format is read again after the editor closes, and the export is abandoned if
                // it is still empty.
                if (string.IsNullOrEmpty(GlobalSettings.Group_Text_Format)) return;
            }
            // GroupExport repeats both checks, so it can also be called directly.
            GroupExport();
        }
        #endregion

        #region 功能函数
        /// <summary>
        /// 群列表过滤
        /// </summary>
        private void Group_Filter()
        {
            if (Group != null && Group.Count > 0)
            {
                // The notice is modal and appears before any control is disabled.
                MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "如列表中的群数据过多则过滤所耗的时间会很长，请耐心等待！！！");
                // 搜索按钮
                Group_btn_StartSearch.Enabled = false;
                // Everything that could change Group or QQ is disabled, because DoEvents below
                // lets clicks run while the foreach is still enumerating Group, and changing a
                // list during enumeration throws.
                Group_tsm_Export.Enabled = false;
                Group_tsm_Input.Enabled = false;
                Group_tsm_DuplicateFilter.Enabled = false;
                Group_tsm_SelectRemove.Enabled = false;
                Group_tsm_Clear.Enabled = false;
                QQ_btn_StartSearch.Enabled = false;
                QQ_tsm_Export.Enabled = false;
                QQ_tsm_DuplicateFilter.Enabled = false;
                QQ_tsm_SelectRemove.Enabled = false;
                QQ_tsm_Clear.Enabled = false;

                BaseForm.SetProgressBar(100, 0);
                DateTime StartTime = DateTime.Now;
                int Count = Group.Count;
                // Each bucket holds the groups that GetGroupTableName maps to the same value, so a
                // duplicate check scans one bucket instead of every kept entry.
                List<TGroupTableItem> NewGroup = new List<TGroupTableItem>();
                int i = 0;
                foreach (TGroup TempGroup in Group)
                {
                    // Finding the bucket is itself a linear scan over the bucket list.
                    int Index = NewGroup.FindIndex(Item => Item.TableName == GetGroupTableName(TempGroup.Num));
                    if (Index > -1)
                    {
                        // The first occurrence wins. A later entry with the same number is dropped
                        // along with its own Name, Info and Selected values.
                        if (!NewGroup[Index].GroupList.Exists(Item => Item.Num == TempGroup.Num))
                            NewGroup[Index].GroupList.Add(TempGroup);
                    }
                    else
                    {
                        TGroupTableItem Temp = new TGroupTableItem
                        {
                            TableName = GetGroupTableName(TempGroup.Num)
                        };
                        Temp.GroupList.Add(TempGroup);
                        NewGroup.Add(Temp);
                    }
                    // Updates the progress and pumps messages every 200 entries. At i = 400 of
                    // Count = 1000 the progress value is 40.
                    if (i % 200 == 0)
                    {
                        BaseForm.SetProgressBar(100, (i * 100) / Count);
                        Application.DoEvents();
                    }
                    i++;
                }
                // Group is rebuilt bucket by bucket in order of each bucket's first appearance, so
                // order changes: 200001, 100001, 200002 comes back as 200001, 200002, 100001.
                Group.Clear();
                foreach (TGroupTableItem NTGI in NewGroup)
                {
                    foreach (TGroup TempGroup in NTGI.GroupList)
                    {
                        Group.Add(TempGroup);
                    }
                }
                NewGroup.Clear();
                // Without this the view keeps the old row count.
                Group_lv.VirtualListSize = Group.Count;
                BaseForm.SetProgressBar(100, 100);
                // 搜索按钮
                Group_btn_StartSearch.Enabled = true;
                // Turns back on the controls that were disabled before the pass.
                Group_tsm_Export.Enabled = true;
                Group_tsm_Input.Enabled = true;
                Group_tsm_DuplicateFilter.Enabled = true;
                Group_tsm_SelectRemove.Enabled = true;
                Group_tsm_Clear.Enabled = true;
                QQ_btn_StartSearch.Enabled = true;
                QQ_tsm_Export.Enabled = true;
                QQ_tsm_DuplicateFilter.Enabled = true;
                QQ_tsm_SelectRemove.Enabled = true;
                QQ_tsm_Clear.Enabled = true;
                // TimeDiffMilli's result is divided by 1000d to show seconds with a fraction.
                MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm,
                    string.Format("过滤完成。\n耗时 {0} 秒\n原群数据总数 {1} 个\n当前群数据总数 {2} 个",
                    Time.TimeDiffMilli(StartTime) / 1000d, Count, Group.Count));
            }
        }

        /// <summary>
        /// 导出群列表
        /// </summary>
        private void GroupExport()
        {
            // 不是付费会员
            if (LoginUser.UserType != UserTypeEnum.付费会员) return;
            // 没有设置导出格式
            if (string.IsNullOrEmpty(GlobalSettings.Group_Text_Format)) return;
            // The file type filter chosen in the dialog does not matter. The branch follows the
            // extension of the chosen name, and any other extension does nothing.
            using (SaveFileDialog SaveFile = new SaveFileDialog
            {
                Filter = "文本文档(*.txt)|*.txt|Excel 97-2003 工作簿(*.xls)|*.xls",
                Title = "设置导出的文件路径",
                FileName = ""
            })
                if (SaveFile.ShowDialog() == DialogResult.OK)
                {
                    // ToLower makes ".TXT" and ".txt" take the same branch.
                    switch (Path.GetExtension(SaveFile.FileName).ToLower())
                    {
                        case ".txt":
                            GroupExport_Text(SaveFile.FileName);
                            break;
                        case ".xls":
                            // The .xls branch only shows a message.
                            GroupExport_Excel(Path.GetFullPath(SaveFile.FileName), Path.GetFileName(SaveFile.FileName));
                            break;
                    }
                }
        }

        /// <summary>
        /// 以文本格式导出群列表
        /// </summary>
        private void GroupExport_Text(string FullFileName)
        {
            // 不是付费会员
            if (LoginUser.UserType != UserTypeEnum.付费会员) return;
            // 没有设置导出格式
            if (string.IsNullOrEmpty(GlobalSettings.Group_Text_Format)) return;
            // The same checks as GroupExport are repeated here because this method takes the path
            // directly.
            BaseForm.SetProgressBar(100, 0);
            try
            {
                // Always overwrites the target file and writes it as UTF-8.
                using (StreamWriter Writer = new StreamWriter(FullFileName, false, Encoding.UTF8))
                {
                    int Count = Group.Count;
                    int i = 0;
                    // A copy, so the list may change while DoEvents below lets clicks run.
                    foreach (TGroup TempGroup in Group.ToArray())
                    {
                        // Checked again for each row. If either condition stops holding during the
                        // loop, an empty line is written instead, so the file still has one line
                        // per entry.
                        if (LoginUser.UserType == UserTypeEnum.付费会员 && !string.IsNullOrEmpty(GlobalSettings.Group_Text_Format))
                        {
                            string Line = GlobalSettings.Group_Text_Format;
                            // {G} is the number, {N} the name, {I} the info and {M} the member
                            // count. Other text is copied as is, so "{G},{N}" for group 123456
                            // named abc writes "123456,abc". An imported entry writes -1 for {M}.
                            Line = Line.Replace("{G}", TempGroup.Num.ToString());
                            Line = Line.Replace("{N}", TempGroup.Name);
                            Line = Line.Replace("{I}", TempGroup.Info);
                            Line = Line.Replace("{M}", TempGroup.Mast.ToString());
                            Writer.WriteLine(Line);
                        }
                        else Writer.WriteLine("");
                        // Progress every 200 rows. With Count 600, rows 0, 200 and 400 report 0,
                        // 33 and 66.
                        if (i % 200 == 0)
                        {
                            BaseForm.SetProgressBar(100, (i * 100) / Count);
                            Application.DoEvents();
                        }
                        i++;
                    }
                    // The completion box is shown while the writer is still open, and the file is
                    // closed when the box is dismissed.
                    MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "导出完成！！！");
                }
            }
            catch
            {
                // Any failure, including being unable to create the file, shows this one error
                // message.
                MsgBox.Show(MsgBox.MsgBoxType.Error, BaseForm, "导出时出现错误。");
            }
            // Reached on both success and failure, so the bar always ends at 100.
            BaseForm.SetProgressBar(100, 100);
        }

        /// <summary>
        /// 以Excel格式导出群列表
        /// </summary>
        private void GroupExport_Excel(string Path, string FileName)
        {
            // Shows a message only. Neither argument is used.
            MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "Sorry~~\n暂时不支持Excel导出。下个版本加入");
        }

        /// <summary>
        /// 根据群号获取数据库表名
        /// </summary>
        private int GetGroupTableName(long GroupNum)
        {
            // Integer division puts numbers into blocks of 100000, so 12345678 and 12399999 both
            // map to 123.
            return (int)(GroupNum / 100000);
        }

        /// <summary>
        /// 群列表项数据库处理
        /// </summary>
        private class TGroupTableItem
        {
            /// <summary>
            /// Bucket key from GetGroupTableName.
            /// </summary>
            private int _TableName;
            public int TableName
            {
                get { return _TableName; }
                set { _TableName = value; }
            }
            /// <summary>
            /// Entries kept in this bucket, in the order they were first seen.
            /// </summary>
            private List<TGroup> _GroupList;
            public List<TGroup> GroupList
            {
                get { return _GroupList; }
                set { _GroupList = value; }
            }
            /// <summary>
            /// 初始化
            /// </summary>
            public TGroupTableItem()
            {
                // The list is created here, so callers can add to GroupList as soon as the object
                // exists.
                TableName = 0;
                GroupList = new List<TGroup>();
            }
        }
        #endregion

        #region QQ搜索
        /// <summary>
        /// QQ列表内容更改
        /// </summary>
        private void QQ_lv_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Built fresh for every row request, like the group list.
            int ItemIndex = e.ItemIndex;
            ListViewItem TempItem = new ListViewItem
            {
                BackColor = ItemIndex % 2 == 1 ? Color.FromArgb(230, 245, 255) : Color.White
            };
            // An index outside QQ gets a row of six empty cells.
            if (QQ != null && QQ.Count > 0 && e.ItemIndex > -1 && e.ItemIndex < QQ.Count)
            {
                // The member number is the item text, which fills the first column.
                TempItem.Text = QQ[ItemIndex].Num.ToString();
                TempItem.SubItems.Add(QQ[ItemIndex].Nick);
                // Any gender other than 男 or 女 shows as "未知".
                TempItem.SubItems.Add(QQ[ItemIndex].Gender == GenderEnum.男 ? "男" : QQ[ItemIndex].Gender == GenderEnum.女 ? "女" : "未知");
                TempItem.SubItems.Add(QQ[ItemIndex].Age.ToString());
                TempItem.SubItems.Add(QQ[ItemIndex].GroupNum.ToString());
                // Any role other than 群主 or 管理员 shows as "成员".
                TempItem.SubItems.Add(QQ[ItemIndex].Auth == AuthEnum.群主 ? "群主" : QQ[ItemIndex].Auth == AuthEnum.管理员 ? "管理员" : "成员");
            }
            else
            {
                TempItem.Text = "";
                TempItem.SubItems.Add("");
                TempItem.SubItems.Add("");
                TempItem.SubItems.Add("");
                TempItem.SubItems.Add("");
                TempItem.SubItems.Add("");
            }
            e.Item = TempItem;
        }

        /// <summary>
        /// QQ提取条件发生改变时
        /// </summary>
        private void QQ_rdo_ExtractedConditional_CheckedChanged(object sender, EventArgs e)
        {
            // Every condition control follows the "按条件提取" radio button.
            Boolean Conditional = QQ_rdo_ExtractedConditional.Checked;
            QQ_lbl_Gender.Enabled = Conditional;
            QQ_cmb_Gender.Enabled = Conditional;
            QQ_lbl_Age.Enabled = Conditional;
            QQ_txt_Age_Start.Enabled = Conditional;
            QQ_lbl_Age_To.Enabled = Conditional;
            QQ_txt_Age_End.Enabled = Conditional;
            QQ_lbl_Auth.Enabled = Conditional;
            QQ_chk_Auth_Administrator.Enabled = Conditional;
            QQ_chk_Auth_Founder.Enabled = Conditional;
            QQ_chk_Auth_Member.Enabled = Conditional;
            // Switching back to extract-all checks all three role boxes, so no role stays excluded
            // by an earlier choice.
            if (!Conditional)
            {
                QQ_chk_Auth_Administrator.Checked = true;
                QQ_chk_Auth_Founder.Checked = true;
                QQ_chk_Auth_Member.Checked = true;
            }
        }

        /// <summary>
        /// 开始提取
        /// </summary>
        private void QQ_btn_StartSearch_Click(object sender, EventArgs e)
        {
            // Same text-as-state rule as the group search button, with "停止" meaning a run is
            // active.
            if (QQ_btn_StartSearch.Text == "提取勾选群的群成员")
            {
                int StartAge;
                // Both ages are parsed the same way: text that is not a number becomes 0,
                // negatives become 0, and the box allows at most three characters.
                try { StartAge = Convert.ToInt32(QQ_txt_Age_Start.Text); }
                // ReSharper disable EmptyGeneralCatchClause
                catch { StartAge = 0; }
                // ReSharper restore EmptyGeneralCatchClause
                if (StartAge < 0) StartAge = 0;
                int EndAge;
                try { EndAge = Convert.ToInt32(QQ_txt_Age_End.Text); }
                // ReSharper disable EmptyGeneralCatchClause
                catch { EndAge = 0; }
                // ReSharper restore EmptyGeneralCatchClause
                if (EndAge < 0) EndAge = 0;
                // Only groups whose Selected is true are sent. The gender text "不限", or anything
                // other than 男 or 女, becomes GenderEnum.未知.
                TQQSearchMag.TQQSearchSetting QQSearchSetting = new TQQSearchMag.TQQSearchSetting
                {
                    GroupList = Group.FindAll(Item => Item.Selected),
                    SearchParam = new TQQSearchMag.TQQSearchParameter
                    {
                        SearchAll = QQ_rdo_ExtractedAll.Checked,
                        Gender = QQ_cmb_Gender.SelectedItem.ToString() == "男" ? GenderEnum.男 : QQ_cmb_Gender.SelectedItem.ToString() == "女" ? GenderEnum.女 : GenderEnum.未知,
                        StartAge = StartAge,
                        EndAge = EndAge,
                        Founder = QQ_chk_Auth_Founder.Checked,
                        Administrator = QQ_chk_Auth_Administrator.Checked,
                        Member = QQ_chk_Auth_Member.Checked
                    }
                };
                // Results arrive later through QQSearchMag_OutQQ, and the button changes through
                // QQSearchMag_ChangeRun.
                QQSearchMag.Search(QQSearchSetting);
            }
            else if (QQ_btn_StartSearch.Text == "停止") QQSearchMag.Stop();
        }

        /// <summary>
        /// 删除选择
        /// </summary>
        private void QQ_tsm_SelectRemove_Click(object sender, EventArgs e)
        {
            // Removes the rows highlighted in the view, not checked rows, since this list has no
            // check boxes.
            if (QQ != null && QQ.Count > 0)
            {
                for (int i = QQ.Count - 1; i > -1; i--)
                {
                    // Walks backwards so each removal leaves the indexes still to be visited in
                    // place.
                    if (QQ_lv.Items[i].Selected) QQ.RemoveAt(i);
                }
                // The selection is cleared before shrinking, so no selected index points past the
                // new end.
                QQ_lv.SelectedIndices.Clear();
                QQ_lv.VirtualListSize = QQ.Count;
            }
        }

        /// <summary>
        /// 清空列表
        /// </summary>
        private void QQ_tsm_Clear_Click(object sender, EventArgs e)
        {
            if (QQ != null && QQ.Count > 0)
            {
                // Clears only after Yes in the confirm box.
                if (MsgBox.Show(MsgBox.MsgBoxType.Confirm, BaseForm, "是否需要清空列表？") == DialogResult.Yes)
                {
                    QQ.Clear();
                    QQ_lv.VirtualListSize = 0;
                }
            }
        }

        /// <summary>
        /// 过滤QQ列表中同一个群存在重复的QQ号
        /// </summary>
        private void QQ_tsm_DuplicateFilter_ByGroup_Click(object sender, EventArgs e)
        {
            // Removes repeats of a member only within the same group.
            QQ_Filter_ByGroup();
        }

        /// <summary>
        /// 过滤QQ列表中全局存在重复的QQ
        /// </summary>
        private void QQ_tsm_DuplicateFilter_ByAll_Click(object sender, EventArgs e)
        {
            // Removes repeats of a member number across the whole list.
            QQ_Filter_ByAll();
        }

        /// <summary>
        /// 编辑导出格式
        /// </summary>
        private void QQ_tsm_EditExportFormat_Click(object sender, EventArgs e)
        {
            // Opens the member export format editor as a modal dialog owned by this panel.
            using (TOutputEdit_QQ EditForm = new TOutputEdit_QQ())
                EditForm.ShowDialog(this);
        }

        /// <summary>
        /// 导出
        /// </summary>
        private void QQ_tsm_Export_Click(object sender, EventArgs e)
        {
            // 不是付费会员
            if (LoginUser.UserType != UserTypeEnum.付费会员)
            {
                // Refuses accounts other than 付费会员 whatever the menu item's state.
                MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "普通用户和免费试用用户不支持导出数据");
                return;
            }
            // 没有设置导出格式
            if (string.IsNullOrEmpty(GlobalSettings.QQ_Text_Format))
            {
                MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "您尚未设置导出格式或导出格式为空\n请点击确定以进行设置");
                using (TOutputEdit_QQ EditForm = new TOutputEdit_QQ())
                    EditForm.ShowDialog(this);
                // The format is read again after the editor closes, and the export is abandoned if
                // it is still empty.
                if (string.IsNullOrEmpty(GlobalSettings.QQ_Text_Format)) return;
            }
            QQExport();
        }
        #endregion

        #region 功能函数
        /// <summary>
        /// QQ列表过滤，同一个群中是否存在重复的QQ号
        /// </summary>
        private void QQ_Filter_ByGroup()
        {
            // Builds three levels: buckets keyed by GetTableGroupByGroup of the group number, then
            // one entry per group, then that group's members. A member is dropped only when the
            // same number is already under the same group number, so one person in two groups
            // stays twice.
            if (QQ != null && QQ.Count > 0)
            {
                MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "如列表中的QQ过多则过滤所耗的时间会很长，请耐心等待！！！");
                // 搜索按钮
                Group_btn_StartSearch.Enabled = false;
                // Same lockout as the group filter, because DoEvents below could otherwise let
                // clicks change QQ while it is enumerated.
                Group_tsm_Export.Enabled = false;
                Group_tsm_Input.Enabled = false;
                Group_tsm_DuplicateFilter.Enabled = false;
                Group_tsm_SelectRemove.Enabled = false;
                Group_tsm_Clear.Enabled = false;
                QQ_btn_StartSearch.Enabled = false;
                QQ_tsm_Export.Enabled = false;
                QQ_tsm_DuplicateFilter.Enabled = false;
                QQ_tsm_SelectRemove.Enabled = false;
                QQ_tsm_Clear.Enabled = false;

                BaseForm.SetProgressBar(100, 0);
                DateTime StartTime = DateTime.Now;
                int Count = QQ.Count;
                List<TTableItemByGroup> NewQQ = new List<TTableItemByGroup>();
                int i = 0;
                foreach (TQQ TempQQ in QQ)
                {
                    long GroupNum = TempQQ.GroupNum;
                    // Group 12345678 falls into bucket 1234 together with every group from
                    // 12340000 to 12349999.
                    int Key = GetTableGroupByGroup(GroupNum);
                    int Index = NewQQ.FindIndex(Item => Item.Group == Key);
                    if (Index > -1)
                    {
                        // Linear search for the group inside its bucket.
                        int Index2 = NewQQ[Index].List.FindIndex(Item => Item.Num == GroupNum);
                        if (Index2 > -1)
                        {
                            // The first occurrence of a member in a group is kept, with its own
                            // nick, age and role.
                            if (!NewQQ[Index].List[Index2].List.Exists(Item => Item.Num == TempQQ.Num))
                                NewQQ[Index].List[Index2].List.Add(TempQQ);
                        }
                        else
                        {
                            // The first member seen for a group number in an existing bucket
                            // starts a new group entry.
                            TGroupItem GroupItem = new TGroupItem
                            {
                                Num = GroupNum
                            };
                            GroupItem.List.Add(TempQQ);
                            NewQQ[Index].List.Add(GroupItem);
                        }
                    }
                    else
                    {
                        // A key not seen before starts a new bucket holding one group with this
                        // member.
                        TGroupItem GroupItem = new TGroupItem
                        {
                            Num = GroupNum
                        };
                        GroupItem.List.Add(TempQQ);
                        TTableItemByGroup TableItem = new TTableItemByGroup
                        {
                            Group = Key
                        };
                        TableItem.List.Add(GroupItem);
                        NewQQ.Add(TableItem);
                    }
                    if (i % 200 == 0)
                    {
                        // Progress as a percentage every 200 members, with DoEvents to repaint.
                        BaseForm.SetProgressBar(100, (i * 100) / Count);
                        Application.DoEvents();
                    }
                    i++;
                }
                // QQ is rebuilt as buckets in first-seen order, groups in first-seen order within
                // each bucket, then members. Members of one group end up next to each other.
                QQ.Clear();
                foreach (TTableItemByGroup GNT in NewQQ)
                {
                    foreach (TGroupItem TG in GNT.List)
                    {
                        foreach (TQQ TempQQ in TG.List)
                            QQ.Add(TempQQ);
                    }
                }
                NewQQ.Clear();
                // The view row count must follow the new size.
                QQ_lv.VirtualListSize = QQ.Count;
                BaseForm.SetProgressBar(100, 100);
                // 搜索按钮
                Group_btn_StartSearch.Enabled = true;
                // Turns back on the controls that were disabled before the pass.
                Group_tsm_Export.Enabled = true;
                Group_tsm_Input.Enabled = true;
                Group_tsm_DuplicateFilter.Enabled = true;
                Group_tsm_SelectRemove.Enabled = true;
                Group_tsm_Clear.Enabled = true;
                QQ_btn_StartSearch.Enabled = true;
                QQ_tsm_Export.Enabled = true;
                QQ_tsm_DuplicateFilter.Enabled = true;
                QQ_tsm_SelectRemove.Enabled = true;
                QQ_tsm_Clear.Enabled = true;
                // Reports seconds taken and the counts before and after.
                MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm,
                    string.Format("过滤完成。\n耗时 {0} 秒\n原QQ总数 {1} 个\n当前QQ总数 {2} 个",
                    Time.TimeDiffMilli(StartTime) / 1000d, Count, QQ.Count));
            }
        }

        /// <summary>
        /// QQ列表过滤，全局是否存在重复的QQ
        /// </summary>
        private void QQ_Filter_ByAll()
        {
            // Buckets members by GetTableGroupByAll of the member number and keeps the first entry
            // for each number, whatever group it came from.
            if (QQ != null && QQ.Count > 0)
            {
                MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "如列表中的QQ过多则过滤所耗的时间会很长，请耐心等待！！！");
                // 搜索按钮
                Group_btn_StartSearch.Enabled = false;
                // Same lockout as the other filters, for the same DoEvents reason.
                Group_tsm_Export.Enabled = false;
                Group_tsm_Input.Enabled = false;
                Group_tsm_DuplicateFilter.Enabled = false;
                Group_tsm_SelectRemove.Enabled = false;
                Group_tsm_Clear.Enabled = false;
                QQ_btn_StartSearch.Enabled = false;
                QQ_tsm_Export.Enabled = false;
                QQ_tsm_DuplicateFilter.Enabled = false;
                QQ_tsm_SelectRemove.Enabled = false;
                QQ_tsm_Clear.Enabled = false;

                BaseForm.SetProgressBar(100, 0);
                DateTime StartTime = DateTime.Now;
                int Count = QQ.Count;
                List<TTableItemByAll> NewQQ = new List<TTableItemByAll>();
                int i = 0;
                foreach (TQQ TempQQ in QQ)
                {
                    long QQNum = TempQQ.Num;
                    // 123456789 gives bucket 12345 % 2000 = 345, and 3456789 also gives 345, so
                    // both share one bucket.
                    int Key = GetTableGroupByAll(QQNum);
                    int Index = NewQQ.FindIndex(Item => Item.Group == Key);
                    if (Index > -1)
                    {
                        // A later entry with a number already kept is dropped, along with its
                        // group number and role.
                        if (!NewQQ[Index].List.Exists(Item => Item.Num == QQNum))
                            NewQQ[Index].List.Add(TempQQ);
                    }
                    else
                    {
                        // A key not seen before starts a new bucket with this member.
                        TTableItemByAll TableItem = new TTableItemByAll { Group = Key };
                        TableItem.List.Add(TempQQ);
                        NewQQ.Add(TableItem);
                    }
                    if (i % 200 == 0)
                    {
                        BaseForm.SetProgressBar(100, (i * 100) / Count);
                        Application.DoEvents();
                    }
                    i++;
                }
                // QQ is rebuilt bucket by bucket in first-seen order, which can reorder the list.
                QQ.Clear();
                foreach (TTableItemByAll GNT in NewQQ)
                {
                    foreach (TQQ TempQQ in GNT.List)
                        QQ.Add(TempQQ);
                }
                NewQQ.Clear();
                // Without this the view keeps the old row count.
                QQ_lv.VirtualListSize = QQ.Count;
                BaseForm.SetProgressBar(100, 100);
                // 搜索按钮
                Group_btn_StartSearch.Enabled = true;
                Group_tsm_Export.Enabled = true;
                Group_tsm_Input.Enabled = true;
                Group_tsm_DuplicateFilter.Enabled = true;
                Group_tsm_SelectRemove.Enabled = true;
                Group_tsm_Clear.Enabled = true;
                QQ_btn_StartSearch.Enabled = true;
                QQ_tsm_Export.Enabled = true;
                QQ_tsm_DuplicateFilter.Enabled = true;
                QQ_tsm_SelectRemove.Enabled = true;
                QQ_tsm_Clear.Enabled = true;
                MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm,
                    string.Format("过滤完成。\n耗时 {0} 秒\n原QQ总数 {1} 个\n当前QQ总数 {2} 个",
                    Time.TimeDiffMilli(StartTime) / 1000d, Count, QQ.Count));
            }
        }

        /// <summary>
        /// 导出QQ列表
        /// </summary>
        private void QQExport()
        {
            // 不是付费会员
            if (LoginUser.UserType != UserTypeEnum.付费会员) return;
            // 没有设置导出格式
            if (string.IsNullOrEmpty(GlobalSettings.QQ_Text_Format)) return;
            // Same dialog and extension-based branching as the group export. An extension other
            // than .txt or .xls does nothing.
            using (SaveFileDialog SaveFile = new SaveFileDialog
            {
                Filter = "文本文档(*.txt)|*.txt|Excel 97-2003 工作簿(*.xls)|*.xls",
                Title = "设置导出的文件路径",
                FileName = ""
            })
                if (SaveFile.ShowDialog() == DialogResult.OK)
                {
                    switch (Path.GetExtension(SaveFile.FileName).ToLower())
                    {
                        case ".txt":
                            QQExport_Text(SaveFile.FileName);
                            break;
                        case ".xls":
                            QQExport_Excel(Path.GetFullPath(SaveFile.FileName), Path.GetFileName(SaveFile.FileName));
                            break;
                    }
                }
        }

        /// <summary>
        /// 以文本格式导出QQ列表
        /// </summary>
        private void QQExport_Text(string FullFileName)
        {
            // 不是付费会员
            if (LoginUser.UserType != UserTypeEnum.付费会员) return;
            // 没有设置导出格式
            if (string.IsNullOrEmpty(GlobalSettings.QQ_Text_Format)) return;
            // The same checks as QQExport are repeated here because this method takes the path
            // directly.
            BaseForm.SetProgressBar(100, 0);
            try
            {
                // Always overwrites the target and writes it as UTF-8.
                using (StreamWriter Writer = new StreamWriter(FullFileName, false, Encoding.UTF8))
                {
                    int Count = QQ.Count;
                    int i = 0;
                    // A copy, so the list may change while DoEvents below lets clicks run.
                    foreach (TQQ TempQQ in QQ.ToArray())
                    {
                        // Checked again for each row. If a check fails during the loop, an empty
                        // line keeps the one-line-per-entry shape.
                        if (LoginUser.UserType == UserTypeEnum.付费会员 && !string.IsNullOrEmpty(GlobalSettings.QQ_Text_Format))
                        {
                            string Line = GlobalSettings.QQ_Text_Format;
                            // {Q} is the member number, {N} the nick, {E} gender, {A} age, {G} the
                            // group number and {U} the role. With format "{Q}:{G}", member 10001
                            // in group 123456 writes "10001:123456".
                            Line = Line.Replace("{Q}", TempQQ.Num.ToString());
                            Line = Line.Replace("{N}", TempQQ.Nick);
                            Line = Line.Replace("{E}", TempQQ.Gender == GenderEnum.男 ? "男" : TempQQ.Gender == GenderEnum.女 ? "女" : "未知");
                            Line = Line.Replace("{A}", TempQQ.Age.ToString());
                            Line = Line.Replace("{G}", TempQQ.GroupNum.ToString());
                            Line = Line.Replace("{U}", TempQQ.Auth == AuthEnum.群主 ? "群主" : TempQQ.Auth == AuthEnum.管理员 ? "管理员" : "成员");
                            Writer.WriteLine(Line);
                        }
                        else Writer.WriteLine("");
                        if (i % 200 == 0)
                        {
                            BaseForm.SetProgressBar(100, (i * 100) / Count);
                            Application.DoEvents();
                        }
                        i++;
                    }
                    // Shown while the writer is still open, which closes once the box is
                    // dismissed.
                    MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "导出完成！！！");
                }
            }
            catch
            {
                // Any failure, including being unable to create the file, shows this one error
                // message.
                MsgBox.Show(MsgBox.MsgBoxType.Error, BaseForm, "导出时出现错误。");
            }
            // Runs on success and on failure alike.
            BaseForm.SetProgressBar(100, 100);
        }

        /// <summary>
        /// 以Excel格式导出QQ列表
        /// </summary>
        private void QQExport_Excel(string Path, string FileName)
        {
            // Shows a message only. Neither argument is used.
            MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "Sorry~~\n暂时不支持Excel导出。下个版本加入");
        }

        /// <summary>
        /// 同一个群里过滤重复时获取的数据库表名
        /// </summary>
        private static int GetTableGroupByGroup(long GroupNum)
        {
            // Drops the last four digits. 12345678 gives 1234, 9999 is used whole, and 10000 gives
            // 1.
            String GroupNumStr = GroupNum.ToString();
            if (GroupNumStr.Length < 5)
                return Convert.ToInt32(GroupNumStr);
            return Convert.ToInt32(GroupNumStr.Substring(0, GroupNumStr.Length - 4));
        }

        /// <summary>
        /// 所有群里过滤重复时获取的数据库表名
        /// </summary>
        private static int GetTableGroupByAll(long GroupNum)
        {
            // Takes the same prefix as GetTableGroupByGroup and then reduces it modulo 2000, so
            // there are at most 2000 keys. Here it is called with member numbers: 123456789 gives
            // 345.
            String GroupNumStr = GroupNum.ToString();
            if (GroupNumStr.Length < 5)
                return Convert.ToInt32(GroupNumStr) % 2000;
            return Convert.ToInt32(GroupNumStr.Substring(0, GroupNumStr.Length - 4))
                % 2000;
        }

        /// <summary>
        /// QQ列表项数据库处理，按同一个群中是否存在重复进行过滤
        /// </summary>
        private class TTableItemByGroup
        {
            /// <summary>
            /// Bucket key from GetTableGroupByGroup.
            /// </summary>
            private int _Group;
            public int Group
            {
                get { return _Group; }
                set { _Group = value; }
            }
            /// <summary>
            /// Groups in this bucket, in the order they were first seen.
            /// </summary>
            private List<TGroupItem> _List;
            public List<TGroupItem> List
            {
                get { return _List; }
                set { _List = value; }
            }
            /// <summary>
            /// 初始化
            /// </summary>
            public TTableItemByGroup()
            {
                // The list is created here, so callers can add to List straight away.
                Group = 0;
                List = new List<TGroupItem>();
            }
        }
        /// <summary>
        /// 群分类数据
        /// </summary>
        private class TGroupItem
        {
            /// <summary>
            /// The group number that every member in List shares.
            /// </summary>
            private long _Num;
            public long Num
            {
                get { return _Num; }
                set { _Num = value; }
            }
            /// <summary>
            /// Members kept for this group, with no member number repeated.
            /// </summary>
            private List<TQQ> _List;
            public List<TQQ> List
            {
                get { return _List; }
                set { _List = value; }
            }
            /// <summary>
            /// 初始化
            /// </summary>
            public TGroupItem()
            {
                // Num is set by the caller through the initializer.
                Num = 0;
                List = new List<TQQ>();
            }
        }
        /// <summary>
        /// QQ列表项数据库处理，按全局进行过滤
        /// </summary>
        private class TTableItemByAll
        {
            /// <summary>
            /// Bucket key from GetTableGroupByAll.
            /// </summary>
            private int _Group;
            public int Group
            {
                get { return _Group; }
                set { _Group = value; }
            }
            /// <summary>
            /// Members kept in this bucket, with each member number appearing once.
            /// </summary>
            private List<TQQ> _List;
            public List<TQQ> List
            {
                get { return _List; }
                set { _List = value; }
            }
            /// <summary>
            /// 初始化
            /// </summary>
            public TTableItemByAll()
            {
                // The list is created here, so callers can add to List straight away.
                Group = 0;
                List = new List<TQQ>();
            }
        }

        /// <summary>
        /// 群分类大类
        /// </summary>
        public struct TClass_Big
        {
            /// <summary>
            /// Key -1 is the "全部" entry that LoadInterface adds. Other keys are TClass IDs.
            /// </summary>
            public int Key;
            public string Name;
            /// <summary>
            /// Children shown in the small-class combo, always starting with a Key -1 "全部" entry.
            /// </summary>
            public TClass_Small[] SmallClass;
            /// <summary>
            /// The combo box shows an item through ToString, so this gives the visible text.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// 群分类小类
        /// </summary>
        public struct TClass_Small
        {
            /// <summary>
            /// -1 for the "全部" entry, otherwise the child's TClass ID.
            /// </summary>
            public int Key;
            public string Name;
            public override string ToString()
            {
                // Gives the text shown in Group_cmb_SmallClass.
                return Name;
            }
        }
        #endregion

        #region 群搜索与QQ搜索管理器相关函数
        /// <summary>
        /// 群搜索管理更改运行状态时
        /// </summary>
        private void GroupSearchMag_ChangeRun(bool Run)
        {
            // Re-raised on the UI thread when the manager reports from another thread.
            if (InvokeRequired)
            {
                Invoke(new DChangeRun(GroupSearchMag_ChangeRun), Run);
                return;
            }
            // 启用禁用所有已搜索结果相关列表
            EnabledAll(!Run);
            // While running, EnabledAll(false) turns off all other search and list controls. Only
            // the start button is switched back on, now reading "停止", so the run can be stopped.
            // When the run ends, EnabledAll(true) restores controls within the ExpTime and
            // UserType limits.
            if (Run)
            {
                Group_btn_StartSearch.Enabled = true;
                Group_btn_StartSearch.Text = "停止";
                StartTime = DateTime.Now;
                // Counts groups already in the list so the completion message can report only new
                // ones.
                StartCount = Group.Count;
            }
            else
            {
                Group_btn_StartSearch.Text = "开始搜索QQ群";
                // The number reported is the growth of Group since the run started.
                MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm,
                    string.Format("提取完成！！！\n共耗时 {0} 秒\n提取群 {1} 个",
                    Time.TimeDiff(StartTime), Group.Count - StartCount));
            }
        }

        /// <summary>
        /// 群搜索管理管理器找到了新的QQ群
        /// </summary>
        private void GroupSearchMag_OutGroup(List<TGroup> OutList)
        {
            // Batches from the manager are re-raised on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new DOutGroup(GroupSearchMag_OutGroup), OutList);
                return;
            }
            // Batches are appended as they come, so repeats across batches stay until the
            // duplicate filter runs.
            Group.AddRange(OutList);
            Group_lv.VirtualListSize = Group.Count;
        }

        /// <summary>
        /// QQ搜索管理运行状态改变
        /// </summary>
        private void QQSearchMag_ChangeRun(bool Run)
        {
            // Same pattern as the group manager's handler, applied to the extraction button.
            if (InvokeRequired)
            {
                Invoke(new DChangeRun(QQSearchMag_ChangeRun), Run);
                return;
            }
            // 启用禁用所有QQ搜索与列表操作相关控件
            EnabledAll(!Run);
            if (Run)
            {
                QQ_btn_StartSearch.Enabled = true;
                QQ_btn_StartSearch.Text = "停止";
                StartTime = DateTime.Now;
                // Counts members already in the list so only new ones are reported.
                StartCount = QQ.Count;
            }
            else
            {
                QQ_btn_StartSearch.Text = "提取勾选群的群成员";
                MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm,
                    string.Format("提取完成！！！\n共耗时 {0} 秒\n提取QQ {1} 个",
                    Time.TimeDiff(StartTime), QQ.Count - StartCount));
            }
        }

        /// <summary>
        /// QQ搜索管理管理器找到了新的QQ
        /// </summary>
        private void QQSearchMag_OutQQ(List<TQQ> OutList)
        {
            if (InvokeRequired)
            {
                // Batches are handed back onto the UI thread before they touch QQ.
                Invoke(new DOutQQ(QQSearchMag_OutQQ), OutList);
                return;
            }
            QQ.AddRange(OutList);
            // Keeps the view's row count equal to QQ.Count.
            QQ_lv.VirtualListSize = QQ.Count;
        }

        /// <summary>
        /// 显示对话框
        /// </summary>
        private DialogResult Mag_ShowDialog(MsgBox.MsgBoxType Type, string Text)
        {
            // Lets either manager show a message box owned by the main form and get the user's
            // answer back.
            return MsgBox.Show(Type, BaseForm, Text);
        }

        /// <summary>
        /// 启用/禁用 所有无最高搜索权限才能操作的内容
        /// </summary>
        /// <param name="Enabled">启用/禁用</param>
        private void EnabledAll(Boolean Enabled)
        {
            // Before ExpTime, search settings and list tools follow Enabled, and each export
            // follows Enabled only for 付费会员.
            if (LoginUser.ExpTime > DateTime.Now)
            {
                // 群搜索设置
                Group_txt_KeyWord.Enabled = Enabled;
                Group_cmb_BigClass.Enabled = Enabled;
                Group_cmb_SmallClass.Enabled = Enabled;
                Group_txt_Mast.Enabled = Enabled;
                Group_cmb_Range.Enabled = Enabled;
                Group_btn_StartSearch.Enabled = Enabled;
                // 群列表相关内容
                Group_tsm_SelectAll.Enabled = Enabled;
                Group_tsm_SelectInvert.Enabled = Enabled;
                Group_tsm_SelectRemove.Enabled = Enabled;
                Group_tsm_Clear.Enabled = Enabled;
                Group_tsm_Input.Enabled = Enabled;
                Group_tsm_DuplicateFilter.Enabled = Enabled;
                // 群列表右键菜单中的导出按钮
                Group_tsm_Export.Enabled = LoginUser.UserType == UserTypeEnum.付费会员 ? Enabled : false;
                // 群成员设置
                QQ_rdo_ExtractedAll.Enabled = Enabled;
                QQ_rdo_ExtractedConditional.Enabled = Enabled;
                // The gender, age and role filters follow the extract-all radio button and are
                // usable only when conditional extraction is chosen.
                Boolean Temp = !QQ_rdo_ExtractedAll.Checked;
                QQ_cmb_Gender.Enabled = Temp;
                QQ_txt_Age_Start.Enabled = Temp;
                QQ_txt_Age_End.Enabled = Temp;
                QQ_chk_Auth_Founder.Enabled = Temp;
                QQ_chk_Auth_Administrator.Enabled = Temp;
                QQ_chk_Auth_Member.Enabled = Temp;
                QQ_btn_StartSearch.Enabled = Enabled;
                // QQ列表相关内容
                QQ_tsm_SelectRemove.Enabled = Enabled;
                QQ_tsm_Clear.Enabled = Enabled;
                QQ_tsm_DuplicateFilter.Enabled = Enabled;
                // QQ列表右键菜单中的导出按钮
                QQ_tsm_Export.Enabled = LoginUser.UserType == UserTypeEnum.付费会员 ? Enabled : false;
            }
            else
            {
                // 群搜索设置
                Group_txt_KeyWord.Enabled = false;
                // After ExpTime, the search settings, extraction controls and both exports are
                // always off. The group and member list tools still follow Enabled.
                Group_cmb_BigClass.Enabled = false;
                Group_cmb_SmallClass.Enabled = false;
                Group_txt_Mast.Enabled = false;
                Group_cmb_Range.Enabled = false;
                Group_btn_StartSearch.Enabled = false;
                // 群列表相关内容
                Group_tsm_SelectAll.Enabled = Enabled;
                Group_tsm_SelectInvert.Enabled = Enabled;
                Group_tsm_SelectRemove.Enabled = Enabled;
                Group_tsm_Clear.Enabled = Enabled;
                Group_tsm_Input.Enabled = Enabled;
                Group_tsm_DuplicateFilter.Enabled = Enabled;
                // 群列表右键菜单中的导出按钮
                Group_tsm_Export.Enabled = false;
                // 群成员设置
                QQ_rdo_ExtractedAll.Enabled = false;
                QQ_rdo_ExtractedConditional.Enabled = false;
                QQ_cmb_Gender.Enabled = false;
                QQ_txt_Age_Start.Enabled = false;
                QQ_txt_Age_End.Enabled = false;
                QQ_chk_Auth_Founder.Enabled = false;
                QQ_chk_Auth_Administrator.Enabled = false;
                QQ_chk_Auth_Member.Enabled = false;
                QQ_btn_StartSearch.Enabled = false;
                // QQ列表相关内容
                QQ_tsm_SelectRemove.Enabled = Enabled;
                QQ_tsm_Clear.Enabled = Enabled;
                QQ_tsm_DuplicateFilter.Enabled = Enabled;
                // QQ列表右键菜单中的导出按钮
                QQ_tsm_Export.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// 周期检测
        /// </summary>
        private void CheckFunc()
        {
            // Never returns. It polls about every 680 ms, so it has to run on a thread of its own.
            while (true)
            {
                // 检测使用时间是否已到
                if (DateTime.Now > LoginUser.ExpTime && !ShowTimeOut)
                {
                    // The flag is set before DisableSearch, so the expiry message is shown once.
                    ShowTimeOut = true;
                    // 禁用搜索
                    DisableSearch();
                    // 显示过期提示
                    MsgBox.Show(MsgBox.MsgBoxType.Msg, BaseForm, "您的使用时间已到，将禁用搜索和导出功能。\n请联系客服续费。");
                }
                // 如果秒等于零或者是第一次检测
                if ((DateTime.Now.Second == 0 || OneCheck) && LoginUser.UserType != UserTypeEnum.试用用户)
                {
                    // Trial accounts, 试用用户, skip the login check. Everyone else is checked on the
                    // first pass and then whenever the clock's second is 0.
                    OneCheck = false;
                    // 检测登录
                    if (!UserCheck.LoginCheck(LoginUser.UserName, LoginUser.Password, "qunchengyuan"))
                    {
                        // 禁用搜索并显示被迫下线
                        DisableSearch();
                        // After a rejected login, DisableSearch stops both managers and lowers a
                        // 付费会员 account to 普通用户.
                        MsgBox.Show(MsgBox.MsgBoxType.Error, BaseForm, "您的登录密码可能被修改或不正确，您被迫下线！将禁用搜索和导出功能。如有疑问请与管理员联系！");
                    }
                }
                // Because 680 ms is under a second, the second when Second is 0 is always seen at
                // least once a minute. It can be seen twice, for example at .10 and .78, which
                // runs the login check twice.
                System.Threading.Thread.Sleep(680);
            }
        }

        #region 设计器代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here, then the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Group_pal = new System.Windows.Forms.Panel();
            Group_lv = new System.Windows.Forms.ListView();
            this.Group_ch_Check = new System.Windows.Forms.ColumnHeader();
            this.Group_ch_Num = new System.Windows.Forms.ColumnHeader();
            this.Group_ch_Name = new System.Windows.Forms.ColumnHeader();
            this.Group_ch_Info = new System.Windows.Forms.ColumnHeader();
            this.Group_ch_Mast = new System.Windows.Forms.ColumnHeader();
            Group_cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Group_tsm_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.Group_tsm_SelectInvert = new System.Windows.Forms.ToolStripMenuItem();
            this.Group_tsm_SelectRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.Group_tsm_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.Group_tsm_Input = new System.Windows.Forms.ToolStripMenuItem();
            this.Group_tsm_DuplicateFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.Group_tsm_Split1 = new System.Windows.Forms.ToolStripSeparator();
            this.Group_tsm_EditExportFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.Group_tsm_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.Group_grp_SearchSetting = new System.Windows.Forms.GroupBox();
            this.Group_txt_Mast = new System.Windows.Forms.TextBox();
            this.Group_lbl_Mast = new System.Windows.Forms.Label();
            this.Group_cmb_Range = new System.Windows.Forms.ComboBox();
            this.Group_lbl_MastAndRange = new System.Windows.Forms.Label();
            this.Group_txt_KeyWord = new System.Windows.Forms.TextBox();
            this.Group_lbl_KeyWord = new System.Windows.Forms.Label();
            this.Group_cmb_BigClass = new System.Windows.Forms.ComboBox();
            this.Group_cmb_SmallClass = new System.Windows.Forms.ComboBox();
            this.Group_btn_StartSearch = new System.Windows.Forms.Button();
            this.Group_lbl_KindType = new System.Windows.Forms.Label();
            QQ_pal = new System.Windows.Forms.Panel();
            QQ_lv = new System.Windows.Forms.ListView();
            this.QQ_ch_Num = new System.Windows.Forms.ColumnHeader();
            this.QQ_ch_Nick = new System.Windows.Forms.ColumnHeader();
            this.QQ_ch_Gender = new System.Windows.Forms.ColumnHeader();
            this.QQ_ch_Age = new System.Windows.Forms.ColumnHeader();
            this.QQ_ch_GroupNum = new System.Windows.Forms.ColumnHeader();
            this.QQ_ch_Auth = new System.Windows.Forms.ColumnHeader();
            QQ_cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.QQ_tsm_SelectRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.QQ_tsm_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.QQ_tsm_DuplicateFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.QQ_tsm_DuplicateFilter_ByGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.QQ_tsm_DuplicateFilter_ByAll = new System.Windows.Forms.ToolStripMenuItem();
            this.QQ_tsm_Split1 = new System.Windows.Forms.ToolStripSeparator();
            this.QQ_tsm_EditExportFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.QQ_tsm_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.QQ_grp_SearchSetting = new System.Windows.Forms.GroupBox();
            this.QQ_chk_Auth_Member = new System.Windows.Forms.CheckBox();
            this.QQ_chk_Auth_Administrator = new System.Windows.Forms.CheckBox();
            this.QQ_chk_Auth_Founder = new System.Windows.Forms.CheckBox();
            this.QQ_lbl_Auth = new System.Windows.Forms.Label();
            this.QQ_btn_StartSearch = new System.Windows.Forms.Button();
            this.QQ_lbl_Age_To = new System.Windows.Forms.Label();
            this.QQ_txt_Age_End = new System.Windows.Forms.TextBox();
            this.QQ_txt_Age_Start = new System.Windows.Forms.TextBox();
            this.QQ_lbl_Age = new System.Windows.Forms.Label();
            this.QQ_cmb_Gender = new System.Windows.Forms.ComboBox();
            this.QQ_lbl_Gender = new System.Windows.Forms.Label();
            this.QQ_rdo_ExtractedConditional = new System.Windows.Forms.RadioButton();
            this.QQ_rdo_ExtractedAll = new System.Windows.Forms.RadioButton();
            btn_dbVer = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            Group_pal.SuspendLayout();
            Group_cms.SuspendLayout();
            this.Group_grp_SearchSetting.SuspendLayout();
            QQ_pal.SuspendLayout();
            QQ_cms.SuspendLayout();
            this.QQ_grp_SearchSetting.SuspendLayout();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Group_pal
            // 
            Group_pal.Controls.Add(Group_lv);
            Group_pal.Location = new System.Drawing.Point(12, 85);
            Group_pal.Name = "Group_pal";
            Group_pal.Size = new System.Drawing.Size(427, 248);
            Group_pal.TabIndex = 18;
            Group_pal.Tag = "9999";
            // 
            // Group_lv
            // 
            Group_lv.CheckBoxes = true;
            Group_lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Group_ch_Check,
            this.Group_ch_Num,
            this.Group_ch_Name,
            this.Group_ch_Info,
            this.Group_ch_Mast});
            Group_lv.ContextMenuStrip = Group_cms;
            Group_lv.Dock = System.Windows.Forms.DockStyle.Fill;
            Group_lv.FullRowSelect = true;
            Group_lv.GridLines = true;
            Group_lv.HideSelection = false;
            Group_lv.Location = new System.Drawing.Point(0, 0);
            Group_lv.Name = "Group_lv";
            Group_lv.Size = new System.Drawing.Size(427, 248);
            Group_lv.TabIndex = 4;
            Group_lv.UseCompatibleStateImageBehavior = false;
            Group_lv.View = System.Windows.Forms.View.Details;
            Group_lv.VirtualMode = true;
            Group_lv.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.Group_lv_ColumnClick);
            Group_lv.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.Group_lv_RetrieveVirtualItem);
            Group_lv.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Group_lv_MouseClick);
            Group_lv.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.Group_lv_ItemCheck);
            // 
            // Group_ch_Check
            // 
            this.Group_ch_Check.Text = "√";
            this.Group_ch_Check.Width = 26;
            // 
            // Group_ch_Num
            // 
            this.Group_ch_Num.Text = "群号";
            this.Group_ch_Num.Width = 70;
            // 
            // Group_ch_Name
            // 
            this.Group_ch_Name.Text = "群名称";
            this.Group_ch_Name.Width = 100;
            // 
            // Group_ch_Info
            // 
            this.Group_ch_Info.Text = "群简介";
            this.Group_ch_Info.Width = 160;
            // 
            // Group_ch_Mast
            // 
            this.Group_ch_Mast.Text = "成员";
            this.Group_ch_Mast.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Group_ch_Mast.Width = 36;
            // 
            // Group_cms
            // 
            Group_cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Group_tsm_SelectAll,
            this.Group_tsm_SelectInvert,
            this.Group_tsm_SelectRemove,
            this.Group_tsm_Clear,
            this.Group_tsm_Input,
            this.Group_tsm_DuplicateFilter,
            this.Group_tsm_Split1,
            this.Group_tsm_EditExportFormat,
            this.Group_tsm_Export});
            Group_cms.Name = "cms_Group";
            Group_cms.Size = new System.Drawing.Size(221, 186);
            Group_cms.Text = "群列表右键菜单";
            // 
            // Group_tsm_SelectAll
            // 
            this.Group_tsm_SelectAll.Name = "Group_tsm_SelectAll";
            this.Group_tsm_SelectAll.Size = new System.Drawing.Size(220, 22);
            this.Group_tsm_SelectAll.Text = "全选";
            this.Group_tsm_SelectAll.Click += new System.EventHandler(this.Group_tsm_SelectAll_Click);
            // 
            // Group_tsm_SelectInvert
            // 
            this.Group_tsm_SelectInvert.Name = "Group_tsm_SelectInvert";
            this.Group_tsm_SelectInvert.Size = new System.Drawing.Size(220, 22);
            this.Group_tsm_SelectInvert.Text = "反选";
            this.Group_tsm_SelectInvert.Click += new System.EventHandler(this.Group_tsm_SelectInvert_Click);
            // 
            // Group_tsm_SelectRemove
            // 
            this.Group_tsm_SelectRemove.Name = "Group_tsm_SelectRemove";
            this.Group_tsm_SelectRemove.Size = new System.Drawing.Size(220, 22);
            this.Group_tsm_SelectRemove.Text = "删除勾选";
            this.Group_tsm_SelectRemove.Click += new System.EventHandler(this.Group_tsm_SelectRemove_Click);
            // 
            // Group_tsm_Clear
            // 
            this.Group_tsm_Clear.Name = "Group_tsm_Clear";
            this.Group_tsm_Clear.Size = new System.Drawing.Size(220, 22);
            this.Group_tsm_Clear.Text = "清空列表";
            this.Group_tsm_Clear.Click += new System.EventHandler(this.Group_tsm_Clear_Click);
            // 
            // Group_tsm_Input
            // 
            this.Group_tsm_Input.Name = "Group_tsm_Input";
            this.Group_tsm_Input.Size = new System.Drawing.Size(220, 22);
            this.Group_tsm_Input.Text = "导入群号数据";
            this.Group_tsm_Input.Click += new System.EventHandler(this.Group_tsm_Input_Click);
            // 
            // Group_tsm_DuplicateFilter
            // 
            this.Group_tsm_DuplicateFilter.Name = "Group_tsm_DuplicateFilter";
            this.Group_tsm_DuplicateFilter.Size = new System.Drawing.Size(220, 22);
            this.Group_tsm_DuplicateFilter.Text = "过滤重复";
            this.Group_tsm_DuplicateFilter.Click += new System.EventHandler(this.Group_tsm_DuplicateFilter_Click);
            // 
            // Group_tsm_Split1
            // 
            this.Group_tsm_Split1.Name = "Group_tsm_Split1";
            this.Group_tsm_Split1.Size = new System.Drawing.Size(217, 6);
            // 
            // Group_tsm_EditExportFormat
            // 
            this.Group_tsm_EditExportFormat.Name = "Group_tsm_EditExportFormat";
            this.Group_tsm_EditExportFormat.Size = new System.Drawing.Size(220, 22);
            this.Group_tsm_EditExportFormat.Text = "编辑群列表导出格式";
            this.Group_tsm_EditExportFormat.Click += new System.EventHandler(this.Group_tsm_EditExportFormat_Click);
            // 
            // Group_tsm_Export
            // 
            this.Group_tsm_Export.Name = "Group_tsm_Export";
            this.Group_tsm_Export.Size = new System.Drawing.Size(220, 22);
            this.Group_tsm_Export.Text = "导出列表中的所有群号数据";
            this.Group_tsm_Export.Click += new System.EventHandler(this.Group_tsm_Export_Click);
            // 
            // Group_grp_SearchSetting
            // 
            this.Group_grp_SearchSetting.Controls.Add(this.Group_txt_Mast);
            this.Group_grp_SearchSetting.Controls.Add(this.Group_lbl_Mast);
            this.Group_grp_SearchSetting.Controls.Add(this.Group_cmb_Range);
            this.Group_grp_SearchSetting.Controls.Add(this.Group_lbl_MastAndRange);
            this.Group_grp_SearchSetting.Controls.Add(this.Group_txt_KeyWord);
            this.Group_grp_SearchSetting.Controls.Add(this.Group_lbl_KeyWord);
            this.Group_grp_SearchSetting.Controls.Add(this.Group_cmb_BigClass);
            this.Group_grp_SearchSetting.Controls.Add(this.Group_cmb_SmallClass);
            this.Group_grp_SearchSetting.Controls.Add(this.Group_btn_StartSearch);
            this.Group_grp_SearchSetting.Controls.Add(this.Group_lbl_KindType);
            this.Group_grp_SearchSetting.Location = new System.Drawing.Point(12, 4);
            this.Group_grp_SearchSetting.Name = "Group_grp_SearchSetting";
            this.Group_grp_SearchSetting.Size = new System.Drawing.Size(427, 75);
            this.Group_grp_SearchSetting.TabIndex = 16;
            this.Group_grp_SearchSetting.TabStop = false;
            this.Group_grp_SearchSetting.Text = "QQ群搜索设置";
            // 
            // Group_txt_Mast
            // 
            this.Group_txt_Mast.Location = new System.Drawing.Point(65, 47);
            this.Group_txt_Mast.MaxLength = 3;
            this.Group_txt_Mast.Name = "Group_txt_Mast";
            this.Group_txt_Mast.Size = new System.Drawing.Size(34, 21);
            this.Group_txt_Mast.TabIndex = 13;
            this.Group_txt_Mast.Text = "0";
            // 
            // Group_lbl_Mast
            // 
            this.Group_lbl_Mast.Location = new System.Drawing.Point(6, 47);
            this.Group_lbl_Mast.Name = "Group_lbl_Mast";
            this.Group_lbl_Mast.Size = new System.Drawing.Size(53, 20);
            this.Group_lbl_Mast.TabIndex = 12;
            this.Group_lbl_Mast.Text = "成员大于";
            this.Group_lbl_Mast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Group_cmb_Range
            // 
            this.Group_cmb_Range.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Group_cmb_Range.FormattingEnabled = true;
            this.Group_cmb_Range.Items.AddRange(new object[] {
            "所有",
            "群名称",
            "群简介"});
            this.Group_cmb_Range.Location = new System.Drawing.Point(188, 47);
            this.Group_cmb_Range.Name = "Group_cmb_Range";
            this.Group_cmb_Range.Size = new System.Drawing.Size(64, 20);
            this.Group_cmb_Range.TabIndex = 5;
            // 
            // Group_lbl_MastAndRange
            // 
            this.Group_lbl_MastAndRange.Location = new System.Drawing.Point(105, 47);
            this.Group_lbl_MastAndRange.Name = "Group_lbl_MastAndRange";
            this.Group_lbl_MastAndRange.Size = new System.Drawing.Size(77, 20);
            this.Group_lbl_MastAndRange.TabIndex = 6;
            this.Group_lbl_MastAndRange.Text = "人　查询范围";
            this.Group_lbl_MastAndRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Group_txt_KeyWord
            // 
            this.Group_txt_KeyWord.Location = new System.Drawing.Point(65, 20);
            this.Group_txt_KeyWord.Name = "Group_txt_KeyWord";
            this.Group_txt_KeyWord.Size = new System.Drawing.Size(155, 21);
            this.Group_txt_KeyWord.TabIndex = 4;
            // 
            // Group_lbl_KeyWord
            // 
            this.Group_lbl_KeyWord.Location = new System.Drawing.Point(6, 20);
            this.Group_lbl_KeyWord.Name = "Group_lbl_KeyWord";
            this.Group_lbl_KeyWord.Size = new System.Drawing.Size(53, 21);
            this.Group_lbl_KeyWord.TabIndex = 3;
            this.Group_lbl_KeyWord.Text = "关 键 字";
            this.Group_lbl_KeyWord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Group_cmb_BigClass
            // 
            this.Group_cmb_BigClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Group_cmb_BigClass.DropDownWidth = 100;
            this.Group_cmb_BigClass.FormattingEnabled = true;
            this.Group_cmb_BigClass.ItemHeight = 12;
            this.Group_cmb_BigClass.Location = new System.Drawing.Point(273, 20);
            this.Group_cmb_BigClass.Name = "Group_cmb_BigClass";
            this.Group_cmb_BigClass.Size = new System.Drawing.Size(71, 20);
            this.Group_cmb_BigClass.TabIndex = 0;
            this.Group_cmb_BigClass.SelectedIndexChanged += new System.EventHandler(this.Group_cmb_BigKind_SelectedIndexChanged);
            // 
            // Group_cmb_SmallClass
            // 
            this.Group_cmb_SmallClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Group_cmb_SmallClass.DropDownWidth = 100;
            this.Group_cmb_SmallClass.FormattingEnabled = true;
            this.Group_cmb_SmallClass.ItemHeight = 12;
            this.Group_cmb_SmallClass.Location = new System.Drawing.Point(350, 20);
            this.Group_cmb_SmallClass.Name = "Group_cmb_SmallClass";
            this.Group_cmb_SmallClass.Size = new System.Drawing.Size(71, 20);
            this.Group_cmb_SmallClass.TabIndex = 1;
            // 
            // Group_btn_StartSearch
            // 
            this.Group_btn_StartSearch.Location = new System.Drawing.Point(273, 47);
            this.Group_btn_StartSearch.Name = "Group_btn_StartSearch";
            this.Group_btn_StartSearch.Size = new System.Drawing.Size(148, 20);
            this.Group_btn_StartSearch.TabIndex = 7;
            this.Group_btn_StartSearch.Text = "开始搜索QQ群";
            this.Group_btn_StartSearch.UseVisualStyleBackColor = true;
            this.Group_btn_StartSearch.Click += new System.EventHandler(this.Group_btn_StartSearch_Click);
            // 
            // Group_lbl_KindType
            // 
            this.Group_lbl_KindType.Location = new System.Drawing.Point(226, 20);
            this.Group_lbl_KindType.Name = "Group_lbl_KindType";
            this.Group_lbl_KindType.Size = new System.Drawing.Size(41, 21);
            this.Group_lbl_KindType.TabIndex = 2;
            this.Group_lbl_KindType.Text = "群分类";
            this.Group_lbl_KindType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // QQ_pal
            // 
            QQ_pal.Controls.Add(QQ_lv);
            QQ_pal.Location = new System.Drawing.Point(445, 85);
            QQ_pal.Name = "QQ_pal";
            QQ_pal.Size = new System.Drawing.Size(407, 248);
            QQ_pal.TabIndex = 19;
            QQ_pal.Tag = "9999";
            // 
            // QQ_lv
            // 
            QQ_lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.QQ_ch_Num,
            this.QQ_ch_Nick,
            this.QQ_ch_Gender,
            this.QQ_ch_Age,
            this.QQ_ch_GroupNum,
            this.QQ_ch_Auth});
            QQ_lv.ContextMenuStrip = QQ_cms;
            QQ_lv.Dock = System.Windows.Forms.DockStyle.Fill;
            QQ_lv.FullRowSelect = true;
            QQ_lv.GridLines = true;
            QQ_lv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            QQ_lv.HideSelection = false;
            QQ_lv.Location = new System.Drawing.Point(0, 0);
            QQ_lv.Name = "QQ_lv";
            QQ_lv.Size = new System.Drawing.Size(407, 248);
            QQ_lv.TabIndex = 7;
            QQ_lv.Tag = "9999";
            QQ_lv.UseCompatibleStateImageBehavior = false;
            QQ_lv.View = System.Windows.Forms.View.Details;
            QQ_lv.VirtualMode = true;
            QQ_lv.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.QQ_lv_RetrieveVirtualItem);
            // 
            // QQ_ch_Num
            // 
            this.QQ_ch_Num.Text = "QQ号";
            this.QQ_ch_Num.Width = 75;
            // 
            // QQ_ch_Nick
            // 
            this.QQ_ch_Nick.Text = "昵称";
            this.QQ_ch_Nick.Width = 110;
            // 
            // QQ_ch_Gender
            // 
            this.QQ_ch_Gender.Text = "性别";
            this.QQ_ch_Gender.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.QQ_ch_Gender.Width = 36;
            // 
            // QQ_ch_Age
            // 
            this.QQ_ch_Age.Text = "年龄";
            this.QQ_ch_Age.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.QQ_ch_Age.Width = 36;
            // 
            // QQ_ch_GroupNum
            // 
            this.QQ_ch_GroupNum.Text = "所在群号";
            this.QQ_ch_GroupNum.Width = 70;
            // 
            // QQ_ch_Auth
            // 
            this.QQ_ch_Auth.Text = "身份";
            this.QQ_ch_Auth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.QQ_ch_Auth.Width = 48;
            // 
            // QQ_cms
            // 
            QQ_cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.QQ_tsm_SelectRemove,
            this.QQ_tsm_Clear,
            this.QQ_tsm_DuplicateFilter,
            this.QQ_tsm_Split1,
            this.QQ_tsm_EditExportFormat,
            this.QQ_tsm_Export});
            QQ_cms.Name = "cms_Group";
            QQ_cms.Size = new System.Drawing.Size(217, 120);
            QQ_cms.Text = "QQ列表右键菜单";
            // 
            // QQ_tsm_SelectRemove
            // 
            this.QQ_tsm_SelectRemove.Name = "QQ_tsm_SelectRemove";
            this.QQ_tsm_SelectRemove.Size = new System.Drawing.Size(216, 22);
            this.QQ_tsm_SelectRemove.Text = "删除选择";
            this.QQ_tsm_SelectRemove.Click += new System.EventHandler(this.QQ_tsm_SelectRemove_Click);
            // 
            // QQ_tsm_Clear
            // 
            this.QQ_tsm_Clear.Name = "QQ_tsm_Clear";
            this.QQ_tsm_Clear.Size = new System.Drawing.Size(216, 22);
            this.QQ_tsm_Clear.Text = "清空列表";
            this.QQ_tsm_Clear.Click += new System.EventHandler(this.QQ_tsm_Clear_Click);
            // 
            // QQ_tsm_DuplicateFilter
            // 
            this.QQ_tsm_DuplicateFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.QQ_tsm_DuplicateFilter_ByGroup,
            this.QQ_tsm_DuplicateFilter_ByAll});
            this.QQ_tsm_DuplicateFilter.Name = "QQ_tsm_DuplicateFilter";
            this.QQ_tsm_DuplicateFilter.Size = new System.Drawing.Size(216, 22);
            this.QQ_tsm_DuplicateFilter.Text = "过滤重复";
            // 
            // QQ_tsm_DuplicateFilter_ByGroup
            // 
            this.QQ_tsm_DuplicateFilter_ByGroup.Name = "QQ_tsm_DuplicateFilter_ByGroup";
            this.QQ_tsm_DuplicateFilter_ByGroup.Size = new System.Drawing.Size(228, 22);
            this.QQ_tsm_DuplicateFilter_ByGroup.Text = "过滤同一群里存在重复的QQ";
            this.QQ_tsm_DuplicateFilter_ByGroup.Click += new System.EventHandler(this.QQ_tsm_DuplicateFilter_ByGroup_Click);
            // 
            // QQ_tsm_DuplicateFilter_ByAll
            // 
            this.QQ_tsm_DuplicateFilter_ByAll.Name = "QQ_tsm_DuplicateFilter_ByAll";
            this.QQ_tsm_DuplicateFilter_ByAll.Size = new System.Drawing.Size(228, 22);
            this.QQ_tsm_DuplicateFilter_ByAll.Text = "全局过滤列表存在重复的QQ";
            this.QQ_tsm_DuplicateFilter_ByAll.Click += new System.EventHandler(this.QQ_tsm_DuplicateFilter_ByAll_Click);
            // 
            // QQ_tsm_Split1
            // 
            this.QQ_tsm_Split1.Name = "QQ_tsm_Split1";
            this.QQ_tsm_Split1.Size = new System.Drawing.Size(213, 6);
            // 
            // QQ_tsm_EditExportFormat
            // 
            this.QQ_tsm_EditExportFormat.Name = "QQ_tsm_EditExportFormat";
            this.QQ_tsm_EditExportFormat.Size = new System.Drawing.Size(216, 22);
            this.QQ_tsm_EditExportFormat.Text = "编辑QQ列表导出格式";
            this.QQ_tsm_EditExportFormat.Click += new System.EventHandler(this.QQ_tsm_EditExportFormat_Click);
            // 
            // QQ_tsm_Export
            // 
            this.QQ_tsm_Export.Name = "QQ_tsm_Export";
            this.QQ_tsm_Export.Size = new System.Drawing.Size(216, 22);
            this.QQ_tsm_Export.Text = "导出列表中的所有QQ数据";
            this.QQ_tsm_Export.Click += new System.EventHandler(this.QQ_tsm_Export_Click);
            // 
            // QQ_grp_SearchSetting
            // 
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_chk_Auth_Member);
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_chk_Auth_Administrator);
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_chk_Auth_Founder);
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_lbl_Auth);
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_btn_StartSearch);
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_lbl_Age_To);
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_txt_Age_End);
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_txt_Age_Start);
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_lbl_Age);
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_cmb_Gender);
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_lbl_Gender);
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_rdo_ExtractedConditional);
            this.QQ_grp_SearchSetting.Controls.Add(this.QQ_rdo_ExtractedAll);
            this.QQ_grp_SearchSetting.Location = new System.Drawing.Point(445, 4);
            this.QQ_grp_SearchSetting.Name = "QQ_grp_SearchSetting";
            this.QQ_grp_SearchSetting.Size = new System.Drawing.Size(407, 75);
            this.QQ_grp_SearchSetting.TabIndex = 17;
            this.QQ_grp_SearchSetting.TabStop = false;
            this.QQ_grp_SearchSetting.Text = "提取群成员设置";
            // 
            // QQ_chk_Auth_Member
            // 
            this.QQ_chk_Auth_Member.Checked = true;
            this.QQ_chk_Auth_Member.CheckState = System.Windows.Forms.CheckState.Checked;
            this.QQ_chk_Auth_Member.Enabled = false;
            this.QQ_chk_Auth_Member.Location = new System.Drawing.Point(182, 47);
            this.QQ_chk_Auth_Member.Name = "QQ_chk_Auth_Member";
            this.QQ_chk_Auth_Member.Size = new System.Drawing.Size(60, 20);
            this.QQ_chk_Auth_Member.TabIndex = 17;
            this.QQ_chk_Auth_Member.Text = "群成员";
            this.QQ_chk_Auth_Member.UseVisualStyleBackColor = true;
            // 
            // QQ_chk_Auth_Administrator
            // 
            this.QQ_chk_Auth_Administrator.Checked = true;
            this.QQ_chk_Auth_Administrator.CheckState = System.Windows.Forms.CheckState.Checked;
            this.QQ_chk_Auth_Administrator.Enabled = false;
            this.QQ_chk_Auth_Administrator.Location = new System.Drawing.Point(109, 47);
            this.QQ_chk_Auth_Administrator.Name = "QQ_chk_Auth_Administrator";
            this.QQ_chk_Auth_Administrator.Size = new System.Drawing.Size(60, 20);
            this.QQ_chk_Auth_Administrator.TabIndex = 16;
            this.QQ_chk_Auth_Administrator.Text = "管理员";
            this.QQ_chk_Auth_Administrator.UseVisualStyleBackColor = true;
            // 
            // QQ_chk_Auth_Founder
            // 
            this.QQ_chk_Auth_Founder.Checked = true;
            this.QQ_chk_Auth_Founder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.QQ_chk_Auth_Founder.Enabled = false;
            this.QQ_chk_Auth_Founder.Location = new System.Drawing.Point(48, 47);
            this.QQ_chk_Auth_Founder.Name = "QQ_chk_Auth_Founder";
            this.QQ_chk_Auth_Founder.Size = new System.Drawing.Size(48, 20);
            this.QQ_chk_Auth_Founder.TabIndex = 15;
            this.QQ_chk_Auth_Founder.Text = "群主";
            this.QQ_chk_Auth_Founder.UseVisualStyleBackColor = true;
            // 
            // QQ_lbl_Auth
            // 
            this.QQ_lbl_Auth.Enabled = false;
            this.QQ_lbl_Auth.Location = new System.Drawing.Point(6, 47);
            this.QQ_lbl_Auth.Name = "QQ_lbl_Auth";
            this.QQ_lbl_Auth.Size = new System.Drawing.Size(29, 20);
            this.QQ_lbl_Auth.TabIndex = 14;
            this.QQ_lbl_Auth.Text = "身份";
            this.QQ_lbl_Auth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // QQ_btn_StartSearch
            // 
            this.QQ_btn_StartSearch.Location = new System.Drawing.Point(258, 47);
            this.QQ_btn_StartSearch.Name = "QQ_btn_StartSearch";
            this.QQ_btn_StartSearch.Size = new System.Drawing.Size(143, 20);
            this.QQ_btn_StartSearch.TabIndex = 13;
            this.QQ_btn_StartSearch.Text = "提取勾选群的群成员";
            this.QQ_btn_StartSearch.UseVisualStyleBackColor = true;
            this.QQ_btn_StartSearch.Click += new System.EventHandler(this.QQ_btn_StartSearch_Click);
            // 
            // QQ_lbl_Age_To
            // 
            this.QQ_lbl_Age_To.Enabled = false;
            this.QQ_lbl_Age_To.Location = new System.Drawing.Point(345, 20);
            this.QQ_lbl_Age_To.Name = "QQ_lbl_Age_To";
            this.QQ_lbl_Age_To.Size = new System.Drawing.Size(14, 21);
            this.QQ_lbl_Age_To.TabIndex = 12;
            this.QQ_lbl_Age_To.Text = "至";
            this.QQ_lbl_Age_To.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // QQ_txt_Age_End
            // 
            this.QQ_txt_Age_End.Enabled = false;
            this.QQ_txt_Age_End.Location = new System.Drawing.Point(365, 20);
            this.QQ_txt_Age_End.MaxLength = 3;
            this.QQ_txt_Age_End.Name = "QQ_txt_Age_End";
            this.QQ_txt_Age_End.Size = new System.Drawing.Size(36, 21);
            this.QQ_txt_Age_End.TabIndex = 11;
            this.QQ_txt_Age_End.Text = "0";
            // 
            // QQ_txt_Age_Start
            // 
            this.QQ_txt_Age_Start.Enabled = false;
            this.QQ_txt_Age_Start.Location = new System.Drawing.Point(303, 20);
            this.QQ_txt_Age_Start.MaxLength = 3;
            this.QQ_txt_Age_Start.Name = "QQ_txt_Age_Start";
            this.QQ_txt_Age_Start.Size = new System.Drawing.Size(36, 21);
            this.QQ_txt_Age_Start.TabIndex = 10;
            this.QQ_txt_Age_Start.Text = "0";
            // 
            // QQ_lbl_Age
            // 
            this.QQ_lbl_Age.Enabled = false;
            this.QQ_lbl_Age.Location = new System.Drawing.Point(268, 20);
            this.QQ_lbl_Age.Name = "QQ_lbl_Age";
            this.QQ_lbl_Age.Size = new System.Drawing.Size(29, 21);
            this.QQ_lbl_Age.TabIndex = 9;
            this.QQ_lbl_Age.Text = "年龄";
            this.QQ_lbl_Age.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // QQ_cmb_Gender
            // 
            this.QQ_cmb_Gender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.QQ_cmb_Gender.Enabled = false;
            this.QQ_cmb_Gender.FormattingEnabled = true;
            this.QQ_cmb_Gender.Items.AddRange(new object[] {
            "不限",
            "男",
            "女"});
            this.QQ_cmb_Gender.Location = new System.Drawing.Point(207, 20);
            this.QQ_cmb_Gender.Name = "QQ_cmb_Gender";
            this.QQ_cmb_Gender.Size = new System.Drawing.Size(50, 20);
            this.QQ_cmb_Gender.TabIndex = 7;
            // 
            // QQ_lbl_Gender
            // 
            this.QQ_lbl_Gender.Enabled = false;
            this.QQ_lbl_Gender.Location = new System.Drawing.Point(172, 20);
            this.QQ_lbl_Gender.Name = "QQ_lbl_Gender";
            this.QQ_lbl_Gender.Size = new System.Drawing.Size(29, 21);
            this.QQ_lbl_Gender.TabIndex = 8;
            this.QQ_lbl_Gender.Text = "性别";
            this.QQ_lbl_Gender.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // QQ_rdo_ExtractedConditional
            // 
            this.QQ_rdo_ExtractedConditional.Location = new System.Drawing.Point(83, 20);
            this.QQ_rdo_ExtractedConditional.Name = "QQ_rdo_ExtractedConditional";
            this.QQ_rdo_ExtractedConditional.Size = new System.Drawing.Size(83, 21);
            this.QQ_rdo_ExtractedConditional.TabIndex = 1;
            this.QQ_rdo_ExtractedConditional.Text = "按条件提取";
            this.QQ_rdo_ExtractedConditional.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.QQ_rdo_ExtractedConditional.UseVisualStyleBackColor = true;
            this.QQ_rdo_ExtractedConditional.CheckedChanged += new System.EventHandler(this.QQ_rdo_ExtractedConditional_CheckedChanged);
            // 
            // QQ_rdo_ExtractedAll
            // 
            this.QQ_rdo_ExtractedAll.Checked = true;
            this.QQ_rdo_ExtractedAll.Location = new System.Drawing.Point(6, 20);
            this.QQ_rdo_ExtractedAll.Name = "QQ_rdo_ExtractedAll";
            this.QQ_rdo_ExtractedAll.Size = new System.Drawing.Size(71, 21);
            this.QQ_rdo_ExtractedAll.TabIndex = 0;
            this.QQ_rdo_ExtractedAll.TabStop = true;
            this.QQ_rdo_ExtractedAll.Text = "全部提取";
            this.QQ_rdo_ExtractedAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.QQ_rdo_ExtractedAll.UseVisualStyleBackColor = true;
            // 
            // btn_dbVer
            // 
            btn_dbVer.Dock = System.Windows.Forms.DockStyle.Top;
            btn_dbVer.Enabled = false;
            btn_dbVer.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            btn_dbVer.Location = new System.Drawing.Point(0, 0);
            btn_dbVer.Name = "btn_dbVer";
            btn_dbVer.Size = new System.Drawing.Size(864, 20);
            btn_dbVer.TabIndex = 20;
            btn_dbVer.Text = "（暂未获取到数据库版本信息）";
            btn_dbVer.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(this.Group_grp_SearchSetting);
            panel1.Controls.Add(this.QQ_grp_SearchSetting);
            panel1.Controls.Add(QQ_pal);
            panel1.Controls.Add(Group_pal);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 20);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(864, 336);
            panel1.TabIndex = 21;
            // 
            // UserDataBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(panel1);
            this.Controls.Add(btn_dbVer);
            this.Name = "UserDataBase";
            this.Size = new System.Drawing.Size(864, 356);
            Group_pal.ResumeLayout(false);
            Group_cms.ResumeLayout(false);
            this.Group_grp_SearchSetting.ResumeLayout(false);
            this.Group_grp_SearchSetting.PerformLayout();
            QQ_pal.ResumeLayout(false);
            QQ_cms.ResumeLayout(false);
            this.QQ_grp_SearchSetting.ResumeLayout(false);
            this.QQ_grp_SearchSetting.PerformLayout();
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label Group_lbl_KindType;
        private System.Windows.Forms.ComboBox Group_cmb_SmallClass;
        private System.Windows.Forms.ComboBox Group_cmb_BigClass;
        private System.Windows.Forms.Label Group_lbl_KeyWord;
        private System.Windows.Forms.Label Group_lbl_MastAndRange;
        private System.Windows.Forms.ComboBox Group_cmb_Range;
        /// <summary>
        /// Draws check boxes, but the check state shown always comes from Group through
        /// Group_lv_RetrieveVirtualItem.
        /// </summary>
        private System.Windows.Forms.ListView Group_lv;
        private System.Windows.Forms.GroupBox Group_grp_SearchSetting;
        private System.Windows.Forms.Panel Group_pal;
        private System.Windows.Forms.ColumnHeader Group_ch_Check;
        private System.Windows.Forms.ColumnHeader Group_ch_Num;
        private System.Windows.Forms.ColumnHeader Group_ch_Name;
        private System.Windows.Forms.ColumnHeader Group_ch_Info;
        private System.Windows.Forms.ColumnHeader Group_ch_Mast;
        private System.Windows.Forms.TextBox Group_txt_Mast;
        private System.Windows.Forms.Label Group_lbl_Mast;
        private System.Windows.Forms.Panel QQ_pal;
        private System.Windows.Forms.GroupBox QQ_grp_SearchSetting;
        private System.Windows.Forms.RadioButton QQ_rdo_ExtractedConditional;
        private System.Windows.Forms.RadioButton QQ_rdo_ExtractedAll;
        private System.Windows.Forms.Label QQ_lbl_Gender;
        private System.Windows.Forms.ComboBox QQ_cmb_Gender;
        /// <summary>
        /// Has no check boxes. Removal works from its highlighted rows.
        /// </summary>
        private System.Windows.Forms.ListView QQ_lv;
        private System.Windows.Forms.ColumnHeader QQ_ch_Num;
        private System.Windows.Forms.ColumnHeader QQ_ch_Nick;
        private System.Windows.Forms.ColumnHeader QQ_ch_Gender;
        private System.Windows.Forms.ColumnHeader QQ_ch_Age;
        private System.Windows.Forms.ColumnHeader QQ_ch_GroupNum;
        private System.Windows.Forms.ColumnHeader QQ_ch_Auth;
        public System.Windows.Forms.ContextMenuStrip Group_cms;
        private System.Windows.Forms.ToolStripMenuItem Group_tsm_SelectAll;
        private System.Windows.Forms.ToolStripMenuItem Group_tsm_SelectInvert;
        private System.Windows.Forms.ToolStripMenuItem Group_tsm_SelectRemove;
        private System.Windows.Forms.ToolStripMenuItem Group_tsm_Clear;
        private System.Windows.Forms.ToolStripMenuItem Group_tsm_Input;
        private System.Windows.Forms.ToolStripMenuItem Group_tsm_DuplicateFilter;
        private System.Windows.Forms.ToolStripSeparator Group_tsm_Split1;
        private System.Windows.Forms.ToolStripMenuItem Group_tsm_EditExportFormat;
        private System.Windows.Forms.ToolStripMenuItem Group_tsm_Export;
        private System.Windows.Forms.CheckBox QQ_chk_Auth_Member;
        private System.Windows.Forms.CheckBox QQ_chk_Auth_Administrator;
        private System.Windows.Forms.CheckBox QQ_chk_Auth_Founder;
        private System.Windows.Forms.Label QQ_lbl_Auth;
        private System.Windows.Forms.Label QQ_lbl_Age_To;
        private System.Windows.Forms.TextBox QQ_txt_Age_End;
        private System.Windows.Forms.TextBox QQ_txt_Age_Start;
        private System.Windows.Forms.Label QQ_lbl_Age;
        public System.Windows.Forms.ContextMenuStrip QQ_cms;
        private System.Windows.Forms.ToolStripMenuItem QQ_tsm_SelectRemove;
        private System.Windows.Forms.ToolStripMenuItem QQ_tsm_Clear;
        private System.Windows.Forms.ToolStripMenuItem QQ_tsm_DuplicateFilter;
        private System.Windows.Forms.ToolStripMenuItem QQ_tsm_DuplicateFilter_ByGroup;
        private System.Windows.Forms.ToolStripMenuItem QQ_tsm_DuplicateFilter_ByAll;
        private System.Windows.Forms.ToolStripSeparator QQ_tsm_Split1;
        private System.Windows.Forms.ToolStripMenuItem QQ_tsm_EditExportFormat;
        private System.Windows.Forms.ToolStripMenuItem QQ_tsm_Export;
        #endregion

        /// <summary>
        /// Its text switches between "开始搜索QQ群" and "停止", and the click handler reads that text to
        /// decide what to do.
        /// </summary>
        public Button Group_btn_StartSearch;

        /// <summary>
        /// Its text switches between "提取勾选群的群成员" and "停止", and the click handler reads that text to
        /// decide what to do.
        /// </summary>
        public Button QQ_btn_StartSearch;

        public TextBox Group_txt_KeyWord;

        /// <summary>
        /// Disabled banner that only shows the database version string or its placeholder.
        /// </summary>
        private Button btn_dbVer;

        private Panel panel1;
    }
}
