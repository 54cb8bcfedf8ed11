namespace BrasaRa.AppMain
{
    using bfbqf;
    using bfbqf.Func;
    using static bfbqf.PubilcValue;
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using static BrasaRa.AppObject.Variable;
    using BrasaRa.AppMain.MainControl;
    using BrasaRa.AppMain.SubForm;
    using TUserInfo = bfbqf.UserCenter.TUserInfo;
    using UserTypeEnum = bfbqf.UserCenter.UserTypeEnum;

    public class TMainForm : Form
    {
        private readonly string maintitle = RWXCom.GetOEM("Title");
        private readonly string website = RWXCom.GetOEM("Website");
        private readonly string helpurl = RWXCom.GetOEM("helplink");
        private readonly string announceurl = RWXCom.GetOEM("announcelink");
        private readonly string adurl = RWXCom.GetOEM("adlink");
        private readonly ImageList imglist = new ImageList() { ImageSize = new System.Drawing.Size(1, 17) };
        private long LastCheck = 0L;
        private bool DisableShow = false;
        private int AnnouncementIndex = 0;
        private bool OneCheck = true;
        private bool ShowTimeOut = false;
        private TUserInfo LoginUser;
        public BrasaRa.AppMain.MainControl.UserDataBase userData;
        public BrasaRa.AppMain.MainControl.UserDataCollect userCollect;
        public BrasaRa.AppMain.MainControl.UserQQCollect userQQCollect;
        private BrasaRa.AppMain.SubForm.TConnForm Form_LoadTip;
        private IContainer components = null;
        private MenuStrip menu_Main;
        private ToolStripMenuItem menu_Function;
        private ToolStripMenuItem menu_Function_CheckOnline;
        private ToolStripSeparator tsm_Function_Split1;
        private ToolStripMenuItem menu_Function_Exit;
        private ToolStripMenuItem menu_EditExportFormat;
        private ToolStripMenuItem menu_EditExportFormat_Group;
        private ToolStripMenuItem menu_EditExportFormat_QQ;
        private ToolStripMenuItem menu_Help;
        private ToolStripMenuItem menu_Help_Website;
        private ToolStripMenuItem menu_Help_Complaints;
        private ToolStripSeparator tsm_Help_Split1;
        private ToolStripMenuItem menu_Help_Help;
        private ToolStripMenuItem menu_Announcement;
        private StatusStrip status_Main;
        private ToolStripStatusLabel status_UserName;
        private ToolStripStatusLabel status_UserType;
        private ToolStripStatusLabel status_ExpireTime;
        private ToolStripStatusLabel status_Website;
        private ToolStripProgressBar status_QueryProgress;
        private ToolStripMenuItem menu_Top;
        private ToolStripMenuItem menu_EditExportFormat_Coll;
        private ToolStripMenuItem menu_EditExportFormat_BrasaRa;
        private ToolStrip ToolStrip;
        private ToolStripButton ToolStripButton1;
        private ToolStripButton ToolStripButton2;
        private ToolStripButton ToolStripButton3;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton ToolStripButton4;
        private ToolStripButton ToolStripButton6;
        private WebBrowser web_AD;
        private Panel panelMain;
        private Panel panelData;
        private Panel panelCollect;
        private Panel panelQQCollect;
        private WebBrowser WebHelp;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem MenuDisclaimer;

        public TMainForm(TUserInfo LoginUser)
        {
            this.LoginUser = LoginUser;
            this.InitializeComponent();
            this.userData = new BrasaRa.AppMain.MainControl.UserDataBase(this, LoginUser);
            this.panelData.Controls.Add(this.userData);
            this.userCollect = new BrasaRa.AppMain.MainControl.UserDataCollect(LoginUser);
            this.panelCollect.Controls.Add(this.userCollect);
            this.userQQCollect = new BrasaRa.AppMain.MainControl.UserQQCollect(LoginUser);
            this.panelQQCollect.Controls.Add(this.userQQCollect);
            this.Form_LoadTip = new BrasaRa.AppMain.SubForm.TConnForm();
            this.Form_LoadTip.Show();
            this.LoadSomeData();
            Time.Sleep(200, false);
            this.LoadInterface();
            Time.Sleep(200, false);
            this.StartSubThread();
            Time.Sleep(200, false);
            this.Form_LoadTip.Dispose();
            this.Form_LoadTip = null;
            this.SwitchGroup(1);
        }

        private void CheckFunc()
        {
            int num = 0;
            while (true)
            {
                num++;
                if ((DateTime.Now > this.LoginUser.ExpTime) && !this.ShowTimeOut)
                {
                    this.ShowTimeOut = true;
                    MsgBox.Show(MsgBox.MsgBoxType.warning, this, "您的使用时间已到，将禁用搜索和导出功能。\n请联系客服续费。", new string[0]);
                }
                if (((DateTime.Now.Second == 0) || this.OneCheck) && (this.LoginUser.UserType != UserTypeEnum.testing))
                {
                    this.OneCheck = false;
                    if (!UserCheck.LoginCheck(this.LoginUser.UserName, this.LoginUser.Password, "qunchengyuan"))
                    {
                        if (num > 3)
                        {
                            MsgBox.Show(MsgBox.MsgBoxType.error, this, "您的登录密码可能被修改或不正确，您被迫下线！将禁用搜索和导出功能。如有疑问请与管理员联系！", new string[0]);
                        }
                    }
                    else
                    {
                        num = 0;
                    }
                }
                Thread.Sleep(680);
            }
        }

        private void CheckExp()
        {
            while (!this.DisableShow)
            {
                if (DateTime.Now > this.LoginUser.ExpTime)
                {
                    if (this.LoginUser.UserType == UserTypeEnum.cost)
                    {
                        MsgBox.Show(MsgBox.MsgBoxType.warning, this, "您的使用时间已到，将禁用搜索和导出功能。\n请联系客服续费。", new string[0]);
                    }
                    else
                    {
                        MsgBox.Show(MsgBox.MsgBoxType.warning, this, "您的试用时间已到，将禁用搜索功能。\n请联系客服购买。", new string[0]);
                    }
                    this.DisableShow = true;
                }
                Thread.Sleep(0x3e8);
            }
        }

        private void CheckOnline()
        {
            int num = 0;
            while (true)
            {
                long ticks = DateTime.UtcNow.Ticks;
                if ((ticks - this.LastCheck) > 600000000L)
                {
                    string result;
                    UserCenter.TUserInfo userInfo;
                    this.LastCheck = ticks;
                    result = null;
                    if (RWXCom.ServiceLoc == RWXComLibrary.Enumeration.EnumerationServerLoc.China)
                    {
                        result = UserCenter.Check_RWX(this.LoginUser.uid, this.LoginUser.Password, out userInfo);
                    }
                    else
                    {
                        result = UserCenter.Check(this.LoginUser.uid, this.LoginUser.Password, out userInfo);
                    }
                    if (!(result == "Not Find UID"))
                    {
                        if (result == "Password Error")
                        {
                            num++;
                            if (num > 3)
                            {
                                MsgBox.Show(MsgBox.MsgBoxType.error, this, "您的登录密码可能被修改或不正确，您被迫下线！如有疑问请与在线客服联系！", new string[0]);
                                base.Invoke(new Action(System.Windows.Forms.Application.Exit));
                            }
                        }
                        else if (result == "Database connect error")
                        {
                            MsgBox.Show(MsgBox.MsgBoxType.error, this, "数据库连接失败，请联系在线客服协助解决", new string[0]);
                            base.Invoke(new Action(System.Windows.Forms.Application.Exit));
                        }
                        else if (result == "Success")
                        {
                            num = 0;
                            this.LoginUser.UserType = userInfo.UserType;
                            this.LoginUser.ExpTime = userInfo.ExpTime;
                            this.status_UserType.Text = string.Format("账户类型：{0}", (this.LoginUser.UserType == UserTypeEnum.testing) ? "测试用户" : ((this.LoginUser.UserType == UserTypeEnum.free) ? "普通用户" : "收费用户"));
                            this.status_ExpireTime.Text = string.Format("到期时间：{0}", this.LoginUser.ExpTime.ToString("yyyy-MM-dd"));
                        }
                    }
                    else
                    {
                        MsgBox.Show(MsgBox.MsgBoxType.error, this, "与服务器连接已被断开，将禁用搜索功能。请检查您的网络是否正常", new string[0]);
                        return;
                    }
                }
                Thread.Sleep(0x3e8);
            }
        }

        private void Group_tsm_EditExportFormat_Click(object sender, EventArgs e)
        {
            this.menu_EditExportFormat_Group.PerformClick();
        }

        private void Group_tsm_Export_Click(object sender, EventArgs e)
        {
            if (this.LoginUser.UserType != UserTypeEnum.cost)
            {
                MsgBox.Show(MsgBox.MsgBoxType.warning, this, "普通用户和免费试用用户不支持导出数据。\n若想导出数据，请联系客服购买。", new string[0]);
            }
            else if (string.IsNullOrEmpty(GlobalSettings.Group_Text_Format))
            {
                MsgBox.Show(MsgBox.MsgBoxType.warning, this, "您尚未设置导出格式或导出格式为空\n请点击确定以进行设置", new string[0]);
                this.menu_EditExportFormat_Group.PerformClick();
                if (string.IsNullOrEmpty(GlobalSettings.Group_Text_Format))
                {
                    return;
                }
            }
        }

        private int GetGroupTableName(long GroupNum)
        {
            return (int) (GroupNum / 100000L);
        }

        private static int GetTableGroupByAll(long GroupNum)
        {
            string str = GroupNum.ToString();
            return ((str.Length < 5) ? (Convert.ToInt32(str) % 2000) : (Convert.ToInt32(str.Substring(0, str.Length - 4)) % 2000));
        }

        private static int GetTableGroupByGroup(long GroupNum)
        {
            string str = GroupNum.ToString();
            return ((str.Length < 5) ? Convert.ToInt32(str) : Convert.ToInt32(str.Substring(0, str.Length - 4)));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TMainForm));
            this.menu_Main = new System.Windows.Forms.MenuStrip();
            this.menu_Function = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Function_CheckOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_Function_Split1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_Function_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EditExportFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EditExportFormat_Group = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EditExportFormat_QQ = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EditExportFormat_Coll = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EditExportFormat_BrasaRa = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Help_Website = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Help_Complaints = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_Help_Split1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_Help_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuDisclaimer = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Announcement = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Top = new System.Windows.Forms.ToolStripMenuItem();
            this.status_Main = new System.Windows.Forms.StatusStrip();
            this.status_UserName = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_UserType = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_ExpireTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_Website = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_QueryProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.ToolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.ToolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.web_AD = new System.Windows.Forms.WebBrowser();
            this.panelMain = new System.Windows.Forms.Panel();
            this.WebHelp = new System.Windows.Forms.WebBrowser();
            this.panelData = new System.Windows.Forms.Panel();
            this.panelCollect = new System.Windows.Forms.Panel();
            this.panelQQCollect = new System.Windows.Forms.Panel();
            this.menu_Main.SuspendLayout();
            this.status_Main.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu_Main
            // 
            this.menu_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Function,
            this.menu_EditExportFormat,
            this.menu_Help,
            this.menu_Announcement,
            this.menu_Top});
            this.menu_Main.Location = new System.Drawing.Point(0, 0);
            this.menu_Main.Name = "menu_Main";
            this.menu_Main.Size = new System.Drawing.Size(864, 25);
            this.menu_Main.TabIndex = 6;
            this.menu_Main.Text = "MainMenu";
            // 
            // menu_Function
            // 
            this.menu_Function.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Function_CheckOnline,
            this.tsm_Function_Split1,
            this.menu_Function_Exit});
            this.menu_Function.Name = "menu_Function";
            this.menu_Function.Size = new System.Drawing.Size(58, 21);
            this.menu_Function.Text = "功能(&F)";
            // 
            // menu_Function_CheckOnline
            // 
            this.menu_Function_CheckOnline.Name = "menu_Function_CheckOnline";
            this.menu_Function_CheckOnline.Size = new System.Drawing.Size(142, 22);
            this.menu_Function_CheckOnline.Text = "在线检测(&O)";
            this.menu_Function_CheckOnline.Visible = false;
            // 
            // tsm_Function_Split1
            // 
            this.tsm_Function_Split1.Name = "tsm_Function_Split1";
            this.tsm_Function_Split1.Size = new System.Drawing.Size(139, 6);
            this.tsm_Function_Split1.Visible = false;
            // 
            // menu_Function_Exit
            // 
            this.menu_Function_Exit.Name = "menu_Function_Exit";
            this.menu_Function_Exit.Size = new System.Drawing.Size(142, 22);
            this.menu_Function_Exit.Text = "退出程序(&X)";
            this.menu_Function_Exit.Click += new System.EventHandler(this.menu_Function_Exit_Click);
            // 
            // menu_EditExportFormat
            // 
            this.menu_EditExportFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_EditExportFormat_Group,
            this.menu_EditExportFormat_QQ,
            this.menu_EditExportFormat_Coll,
            this.menu_EditExportFormat_BrasaRa});
            this.menu_EditExportFormat.Name = "menu_EditExportFormat";
            this.menu_EditExportFormat.Size = new System.Drawing.Size(107, 21);
            this.menu_EditExportFormat.Text = "编辑导出格式(&S)";
            // 
            // menu_EditExportFormat_Group
            // 
            this.menu_EditExportFormat_Group.Name = "menu_EditExportFormat_Group";
            this.menu_EditExportFormat_Group.Size = new System.Drawing.Size(228, 22);
            this.menu_EditExportFormat_Group.Text = "编辑群列表导出格式";
            this.menu_EditExportFormat_Group.Click += new System.EventHandler(this.menu_EditExportFormat_Group_Click);
            // 
            // menu_EditExportFormat_QQ
            // 
            this.menu_EditExportFormat_QQ.Name = "menu_EditExportFormat_QQ";
            this.menu_EditExportFormat_QQ.Size = new System.Drawing.Size(228, 22);
            this.menu_EditExportFormat_QQ.Text = "编辑QQ列表导出格式";
            this.menu_EditExportFormat_QQ.Click += new System.EventHandler(this.menu_EditExportFormat_QQ_Click);
            // 
            // menu_EditExportFormat_Coll
            // 
            this.menu_EditExportFormat_Coll.Name = "menu_EditExportFormat_Coll";
            this.menu_EditExportFormat_Coll.Size = new System.Drawing.Size(228, 22);
            this.menu_EditExportFormat_Coll.Text = "编辑公开群采集导出格式";
            this.menu_EditExportFormat_Coll.Click += new System.EventHandler(this.menu_EditExportFormat_Coll_Click);
            // 
            // menu_EditExportFormat_BrasaRa
            // 
            this.menu_EditExportFormat_BrasaRa.Name = "menu_EditExportFormat_BrasaRa";
            this.menu_EditExportFormat_BrasaRa.Size = new System.Drawing.Size(228, 22);
            this.menu_EditExportFormat_BrasaRa.Text = "编辑QQ内已有成员导出格式";
            this.menu_EditExportFormat_BrasaRa.Click += new System.EventHandler(this.btn_BrasaRaEdit_Click);
            // 
            // menu_Help
            // 
            this.menu_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Help_Website,
            this.menu_Help_Complaints,
            this.tsm_Help_Split1,
            this.menu_Help_Help,
            this.toolStripSeparator2,
            this.MenuDisclaimer});
            this.menu_Help.Name = "menu_Help";
            this.menu_Help.Size = new System.Drawing.Size(61, 21);
            this.menu_Help.Text = "帮助(&H)";
            // 
            // menu_Help_Website
            // 
            this.menu_Help_Website.Name = "menu_Help_Website";
            this.menu_Help_Website.Size = new System.Drawing.Size(144, 22);
            this.menu_Help_Website.Text = "官方网站(&W)";
            this.menu_Help_Website.Click += new System.EventHandler(this.Link_Click);
            // 
            // menu_Help_Complaints
            // 
            this.menu_Help_Complaints.Name = "menu_Help_Complaints";
            this.menu_Help_Complaints.Size = new System.Drawing.Size(144, 22);
            this.menu_Help_Complaints.Text = "投诉建议(&C)";
            this.menu_Help_Complaints.Click += new System.EventHandler(this.menu_Help_Complaints_Click);
            // 
            // tsm_Help_Split1
            // 
            this.tsm_Help_Split1.Name = "tsm_Help_Split1";
            this.tsm_Help_Split1.Size = new System.Drawing.Size(141, 6);
            // 
            // menu_Help_Help
            // 
            this.menu_Help_Help.Name = "menu_Help_Help";
            this.menu_Help_Help.Size = new System.Drawing.Size(144, 22);
            this.menu_Help_Help.Text = "使用帮助(&H)";
            this.menu_Help_Help.Click += new System.EventHandler(this.Link_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(141, 6);
            // 
            // MenuDisclaimer
            // 
            this.MenuDisclaimer.Name = "MenuDisclaimer";
            this.MenuDisclaimer.Size = new System.Drawing.Size(144, 22);
            this.MenuDisclaimer.Text = "免责声明(&D)";
            this.MenuDisclaimer.Click += new System.EventHandler(this.MenuDisclaimer_Click);
            // 
            // menu_Announcement
            // 
            this.menu_Announcement.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.menu_Announcement.Image = ((System.Drawing.Image)(resources.GetObject("menu_Announcement.Image")));
            this.menu_Announcement.Name = "menu_Announcement";
            this.menu_Announcement.Size = new System.Drawing.Size(108, 21);
            this.menu_Announcement.Text = "（正在加载）";
            // 
            // menu_Top
            // 
            this.menu_Top.Name = "menu_Top";
            this.menu_Top.Size = new System.Drawing.Size(107, 21);
            this.menu_Top.Text = "关键词排行榜(&T)";
            this.menu_Top.Click += new System.EventHandler(this.menu_Top_Click);
            // 
            // status_Main
            // 
            this.status_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.status_UserName,
            this.status_UserType,
            this.status_ExpireTime,
            this.status_Website,
            this.toolStripStatusLabel1,
            this.status_QueryProgress});
            this.status_Main.Location = new System.Drawing.Point(0, 550);
            this.status_Main.Name = "status_Main";
            this.status_Main.Size = new System.Drawing.Size(864, 22);
            this.status_Main.SizingGrip = false;
            this.status_Main.TabIndex = 5;
            this.status_Main.Tag = "9999";
            this.status_Main.Text = "statusStrip1";
            // 
            // status_UserName
            // 
            this.status_UserName.AutoSize = false;
            this.status_UserName.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.status_UserName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.status_UserName.ForeColor = System.Drawing.Color.Navy;
            this.status_UserName.Name = "status_UserName";
            this.status_UserName.Size = new System.Drawing.Size(130, 17);
            // 
            // status_UserType
            // 
            this.status_UserType.AutoSize = false;
            this.status_UserType.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.status_UserType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.status_UserType.ForeColor = System.Drawing.Color.Red;
            this.status_UserType.Name = "status_UserType";
            this.status_UserType.Size = new System.Drawing.Size(125, 17);
            // 
            // status_ExpireTime
            // 
            this.status_ExpireTime.AutoSize = false;
            this.status_ExpireTime.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.status_ExpireTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.status_ExpireTime.Name = "status_ExpireTime";
            this.status_ExpireTime.Size = new System.Drawing.Size(140, 17);
            // 
            // status_Website
            // 
            this.status_Website.AutoSize = false;
            this.status_Website.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.status_Website.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.status_Website.IsLink = true;
            this.status_Website.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.status_Website.LinkColor = System.Drawing.Color.Blue;
            this.status_Website.Name = "status_Website";
            this.status_Website.Size = new System.Drawing.Size(265, 17);
            this.status_Website.VisitedLinkColor = System.Drawing.Color.Blue;
            this.status_Website.Click += new System.EventHandler(this.status_Website_Click);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.AutoSize = false;
            this.toolStripStatusLabel1.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)(((System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel1.IsLink = true;
            this.toolStripStatusLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.toolStripStatusLabel1.LinkColor = System.Drawing.Color.Blue;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(70, 17);
            this.toolStripStatusLabel1.Text = "免责声明";
            this.toolStripStatusLabel1.VisitedLinkColor = System.Drawing.Color.Blue;
            this.toolStripStatusLabel1.Click += new System.EventHandler(this.MenuDisclaimer_Click);
            // 
            // status_QueryProgress
            // 
            this.status_QueryProgress.Name = "status_QueryProgress";
            this.status_QueryProgress.Size = new System.Drawing.Size(130, 16);
            this.status_QueryProgress.Step = 1;
            // 
            // ToolStrip
            // 
            this.ToolStrip.AutoSize = false;
            this.ToolStrip.ImageScalingSize = new System.Drawing.Size(64, 64);
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButton1,
            this.ToolStripButton2,
            this.ToolStripButton3,
            this.toolStripSeparator1,
            this.ToolStripButton6,
            this.ToolStripButton4});
            this.ToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ToolStrip.Location = new System.Drawing.Point(0, 25);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(864, 90);
            this.ToolStrip.TabIndex = 25;
            this.ToolStrip.Tag = "9999";
            this.ToolStrip.Text = "ToolStrip";
            this.ToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip_ItemClicked);
            // 
            // ToolStripButton1
            // 
            this.ToolStripButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton1.Image")));
            this.ToolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButton1.Margin = new System.Windows.Forms.Padding(16, 1, 2, 2);
            this.ToolStripButton1.MergeIndex = 1;
            this.ToolStripButton1.Name = "ToolStripButton1";
            this.ToolStripButton1.Size = new System.Drawing.Size(72, 85);
            this.ToolStripButton1.Text = "大数据采集";
            this.ToolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButton2
            // 
            this.ToolStripButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton2.Image")));
            this.ToolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButton2.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.ToolStripButton2.MergeIndex = 2;
            this.ToolStripButton2.Name = "ToolStripButton2";
            this.ToolStripButton2.Size = new System.Drawing.Size(72, 85);
            this.ToolStripButton2.Text = "公开群采集";
            this.ToolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButton3
            // 
            this.ToolStripButton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton3.Image")));
            this.ToolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButton3.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.ToolStripButton3.MergeIndex = 3;
            this.ToolStripButton3.Name = "ToolStripButton3";
            this.ToolStripButton3.Size = new System.Drawing.Size(80, 85);
            this.ToolStripButton3.Text = "QQ成员采集";
            this.ToolStripButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(68, 85);
            // 
            // ToolStripButton4
            // 
            this.ToolStripButton4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton4.Image")));
            this.ToolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButton4.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.ToolStripButton4.MergeIndex = 4;
            this.ToolStripButton4.Name = "ToolStripButton4";
            this.ToolStripButton4.Size = new System.Drawing.Size(68, 85);
            this.ToolStripButton4.Text = "使用教程";
            this.ToolStripButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolStripButton6
            // 
            this.ToolStripButton6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ToolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton6.Image")));
            this.ToolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolStripButton6.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.ToolStripButton6.MergeIndex = 6;
            this.ToolStripButton6.Name = "ToolStripButton6";
            this.ToolStripButton6.Size = new System.Drawing.Size(68, 85);
            this.ToolStripButton6.Text = "投诉建议";
            this.ToolStripButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // web_AD
            // 
            this.web_AD.AllowWebBrowserDrop = false;
            this.web_AD.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.web_AD.IsWebBrowserContextMenuEnabled = false;
            this.web_AD.Location = new System.Drawing.Point(0, 480);
            this.web_AD.MinimumSize = new System.Drawing.Size(20, 20);
            this.web_AD.Name = "web_AD";
            this.web_AD.ScriptErrorsSuppressed = true;
            this.web_AD.ScrollBarsEnabled = false;
            this.web_AD.Size = new System.Drawing.Size(864, 70);
            this.web_AD.TabIndex = 26;
            this.web_AD.WebBrowserShortcutsEnabled = false;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.WebHelp);
            this.panelMain.Controls.Add(this.panelData);
            this.panelMain.Controls.Add(this.panelCollect);
            this.panelMain.Controls.Add(this.panelQQCollect);
            this.panelMain.Location = new System.Drawing.Point(0, 118);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(864, 356);
            this.panelMain.TabIndex = 27;
            // 
            // WebHelp
            // 
            this.WebHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebHelp.Location = new System.Drawing.Point(0, 0);
            this.WebHelp.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebHelp.Name = "WebHelp";
            this.WebHelp.ScriptErrorsSuppressed = true;
            this.WebHelp.Size = new System.Drawing.Size(864, 356);
            this.WebHelp.TabIndex = 32;
            // 
            // panelData
            // 
            this.panelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelData.Location = new System.Drawing.Point(0, 0);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(864, 356);
            this.panelData.TabIndex = 30;
            // 
            // panelCollect
            // 
            this.panelCollect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCollect.Location = new System.Drawing.Point(0, 0);
            this.panelCollect.Name = "panelCollect";
            this.panelCollect.Size = new System.Drawing.Size(864, 356);
            this.panelCollect.TabIndex = 29;
            // 
            // panelQQCollect
            // 
            this.panelQQCollect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelQQCollect.Location = new System.Drawing.Point(0, 0);
            this.panelQQCollect.Name = "panelQQCollect";
            this.panelQQCollect.Size = new System.Drawing.Size(864, 356);
            this.panelQQCollect.TabIndex = 28;
            // 
            // TMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(864, 572);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.web_AD);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.menu_Main);
            this.Controls.Add(this.status_Main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menu_Main;
            this.MaximizeBox = false;
            this.Name = "TMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TMainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TMainForm_FormClosed);
            this.Load += new System.EventHandler(this.TMainForm_Load);
            this.menu_Main.ResumeLayout(false);
            this.menu_Main.PerformLayout();
            this.status_Main.ResumeLayout(false);
            this.status_Main.PerformLayout();
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void KeyTopForm_OutKeyword(string Keyword)
        {
            if (((!this.userData.Group_btn_StartSearch.Enabled || !this.userData.QQ_btn_StartSearch.Enabled) || (this.userData.Group_btn_StartSearch.Text != "开始搜索QQ群")) || (this.userData.QQ_btn_StartSearch.Text != "提取勾选群的群成员"))
            {
                MsgBox.Show(MsgBox.MsgBoxType.warning, this, "正在进行其他任务，请稍后再试。");
                return;
            }
            this.userData.Group_txt_KeyWord.Text = Keyword;
            this.userData.Group_btn_StartSearch.PerformClick();
        }

        private void Link_Click(object sender, EventArgs e)
        {
            try
            {
                string name = sender.GetType().Name;
                if (name == "ToolStripStatusLabel")
                {
                    NetWork.OpenLink((sender as ToolStripStatusLabel).Tag);
                }
                else if (name == "ToolStripMenuItem")
                {
                    NetWork.OpenLink((sender as ToolStripMenuItem).Tag);
                }
            }
            catch
            {
            }
        }

        private void LoadInterface()
        {
            this.Form_LoadTip.SetForm("正在初始化主窗体界面");
            Time.Sleep(200, false);
            if (RWXCom.ServiceLoc == RWXComLibrary.Enumeration.EnumerationServerLoc.China)
            {
                this.Text = string.Format("{0}（不加群提取QQ群成员）　V{1:N1}", this.maintitle, 5.8);
            }
            else
            {
                this.Text = string.Format("{0}　V{1:F1}", this.maintitle, 5.8);
            }
            this.menu_Help_Website.Tag = this.website;
            this.menu_Help_Help.Tag = this.helpurl;
            this.web_AD.Navigate(this.adurl);
            try
            {
                this.web_AD.Document.Encoding = "GB2312";
            }
            catch
            {
            }
            this.status_UserName.Text = string.Format("登录账户：{0}", this.LoginUser.UserName);
            this.status_UserType.Text = string.Format("账户类型：{0}", (this.LoginUser.UserType == UserTypeEnum.testing) ? "测试用户" : ((this.LoginUser.UserType == UserTypeEnum.free) ? "普通用户" : "收费用户"));
            this.status_ExpireTime.Text = string.Format("到期时间：{0}", this.LoginUser.ExpTime.ToString("yyyy-MM-dd"));
            this.status_Website.Text = string.Format("【官方网站】{0}", this.website);
            this.status_Website.Tag = this.website;
            this.Form_LoadTip.SetForm("主窗体界面初始化完成");
        }

        private void LoadSomeData()
        {
            this.Form_LoadTip.SetForm("正在加载分组数据");
            Time.Sleep(200, false);
            this.Form_LoadTip.SetForm("分组数据加载完成");
            Time.Sleep(200, false);
            this.Form_LoadTip.SetForm("正在加载分类数据");
            Time.Sleep(200, false);
            this.Form_LoadTip.SetForm("分类数据加载完成");
            Time.Sleep(200, false);
            this.Form_LoadTip.SetForm("正在获取最新数据版本");
            Time.Sleep(200, false);
            this.Form_LoadTip.SetForm("获取最新数据版本完成");
        }

        private void MenuDisclaimer_Click(object sender, EventArgs e)
        {
            MessageBox.Show("　　免责声明：\n\n　　　　该软件属于正规网络营销、推广软件，请\n　　合理、合法的使用该软件，切勿用于违反道德\n　　及影响他人利益的非法用途，若由此造成的不\n　　良后果自行负责，软件开发商不承担任何责任\n　　及损失！", "免责声明", MessageBoxButtons.OK);
        }

        private void MenuRegMail_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(this.website);
        }

        private void ScrollAnnouncement()
        {
            while (true)
            {
                if ((RWXCom.Announces_NoPop != null) && (RWXCom.Announces_NoPop.Count != 0))
                {
                    string str = "";
                    if (RWXCom.Announces_NoPop[this.AnnouncementIndex].Context.Length > 35)
                    {
                        str = RWXCom.Announces_NoPop[this.AnnouncementIndex].Context.Substring(0, 35) + "...";
                    }
                    else
                    {
                        str = RWXCom.Announces_NoPop[this.AnnouncementIndex].Context;
                    }
                    this.SetAnnouncement("公告：" + str, RWXCom.Announces_NoPop[this.AnnouncementIndex].Url);
                    this.AnnouncementIndex++;
                    if (this.AnnouncementIndex >= RWXCom.Announces_NoPop.Count)
                    {
                        this.AnnouncementIndex = 0;
                    }
                }
                else
                {
                    this.SetAnnouncement("公告：暂无公告", "");
                }
                Thread.Sleep(10000);
            }
        }

        private void SetAnnouncement(string Text, string URL)
        {
            try
            {
                if (base.InvokeRequired)
                {
                    base.Invoke(new DSetAnnouncement(this.SetAnnouncement), new object[] { Text, URL });
                }
                else
                {
                    this.menu_Announcement.Text = Text;
                    this.menu_Announcement.Tag = URL;
                }
            }
            catch
            {
            }
        }

        public void SetProgressBar(int Max, int Value)
        {
            try
            {
                if (base.InvokeRequired)
                {
                    base.Invoke(new DSetProgressBar(this.SetProgressBar), new object[] { Max, Value });
                }
                else
                {
                    this.status_QueryProgress.Minimum = 0;
                    this.status_QueryProgress.Maximum = Max;
                    this.status_QueryProgress.Value = (Value > Max) ? Max : Value;
                }
            }
            catch
            {
            }
        }

        private void StartSubThread()
        {
            Form_LoadTip.SetForm("准备加载主窗体");
            Time.Sleep(200, false);

            //线程检测在线
            Thread thread = new Thread(new ThreadStart(CheckOnline));
            thread.IsBackground = true;
            thread.Start();
            //线程2检查到期
            thread = new Thread(new ThreadStart(CheckExp));
            thread.IsBackground = true;
            thread.Start();

            //启动公告滚动线程
            if (global::bfbqf.PubilcValue.RWXCom.ServiceLoc == RWXComLibrary.Enumeration.EnumerationServerLoc.WorldWide)
            {
                thread = new Thread(new ThreadStart(ScrollAnnouncement));
                thread.IsBackground = true;
                thread.Start();
            }
            else
            {
                this.menu_Announcement.Dispose();
            }
            Form_LoadTip.SetForm("主窗体加载完成");
        }

        private void status_Website_Click(object sender, EventArgs e)
        {
            this.menu_Help_Website.PerformClick();
        }

        private void SwitchGroup(int Index)
        {
            switch (Index)
            {
                case 4:
                    new TCourseVoids().Show();
                    return;

                case 5:
                    this.MenuRegMail_Click(new object(), new EventArgs());
                    return;

                case 6:
                    this.menu_Help_Complaints_Click(new object(), new EventArgs());
                    return;
            }
            this.ToolStripButton1.BackgroundImage = null;
            this.ToolStripButton2.BackgroundImage = null;
            this.ToolStripButton3.BackgroundImage = null;
            this.ToolStripButton4.BackgroundImage = null;
            this.ToolStripButton6.BackgroundImage = null;
            switch (Index)
            {
                case 1:
                    this.WebHelp.Visible = false;
                    this.panelData.Visible = true;
                    this.panelCollect.Visible = false;
                    this.panelQQCollect.Visible = false;
                    this.ToolStripButton1.BackgroundImage = global::BrasaRa.AppMain.Properties.Resources.bg;
                    break;

                case 2:
                    this.WebHelp.Visible = false;
                    this.panelData.Visible = false;
                    this.panelCollect.Visible = true;
                    this.panelQQCollect.Visible = false;
                    this.ToolStripButton2.BackgroundImage = global::BrasaRa.AppMain.Properties.Resources.bg;
                    break;

                case 3:
                    this.WebHelp.Visible = false;
                    this.panelData.Visible = false;
                    this.panelCollect.Visible = false;
                    this.panelQQCollect.Visible = true;
                    this.ToolStripButton3.BackgroundImage = global::BrasaRa.AppMain.Properties.Resources.bg;
                    break;

                case 4:
                    this.WebHelp.Visible = true;
                    this.panelData.Visible = false;
                    this.panelCollect.Visible = false;
                    this.panelQQCollect.Visible = false;
                    this.ToolStripButton4.BackgroundImage = global::BrasaRa.AppMain.Properties.Resources.bg;
                    break;
            }
        }

        private void TMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (RWXCom.ServiceLoc == RWXComLibrary.Enumeration.EnumerationServerLoc.China)
            {
                UserCenter.Out_RWX(this.LoginUser.uid);
            }
            else
            {
                UserCenter.Out(this.LoginUser.uid);
            }
        }

        private void TMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((e.CloseReason == CloseReason.UserClosing) && (MsgBox.Show(MsgBox.MsgBoxType.question, this, "真的要退出吗？") == DialogResult.No))
            {
                e.Cancel = true;
            }
        }

        private void TMainForm_Load(object sender, EventArgs e)
        {
            this.WebHelp.Navigate(this.helpurl);
            //获取公告
            if (RWXCom.ServiceLoc == RWXComLibrary.Enumeration.EnumerationServerLoc.WorldWide)
            {
                if ((RWXCom.Announce_Pop != null) && (RWXCom.Announce_Pop.Count > 0))
                {
                    RWXComLibrary.Service.AnnounceItem annou = RWXCom.Announce_Pop[0];
                    new TAnnouncEment(annou.Context + "\r\n", annou.Url).Show();
                }
            }
        }

        private void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.SwitchGroup(e.ClickedItem.MergeIndex);
        }

        private void btn_BrasaRaEdit_Click(object sender, EventArgs e)
        {
            using (TOutputEdit_BrasaRa group = new TOutputEdit_BrasaRa())
            {
                group.ShowDialog(this);
            }
        }

        private void menu_EditExportFormat_Coll_Click(object sender, EventArgs e)
        {
            using (TOutputEdit_Coll coll = new TOutputEdit_Coll())
            {
                coll.ShowDialog(this);
            }
        }

        private void menu_EditExportFormat_Group_Click(object sender, EventArgs e)
        {
            using (TOutputEdit_Group group = new TOutputEdit_Group())
            {
                group.ShowDialog(this);
            }
        }

        private void menu_EditExportFormat_QQ_Click(object sender, EventArgs e)
        {
            using (TOutputEdit_QQ qq = new TOutputEdit_QQ())
            {
                qq.ShowDialog(this);
            }
        }

        private void menu_Function_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void menu_Help_Complaints_Click(object sender, EventArgs e)
        {
            using (TComplaints complaints = new TComplaints())
            {
                complaints.ShowDialog(this);
            }
        }

        private void menu_Top_Click(object sender, EventArgs e)
        {
            TKeywordTop top = new TKeywordTop();
            top.OutKeyword += new TKeywordTop.DOutKeyword(this.KeyTopForm_OutKeyword);
            top.Show();
        }

        private delegate void DSetAnnouncement(string Text, string URL);

        private delegate void DSetProgressBar(int Max, int Value);
    }
}
