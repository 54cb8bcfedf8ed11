/*
 * Drives the 大数据采集 panel of a main window opened for a paying member. It covers group keyword
 * search, member extraction from checked groups, the list menus, the duplicate filters, import and
 * export. DataPanelFixture opens that window once for the whole class, so every test shares one
 * panel. Each test therefore starts through Run, which empties both lists and resets the combos,
 * Group_txt_Mast, the extraction mode and both export formats before the body runs. Search and
 * Extract press the start buttons and fail the test unless a message starting with 提取完成 turns up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrasaRa.AppMain;
using BrasaRa.AppMain.Core;
using BrasaRa.AppMain.MainControl;
using Xunit;
using static bfbqf.UserCenter;
using static BrasaRa.AppObject.Variable;

namespace BrasaRa.Tests
{
    /// <summary>
    /// One main window of a paying member (built by the test) whose 大数据采集 panel the tests use.
    /// </summary>
    public class DataPanelFixture : IDisposable
    {
        /// <summary>
        /// Shared by every test in DataPanelTests through IClassFixture, so its panel's state
        /// carries from one test to the next.
        /// </summary>
        public TMainForm Form;

        public DataPanelFixture()
        {
            // Paid gives a paying member, which keeps the export menu usable for the export tests
            // below; UnpaidExportTests shows that an unpaid account gets it disabled.
            Ui.Run(() => Form = MainWindow.Open(MainWindow.Paid()));
        }

        public void Dispose()
        {
            // MainWindow.Close deals with the 真的要退出吗 confirmation before closing, so disposal is
            // not held up by that prompt.
            Ui.Run(() => MainWindow.Close(Form));
        }
    }

    /// <summary>
    /// Every test changes the shared panel, so each wraps its body in Run to begin from empty lists
    /// and default settings.
    /// </summary>
    public class DataPanelTests : IClassFixture<DataPanelFixture>
    {
        private readonly TMainForm Form;
        private readonly UserDataBase Panel;

        public DataPanelTests(DataPanelFixture Fixture)
        {
            Form = Fixture.Form;
            // Groups, Members and Control look up panel members by string name, such as "Group" or
            // "QQ_lv". Renaming one of them on the panel breaks these tests only when they run,
            // not when they build.
            Panel = Form.userData;
        }

        /// <summary>
        /// Tests arrange data by adding TGroup and TQQ rows to these lists, and check results by
        /// reading them back.
        /// </summary>
        private List<TGroup> Groups { get { return Ui.Get<List<TGroup>>(Panel, "Group"); } }
        private List<TQQ> Members { get { return Ui.Get<List<TQQ>>(Panel, "QQ"); } }
        private T Control<T>(string Name) { return Ui.Get<T>(Panel, Name); }

        /// <summary>
        /// Runs Body on an emptied panel with its starting settings.
        /// </summary>
        private void Run(Action Body)
        {
            Ui.Run(() =>
            {
                Groups.Clear();
                Members.Clear();
                // Both list views get their row counts only through VirtualListSize, so those
                // counts are reset by hand alongside the lists.
                Control<ListView>("Group_lv").VirtualListSize = 0;
                Control<ListView>("QQ_lv").VirtualListSize = 0;
                // The filters return to their first entries and Group_txt_Mast to "0", the state
                // that the expected search results assume.
                Control<ComboBox>("Group_cmb_BigClass").SelectedIndex = 0;
                Control<ComboBox>("Group_cmb_Range").SelectedIndex = 0;
                Control<TextBox>("Group_txt_Mast").Text = "0";
                Control<RadioButton>("QQ_rdo_ExtractedAll").Checked = true;
                // Empty export formats are the starting state; the group export test relies on
                // this to bring up the prompt asking for a format.
                GlobalSettings.Group_Text_Format = "";
                GlobalSettings.QQ_Text_Format = "";
                Body();
            });
        }

        /// <summary>
        /// The start button doubles as the stop button while a search runs;
        /// StopEndsTheSearchAfterTheCurrentTable depends on that, and the keyword test checks the
        /// text is back to 开始搜索QQ群 afterwards.
        /// </summary>
        private void Search(string KeyWord)
        {
            Panel.Group_txt_KeyWord.Text = KeyWord;
            Panel.Group_btn_StartSearch.PerformClick();
            Assert.True(Ui.WaitFor(() => Ui.Boxes.Any(Box => Box.StartsWith("提取完成"))));
        }

        private void Extract(params long[] GroupNums)
        {
            // Each given number becomes a checked group with an empty Name and Info.
            foreach (long Num in GroupNums) Groups.Add(new TGroup { Num = Num, Selected = true, Name = "", Info = "" });
            // The extra unchecked group 34500002 is added every time, so each extraction also
            // shows that unchecked groups contribute no members.
            Groups.Add(new TGroup { Num = 34500002, Selected = false, Name = "", Info = "" });
            Panel.QQ_btn_StartSearch.PerformClick();
            Assert.True(Ui.WaitFor(() => Ui.Boxes.Any(Box => Box.StartsWith("提取完成"))));
        }

        private static TQQ Member(long Num, long GroupNum)
        {
            // Only Num, Nick and GroupNum are set; for example, Member(10001, 12345678) gets the
            // nick n10001.
            return new TQQ { Num = Num, Nick = "n" + Num, GroupNum = GroupNum };
        }

        private static long[] Nums(IEnumerable<TGroup> List) { return List.Select(Item => Item.Num).ToArray(); }

        /// <summary>
        /// Runs a duplicate filter of a list while a click on that list's 删除 item waits for the
        /// first moment the filter lets messages through.
        /// </summary>
        private void FilterWhileRemoving(string List, string Filter)
        {
            // Clear going disabled is taken as the sign that the filter has started. The handler
            // then queues a 删除 click with BeginInvoke, so the click runs the next time the filter
            // lets the message loop in rather than inside the EnabledChanged event. Re-enabling
            // Clear does nothing.
            ToolStripMenuItem Remove = Control<ToolStripMenuItem>(List + "_tsm_SelectRemove"), Clear = Control<ToolStripMenuItem>(List + "_tsm_Clear");
            EventHandler ClickRemove = (s, e) => { if (!Clear.Enabled) Panel.BeginInvoke(new Action(Remove.PerformClick)); };
            // The handler is detached in finally, even if the filter throws, so later tests on the
            // shared panel never receive a stray 删除 click.
            Clear.EnabledChanged += ClickRemove;
            try { Ui.Click(Panel, Filter); }
            finally { Clear.EnabledChanged -= ClickRemove; }
        }

        [Fact]
        public void KeywordSearchListsTheMatchingGroupsOfEveryTable()
        {
            Run(() =>
            {
                Search("北京");
                // 北京 matches three groups across the searched tables. The notice reports 3 groups
                // and a time of 0 seconds.
                Assert.Equal(new long[] { 12345678, 23456790, 23499999 }, Nums(Groups));
                Assert.Equal(3, Control<ListView>("Group_lv").VirtualListSize);
                Assert.Contains("提取完成！！！\n共耗时 0 秒\n提取群 3 个", Ui.Boxes);
                Assert.Equal("开始搜索QQ群", Panel.Group_btn_StartSearch.Text);
                // No database version arrives during the search, so btn_dbVer keeps its
                // placeholder text.
                Assert.Equal("（暂未获取到数据库版本信息）", Control<Button>("btn_dbVer").Text);
            });
        }

        [Fact]
        public void NoKeywordOrMoreThanThreeAreRefused()
        {
            Run(() =>
            {
                // A keyword of spaces only counts as no keyword at all. "a b c d" is four words,
                // one more than allowed. Neither click may start a search.
                Panel.Group_txt_KeyWord.Text = "   ";
                Panel.Group_btn_StartSearch.PerformClick();
                Panel.Group_txt_KeyWord.Text = "a b c d";
                Panel.Group_btn_StartSearch.PerformClick();
                Ui.Pump(200);
                Assert.Contains("最少要输入一个关键词才行哦！！！", Ui.Boxes);
                Assert.Contains(Ui.Boxes, Box => Box.StartsWith("关键词太多啦！！！"));
                Assert.DoesNotContain(Ui.Boxes, Box => Box.StartsWith("提取完成"));
            });
        }

        [Fact]
        public void StopEndsTheSearchAfterTheCurrentTable()
        {
            Run(() =>
            {
                // 停止 is pressed while the first table's groups come in.
                TGroupSearchMag Mag = Ui.Get<TGroupSearchMag>(Panel, "GroupSearchMag");
                // The first OutGroup event presses the button again while it serves as 停止.
                // Panel.Invoke puts that click on the panel's thread.
                DOutGroup PressStop = List => Panel.Invoke(new Action(Panel.Group_btn_StartSearch.PerformClick));
                Mag.OutGroup += PressStop;
                try { Search("交流"); }
                finally { Mag.OutGroup -= PressStop; }
                // Only the first table's two 交流 groups remain, because the stop takes effect once
                // the current table is done.
                Assert.Equal(new long[] { 12345678, 12399999 }, Nums(Groups));
            });
        }

        [Fact]
        public void ClassCombosNarrowTheSearch()
        {
            Run(() =>
            {
                ComboBox Big = Control<ComboBox>("Group_cmb_BigClass");
                ComboBox Small = Control<ComboBox>("Group_cmb_SmallClass");
                // Index 0 of both combos is 全部. Picking big class 2, 兴趣爱好, refills the small-class
                // combo and puts it back on 全部.
                Assert.Equal(new[] { "全部", "同学同事", "兴趣爱好", "行业交流" }, Big.Items.Cast<object>().Select(Item => Item.ToString()));
                Big.SelectedIndex = 2;
                Assert.Equal(new[] { "全部", "游戏", "摄影" }, Small.Items.Cast<object>().Select(Item => Item.ToString()));
                Assert.Equal(0, Small.SelectedIndex);
                // Small class 2 is 摄影, which narrows 北京 from three groups down to 23456790 alone.
                Small.SelectedIndex = 2;
                Search("北京");
                Assert.Equal(new long[] { 23456790 }, Nums(Groups));
            });
        }

        [Fact]
        public void CheckColumnRowBoxAndSelectionMenuChangeTheCheckedGroups()
        {
            Run(() =>
            {
                Search("游戏");
                ListView List = Control<ListView>("Group_lv");
                // A click on column 0 flips every check mark. The header shows × after all are
                // checked and √ after all are cleared.
                Ui.Click(Panel, "Group_lv_ColumnClick", new ColumnClickEventArgs(0));
                Assert.True(Groups.All(Item => Item.Selected));
                Assert.Equal("×", List.Columns[0].Text);
                Ui.Click(Panel, "Group_lv_ColumnClick", new ColumnClickEventArgs(0));
                Assert.True(Groups.All(Item => !Item.Selected));
                Assert.Equal("√", List.Columns[0].Text);

                // The point 4 pixels inside row 1's bounds lands on that row. From an
                // all-unchecked start, only row 1 ends up checked.
                System.Drawing.Rectangle Row = List.Items[1].Bounds;
                Ui.Click(Panel, "Group_lv_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, Row.Left + 4, Row.Top + 4, 0));
                Assert.Equal(new[] { false, true, false }, Groups.Select(Item => Item.Selected));
                // ItemCheck for index 2 with the new state Checked sets Selected on that group,
                // giving false, true, true.
                Ui.Click(Panel, "Group_lv_ItemCheck", new ItemCheckEventArgs(2, CheckState.Checked, CheckState.Unchecked));
                Assert.Equal(new[] { false, true, true }, Groups.Select(Item => Item.Selected));

                Ui.Click(Panel, "Group_tsm_SelectInvert_Click");
                Assert.Equal(new[] { true, false, false }, Groups.Select(Item => Item.Selected));
                // Invert left only row 0 checked, so 删除 removes that row, leaving 23480000 and
                // 34500002; VirtualListSize follows the list down to 2.
                Ui.Click(Panel, "Group_tsm_SelectRemove_Click");
                Assert.Equal(new long[] { 23480000, 34500002 }, Nums(Groups));
                Assert.Equal(2, List.VirtualListSize);
                Ui.Click(Panel, "Group_tsm_SelectAll_Click");
                Assert.True(Groups.All(Item => Item.Selected));

                // Answering No to 是否需要清空列表 keeps both rows. Answering Yes empties the list and
                // sets the view size to 0.
                Ui.Answer("是否需要清空列表", DialogResult.No);
                Ui.Click(Panel, "Group_tsm_Clear_Click");
                Assert.Equal(2, Groups.Count);
                Ui.Answer("是否需要清空列表", DialogResult.Yes);
                Ui.Click(Panel, "Group_tsm_Clear_Click");
                Assert.Empty(Groups);
                Assert.Equal(0, List.VirtualListSize);
            });
        }

        [Fact]
        public void ImportTakesTheGroupNumbersOfATextFileAndSkipsBadLines()
        {
            Run(() =>
            {
                string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
                // Three of the six lines are kept. Spaces and tabs, including the full-width space
                // after 34500001, are dropped, so " 23 456 789 " becomes 23456789. The lines abc
                // and 100000 are skipped, and so is the 20-digit number, which does not fit in a
                // long.
                System.IO.File.WriteAllText(File, "12345678\n 23 456 789 \nabc\n100000\n99999999999999999999\n\t34500001　\n");
                Ui.FileAnswer = File;
                Ui.Click(Panel, "Group_tsm_Input_Click");
                Assert.Equal(new long[] { 12345678, 23456789, 34500001 }, Nums(Groups));
                // A file gives numbers only, so imported groups are checked, have Mast -1 and an
                // empty Name.
                Assert.True(Groups.All(Item => Item.Selected && Item.Mast == -1 && Item.Name == ""));
                Assert.Equal(3, Control<ListView>("Group_lv").VirtualListSize);
            });
        }

        [Fact]
        public void GroupDuplicateFilterKeepsTheFirstOfEachNumberInTableOrder()
        {
            Run(() =>
            {
                // Rows g0 to g3 carry 23456789, 12345678, 23456790 and 12345678; only g0 is
                // checked.
                Groups.AddRange(new[] { 23456789L, 12345678, 23456790, 12345678 }.Select((Num, i) => new TGroup { Num = Num, Name = "g" + i, Info = "", Selected = i == 0 }));
                FilterWhileRemoving("Group", "Group_tsm_DuplicateFilter_Click");
                // One row is kept per number: g1 wins over the later g3 with the same number. The
                // order of the result changes, with 12345678 moved last. Although g0 was checked,
                // it survives the queued 删除 click.
                Assert.Equal(new long[] { 23456789, 23456790, 12345678 }, Nums(Groups));
                Assert.Equal("g1", Groups[2].Name);
                Assert.Contains(Ui.Boxes, Box => Box.Contains("原群数据总数 4 个\n当前群数据总数 3 个"));
            });
        }

        [Fact]
        public void ExtractionTakesAllMembersOfTheCheckedGroups()
        {
            Run(() =>
            {
                Extract(12345678, 12350001);
                // 10003 is listed twice because it belongs to both checked groups, and it counts
                // twice in the total of 8.
                Assert.Equal(new long[] { 10001, 10002, 10003, 10004, 10005, 10003, 10006, 10007 }, Members.Select(Item => Item.Num));
                Assert.Equal(8, Control<ListView>("QQ_lv").VirtualListSize);
                Assert.Contains("提取完成！！！\n共耗时 0 秒\n提取QQ 8 个", Ui.Boxes);
            });
        }

        [Fact]
        public void ConditionalExtractionKeepsMembersOfTheGenderAgesAndRoles()
        {
            Run(() =>
            {
                // Conditional mode uses gender entry 2, ages 20 to 45 and no administrators,
                // across three checked groups.
                Control<RadioButton>("QQ_rdo_ExtractedConditional").Checked = true;
                Control<ComboBox>("QQ_cmb_Gender").SelectedIndex = 2;
                Control<TextBox>("QQ_txt_Age_Start").Text = "20";
                Control<TextBox>("QQ_txt_Age_End").Text = "45";
                Control<CheckBox>("QQ_chk_Auth_Administrator").Checked = false;
                Extract(12345678, 12350001, 12400001);
                Assert.Equal(new long[] { 10006, 10011, 10002 }, Members.Select(Item => Item.Num));
            });
        }

        [Fact]
        public void MemberListRemovesSelectedRowsAndClearsAfterYes()
        {
            Run(() =>
            {
                Members.AddRange(new[] { Member(10001, 12345678), Member(10002, 12345678), Member(10003, 12345678) });
                ListView List = Control<ListView>("QQ_lv");
                // In this list 删除 acts on the rows selected in the view, so indices 0 and 2 are
                // selected by hand after setting the row count.
                List.VirtualListSize = 3;
                List.SelectedIndices.Add(0);
                List.SelectedIndices.Add(2);
                Ui.Click(Panel, "QQ_tsm_SelectRemove_Click");
                Assert.Equal(new long[] { 10002 }, Members.Select(Item => Item.Num));
                Assert.Equal(1, List.VirtualListSize);
                Ui.Answer("是否需要清空列表", DialogResult.Yes);
                Ui.Click(Panel, "QQ_tsm_Clear_Click");
                Assert.Empty(Members);
            });
        }

        [Fact]
        public void MemberDuplicateFiltersKeepOnePerGroupOrOneOverall()
        {
            Run(() =>
            {
                // List[3] repeats List[0], with the same member in the same group. 10001 and 10002
                // each also appear in other groups.
                TQQ[] List = { Member(10001, 12399999), Member(10001, 12345678), Member(10002, 12345678), Member(10001, 12399999), Member(10002, 12340000) };
                Members.AddRange(List);
                Control<ListView>("QQ_lv").VirtualListSize = List.Length;
                Control<ListView>("QQ_lv").SelectedIndices.Add(0);
                // The by-group filter drops only List[3]. The selected row 0 survives the 删除 click
                // queued during the filter.
                FilterWhileRemoving("QQ", "QQ_tsm_DuplicateFilter_ByGroup_Click");
                Assert.Equal(new[] { List[0], List[1], List[2], List[4] }, Members);
                Control<ListView>("QQ_lv").SelectedIndices.Add(0);
                // The filter across all groups keeps the first row for each number: List[0] for
                // 10001 and List[2] for 10002, so 4 rows become 2.
                FilterWhileRemoving("QQ", "QQ_tsm_DuplicateFilter_ByAll_Click");
                Assert.Equal(new[] { List[0], List[2] }, Members);
                Assert.Contains(Ui.Boxes, Box => Box.Contains("原QQ总数 4 个\n当前QQ总数 2 个"));
            });
        }

        [Fact]
        public void PayingMemberExportsGroupsInTheEditedFormat()
        {
            Run(() =>
            {
                Search("北京");
                // The format is empty, so the export first prompts for one and opens the editor.
                // The editor is given {G},{N},{M} and confirmed.
                Ui.FormAnswer = Editor =>
                {
                    Ui.Get<TextBox>(Editor, "txt_Format").Text = "{G},{N},{M}";
                    Ui.Click(Editor, "btn_OK_Click");
                };
                string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
                Ui.FileAnswer = File;
                Ui.Click(Panel, "Group_tsm_Export_Click");
                // Each line has the group number, the name and the member count, in the edited
                // order.
                Assert.Equal(new[] { "12345678,北京大学校友会,320", "23456790,北京摄影俱乐部,60", "23499999,北京电商创业,12" }, System.IO.File.ReadAllLines(File));
                Assert.Contains("您尚未设置导出格式或导出格式为空\n请点击确定以进行设置", Ui.Boxes);
                Assert.Contains("导出完成！！！", Ui.Boxes);
            });
        }

        [Fact]
        public void PayingMemberExportsMembersInTheEditedFormat()
        {
            Run(() =>
            {
                Extract(12350001);
                // Setting the format directly means no editor prompt appears. The upper-case .TXT
                // extension is still written as text.
                GlobalSettings.QQ_Text_Format = "{Q}\t{N}\t{E}\t{A}\t{G}\t{U}";
                string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".TXT");
                Ui.FileAnswer = File;
                Ui.Click(Panel, "QQ_tsm_Export_Click");
                // {E} gives the gender as 男, 女 or 未知, and {U} gives the role, 群主 or 成员.
                Assert.Equal(new[] { "10003\t阿强\t男\t28\t12350001\t群主", "10006\t王老师\t女\t41\t12350001\t成员", "10007\t路人甲\t未知\t30\t12350001\t成员" }, System.IO.File.ReadAllLines(File));
            });
        }

        [Fact]
        public void ExcelExportOnlyShowsItsNotice()
        {
            Run(() =>
            {
                Search("北京");
                GlobalSettings.Group_Text_Format = "{G}";
                // An .xls target only produces the Excel notice; no file is created.
                string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
                Ui.FileAnswer = File;
                Ui.Click(Panel, "Group_tsm_Export_Click");
                Assert.Contains("Sorry~~\n暂时不支持Excel导出。下个版本加入", Ui.Boxes);
                Assert.False(System.IO.File.Exists(File));
            });
        }
    }

    /// <summary>
    /// Signs in demo, an unpaid account, and opens its own window rather than using the paid
    /// fixture. Both formats are set, so the refusal cannot be the missing-format prompt.
    /// </summary>
    public class UnpaidExportTests
    {
        [Fact]
        public void ExportIsRefusedToUnpaidAccounts()
        {
            Ui.Run(() =>
            {
                TMainForm Form = MainWindow.Open(MainWindow.SignIn("demo", "demo123"));
                GlobalSettings.Group_Text_Format = "{G}";
                GlobalSettings.QQ_Text_Format = "{Q}";
                // The menu item is disabled, yet both handlers are still invoked directly; each
                // gives its own refusal text and no file is written.
                Assert.False(Ui.Get<ToolStripMenuItem>(Form.userData, "Group_tsm_Export").Enabled);
                Ui.FileAnswer = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
                Ui.Click(Form.userData, "Group_tsm_Export_Click");
                Ui.Click(Form.userData, "QQ_tsm_Export_Click");
                Assert.Contains("普通用户和免费试用用户不支持导出数据。\n若想导出数据，请联系客服购买。", Ui.Boxes);
                Assert.Contains("普通用户和免费试用用户不支持导出数据", Ui.Boxes);
                Assert.False(File.Exists(Ui.FileAnswer));
                // GlobalSettings is shared with every other test, so both formats are emptied
                // again before the window closes.
                GlobalSettings.Group_Text_Format = "";
                GlobalSettings.QQ_Text_Format = "";
                MainWindow.Close(Form);
            });
        }
    }
}
