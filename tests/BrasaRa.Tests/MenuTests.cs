/*
 * Covers the main window's menus, toolbar, format editors, keyword ranking, complaints and
 * OEM-supplied links and announcements. MenuFixture calls PubilcValue.RWXCom.Init with no
 * arguments and then opens one signed-in window that every MenuTests test shares. EditFormat opens
 * a format editor through a handler, fills it in, and returns the editor's help label so tests can
 * check both the saved format and the placeholders offered. MenuModeTests opens windows of its
 * own: once after an Init that passes a user name and password, and once for an account whose
 * search is off.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrasaRa.AppMain;
using BrasaRa.AppMain.SubForm;
using bfbqf;
using Xunit;
using static bfbqf.UserCenter;
using static BrasaRa.AppObject.Variable;

namespace BrasaRa.Tests
{
    /// <summary>
    /// A standalone (WorldWide) start, as Program.Main makes it with Res/OEM, and its main window.
    /// </summary>
    public class MenuFixture : IDisposable
    {
        public TMainForm Form;

        public MenuFixture()
        {
            Ui.Run(() =>
            {
                // An empty argument array gives the standalone start;
                // LauncherModeRemovesTheAnnouncementItemAndNamesItInTheTitle passes a user name
                // and password instead.
                PubilcValue.RWXCom.Init(new string[0], 10, "YOUR_OEM_ID", 600);
                Form = MainWindow.Open(MainWindow.SignIn("demo", "demo123"));
            });
        }

        public void Dispose()
        {
            Ui.Run(() => MainWindow.Close(Form));
        }
    }

    public class MenuTests : IClassFixture<MenuFixture>
    {
        private readonly TMainForm Form;

        public MenuTests(MenuFixture Fixture)
        {
            Form = Fixture.Form;
        }

        private T Item<T>(string Name) { return Ui.Get<T>(Form, Name); }

        /// <summary>
        /// Fails unless a form of type T opens, then returns the latest one, since an earlier form
        /// of the same type may still be open.
        /// </summary>
        private static T Opened<T>() where T : Form
        {
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<T>().Any()));
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Opens a format editor through Handler, types Format and leaves with 确定 or 取消;
        /// returns the editor's placeholder help.
        /// </summary>
        private string EditFormat(string Handler, string Format, bool Ok)
        {
            string Help = null;
            Ui.FormAnswer = Editor =>
            {
                Help = Ui.Get<Label>(Editor, "lbl_Help").Text;
                Ui.Get<TextBox>(Editor, "txt_Format").Text = Format;
                // 取消 goes through the real button, so its own DialogResult handling runs; 确定 goes
                // through btn_OK_Click.
                if (Ok) Ui.Click(Editor, "btn_OK_Click"); else Ui.Get<Button>(Editor, "btn_Cancel").PerformClick();
            };
            Ui.Click(Form, Handler);
            return Help;
        }

        [Fact]
        public void GroupFormatEditorSavesOnOkAndKeepsTheOldOneOnCancel()
        {
            Ui.Run(() =>
            {
                string Help = EditFormat("menu_EditExportFormat_Group_Click", "{G}|{N}", true);
                Assert.Contains("{G} 群号　{N} 群名称　{I} 群简介　{M} 成员数", Help);
                // 确定 stores the format both in GlobalSettings and in DataDir's Setting.cfg; 取消
                // keeps the previous value.
                Assert.Equal("{G}|{N}", GlobalSettings.Group_Text_Format);
                Assert.Equal("{G}|{N}", new TGlobalSettings(DataDir + "Setting.cfg").Group_Text_Format);
                EditFormat("menu_EditExportFormat_Group_Click", "{I}", false);
                Assert.Equal("{G}|{N}", GlobalSettings.Group_Text_Format);
                // The format is emptied again because GlobalSettings is shared with the other
                // tests.
                GlobalSettings.Group_Text_Format = "";
            });
        }

        [Fact]
        public void MemberFormatEditorSavesTheMemberFormat()
        {
            Ui.Run(() =>
            {
                string Help = EditFormat("menu_EditExportFormat_QQ_Click", "{Q}:{G}", true);
                Assert.Contains("{Q} QQ号　{N} 昵称　{E} 性别　{A} 年龄　{G} 所在群号　{U} 身份", Help);
                Assert.Equal("{Q}:{G}", new TGlobalSettings(DataDir + "Setting.cfg").QQ_Text_Format);
                GlobalSettings.QQ_Text_Format = "";
            });
        }

        [Fact]
        public void PublicGroupAndExistingMemberFormatsEditTheGroupAndMemberFormats()
        {
            Ui.Run(() =>
            {
                // The public-group format menu edits the group format, and btn_BrasaRaEdit edits
                // the member format.
                EditFormat("menu_EditExportFormat_Coll_Click", "{G}", true);
                EditFormat("btn_BrasaRaEdit_Click", "{Q}", true);
                Assert.Equal("{G}", GlobalSettings.Group_Text_Format);
                Assert.Equal("{Q}", GlobalSettings.QQ_Text_Format);
                GlobalSettings.Group_Text_Format = "";
                GlobalSettings.QQ_Text_Format = "";
            });
        }

        [Fact]
        public void KeywordRankingListsMostSearchedFirstAndSearchesTheChosenOne()
        {
            Ui.Run(() =>
            {
                Ui.Click(Form, "menu_Top_Click");
                TKeywordTop Top = Opened<TKeywordTop>();
                ListView List = Ui.Get<ListView>(Top, "lv_Keyword");
                // Rows run from the most searched keyword down. Column 1 holds the keyword and
                // column 2 the count, 3560 for 游戏.
                Assert.Equal(new[] { "游戏", "电商", "开发 交流", "同学", "北京", "摄影" }, List.Items.Cast<ListViewItem>().Select(Row => Row.SubItems[1].Text));
                Assert.Equal("3560", List.Items[0].SubItems[2].Text);
                List.Items[1].Selected = true;
                // 搜索 copies the chosen keyword into the data panel and starts a search there,
                // which finds two 电商 groups.
                Ui.Click(Top, "btn_Search_Click");
                Assert.Equal("电商", Form.userData.Group_txt_KeyWord.Text);
                Assert.True(Ui.WaitFor(() => Ui.Boxes.Contains("提取完成！！！\n共耗时 0 秒\n提取群 2 个")));
                Top.Close();
            });
        }

        [Fact]
        public void ComplaintsAreRefusedEmptyAndStoredWhenSubmitted()
        {
            Ui.Run(() =>
            {
                // A unique suffix keeps the file check from matching text stored by an earlier
                // run.
                string Text = "希望增加导出Excel " + Guid.NewGuid().ToString("N");
                Ui.FormAnswer = Complaints =>
                {
                    // An empty submit gives a prompt and leaves DialogResult at None; the second
                    // submit, with text, is accepted.
                    Ui.Click(Complaints, "btn_Submit_Click");
                    Assert.Equal(DialogResult.None, Complaints.DialogResult);
                    Ui.Get<TextBox>(Complaints, "txt_Context").Text = Text;
                    Ui.Click(Complaints, "btn_Submit_Click");
                };
                // Toolbar button 6 opens the complaints dialog, as menu_Help_Complaints does
                // further down.
                Ui.Click(Form, "ToolStrip_ItemClicked", new ToolStripItemClickedEventArgs(Item<ToolStripButton>("ToolStripButton6")));
                // Messages starting with 与服务器 are left out of the comparison.
                Assert.Equal(new[] { "请输入您的投诉或建议内容。", "提交成功，感谢您的反馈！" }, Ui.Boxes.Where(Box => !Box.StartsWith("与服务器")));
                string Stored = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData", "complaints.txt"));
                // The entry is stored in ServerData/complaints.txt under the base directory,
                // preceded by a tab and ended by a newline.
                Assert.Contains("\t" + Text + "\n", Stored);

                Type OpenedType = null;
                Ui.FormAnswer = Complaints => { OpenedType = Complaints.GetType(); Complaints.Close(); };
                Ui.Click(Form, "menu_Help_Complaints_Click");
                Assert.Equal(typeof(TComplaints), OpenedType);
            });
        }

        [Fact]
        public void ToolbarSwitchesPanelsMarksTheButtonAndOpensTheTutorial()
        {
            Ui.Run(() =>
            {
                // Ending on button 1 leaves the data panel showing for the tests that follow.
                foreach (int Index in new[] { 2, 3, 1 })
                {
                    ToolStripButton Button = Item<ToolStripButton>("ToolStripButton" + Index);
                    Ui.Click(Form, "ToolStrip_ItemClicked", new ToolStripItemClickedEventArgs(Button));
                    Assert.NotNull(Button.BackgroundImage);
                    // Among buttons 1, 2, 3, 4 and 6, only the clicked one has a background image.
                    Assert.Equal(1, new[] { 1, 2, 3, 4, 6 }.Count(i => Item<ToolStripButton>("ToolStripButton" + i).BackgroundImage != null));
                    Assert.Equal(Index == 1, Item<Panel>("panelData").Visible);
                    Assert.Equal(Index == 2, Item<Panel>("panelCollect").Visible);
                    Assert.Equal(Index == 3, Item<Panel>("panelQQCollect").Visible);
                }
                Assert.Same(Form.userCollect, Item<Panel>("panelCollect").Controls[0]);
                Assert.Same(Form.userQQCollect, Item<Panel>("panelQQCollect").Controls[0]);

                // Button 4 opens the tutorial window and leaves the data panel as it is.
                Ui.Click(Form, "ToolStrip_ItemClicked", new ToolStripItemClickedEventArgs(Item<ToolStripButton>("ToolStripButton4")));
                TCourseVoids Course = Opened<TCourseVoids>();
                Assert.Equal("使用教程", Course.Text);
                Assert.True(Item<Panel>("panelData").Visible);
                Course.Close();
            });
        }

        [Fact]
        public void HelpLinksDisclaimerAndAnnouncementsComeFromTheOemService()
        {
            Ui.Run(() =>
            {
                // The website and help items and the website status label carry their link targets
                // in Tag, as the OEM data provides them.
                Assert.Equal("http://www.example.com/", Item<ToolStripMenuItem>("menu_Help_Website").Tag);
                Assert.Equal("http://www.example.com/help", Item<ToolStripMenuItem>("menu_Help_Help").Tag);
                Assert.Equal("http://www.example.com/", Item<ToolStripStatusLabel>("status_Website").Tag);
                Ui.Click(Form, "Link_Click");
                Ui.Click(Form, "MenuDisclaimer_Click");
                // The disclaimer text begins with full-width spaces.
                Assert.Contains(Ui.Boxes, Box => Box.StartsWith("　　免责声明："));

                // The announcement popup is opened while the window starts up; its link is kept in
                // the LinkLabel's Tag.
                TAnnouncEment Popup = Opened<TAnnouncEment>();
                Assert.Equal("欢迎使用群成员提取助手！新版本已支持按条件提取群成员。\r\n", Ui.Get<TextBox>(Popup, "txt_Context").Text);
                Assert.Equal("http://www.example.com/announce/1", Ui.Get<LinkLabel>(Popup, "lnk_Url").Tag);
                Popup.Close();

                ToolStripMenuItem Announcement = Item<ToolStripMenuItem>("menu_Announcement");
                // menu_Announcement moves on from one announcement to the next, each with its own
                // link in Tag.
                Assert.True(Ui.WaitFor(() => Announcement.Text == "公告：数据库已更新，新增公开群数据"));
                Assert.Equal("http://www.example.com/announce/2", Announcement.Tag);
                Assert.True(Ui.WaitFor(() => Announcement.Text == "公告：遇到问题请通过投诉建议反馈", 12000));
            });
        }
    }

    public class MenuModeTests
    {
        [Fact]
        public void LauncherModeRemovesTheAnnouncementItemAndNamesItInTheTitle()
        {
            Ui.Run(() =>
            {
                // A user name and password in the arguments select launcher mode; finally restores
                // the standalone start for later tests.
                PubilcValue.RWXCom.Init(new[] { "demo", "demo123" }, 10, "YOUR_OEM_ID", 600);
                try
                {
                    int Popups = Application.OpenForms.OfType<TAnnouncEment>().Count();
                    TMainForm Form = MainWindow.Open(MainWindow.SignIn("demo", "demo123"));
                    // In this mode the announcement item is disposed, the title carries the
                    // product name and version, and no announcement popup opens.
                    Assert.True(Ui.Get<ToolStripMenuItem>(Form, "menu_Announcement").IsDisposed);
                    Assert.Equal("群成员提取助手（不加群提取QQ群成员）　V5.8", Form.Text);
                    Assert.Equal(Popups, Application.OpenForms.OfType<TAnnouncEment>().Count());
                    MainWindow.Close(Form);
                }
                finally
                {
                    PubilcValue.RWXCom.Init(new string[0], 10, "YOUR_OEM_ID", 600);
                }
            });
        }

        [Fact]
        public void ChosenKeywordWaitsWhileSearchIsOff()
        {
            Ui.Run(() =>
            {
                // This account's window has search off, so a keyword chosen in the ranking is not
                // copied, and a 正在进行其他任务 notice appears instead.
                TMainForm Form = MainWindow.Open(MainWindow.SignIn("old", "old123"));
                Ui.Click(Form, "menu_Top_Click");
                TKeywordTop Top = Application.OpenForms.OfType<TKeywordTop>().Last();
                Ui.Get<ListView>(Top, "lv_Keyword").Items[0].Selected = true;
                Ui.Click(Top, "btn_Search_Click");
                Assert.Contains("正在进行其他任务，请稍后再试。", Ui.Boxes);
                Assert.Equal("", Form.userData.Group_txt_KeyWord.Text);
                Top.Close();
                MainWindow.Close(Form);
            });
        }
    }
}
