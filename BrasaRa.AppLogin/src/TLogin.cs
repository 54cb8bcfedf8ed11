/*
 * A modal login dialog that authenticates a user name and password through UserCenter and hands
 * the resulting user info back through an out parameter, plus a picture box that draws centred
 * text over its image. Load restores the last user name from a file and Shown then picks the
 * focused box. The login and trial buttons call Login, which shows a message for each server
 * result; on success the form sets DialogResult to OK, which closes it, and ShowDialog(out) copies
 * OutUserInfo to the caller.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using bfbqf;
using static bfbqf.PubilcValue;
using BrasaRa.AppObject;

namespace BrasaRa.AppLogin
{
	/// <summary>
	/// Description of TLogin.
	/// </summary>
	public partial class TLogin : Form
	{
		/// <summary>
		/// Written by Login or Login_RWX and copied out by both ShowDialog overloads, so after a
		/// cancel it holds whatever the last attempt left, or its initial value if none ran.
		/// </summary>
		UserCenter.TUserInfo OutUserInfo;
		
		public TLogin()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			// Both links share one click handler, so these Tags alone decide which URL each opens.
			img_Banners.Text = RWXCom.GetOEM("title");
			lbl_Reg.Tag = RWXCom.GetOEM("reglink");
			lbl_ChangePassword.Tag = RWXCom.GetOEM("changepwlink");
		}
		
		public DialogResult ShowDialog(out UserCenter.TUserInfo UserInfo)
		{
			// Blocks until the form closes; UserInfo is assigned only afterwards, so it reflects
			// the last attempt.
			DialogResult Result = base.ShowDialog();
			UserInfo = OutUserInfo;
			return Result;
		}
		
		/// <summary>
		/// Authenticates without showing the form: true only on "Success", false after a message
		/// box for every other result. Unlike Login, it does not write the user name file.
		/// </summary>
		public bool? ShowDialog(string UserName, string Password, out UserCenter.TUserInfo UserInfo)
		{
			string Result = UserCenter.Login_RWX(UserName, Password, ref OutUserInfo);
			// A null or empty reply is reported as a network timeout, separate from the server's
			// own "Timeout" reply.
			if (String.IsNullOrEmpty(Result))
			{
				MsgBox.Show(MsgBox.MsgBoxType.OK, this, "从服务器获取数据超时。请检查您的网络是否正常");
			}
			else
			{
				if (Result == "Success")
				{
					OutUserInfo.Password = Password;
					if (OutUserInfo.UserType == UserCenter.UserTypeEnum.Try)
					{
						// The OKCancel answer is not read; the method returns true whichever
						// button is pressed.
						MsgBox.Show(MsgBox.MsgBoxType.OKCancel, this, "免费试用用户只可以“连续使用5分钟、限制提取10个群的群成员、不支持导出数据功能”，若想无限制使用请联系客服购买。");
					}
					else if (OutUserInfo.UserType == UserCenter.UserTypeEnum.Regist)
					{
						MsgBox.Show(MsgBox.MsgBoxType.OKCancel, this, "普通注册用户只可以“连续使用5分钟、限制提取10个群的群成员、不支持导出数据功能”，若想无限制使用请联系客服购买。");
					}
					
					UserInfo = OutUserInfo;
					
					return true;
				}
				else
				{
					if (Result == "UserName or Password Error")
					{
						MsgBox.Show(MsgBox.MsgBoxType.OK, this, "用户名或密码错误");
					}
					else if (Result == "Repeat")
					{
						MsgBox.Show(MsgBox.MsgBoxType.OK, this, "同一帐号同一时间只能一人登录！！！\n如果您上次异常退出程序，请2-3分钟后尝试重新登录。");
					}
					else if (Result == "Timeout")
					{
						MsgBox.Show(MsgBox.MsgBoxType.OK, this, "服务器正忙，请稍后再试。");
					}
					else if (Result == "Database connect error")
					{
						MsgBox.Show(MsgBox.MsgBoxType.OK, this, "数据库连接失败，请联系在线客服协助解决");
					}
					else
					{
						MsgBox.Show(MsgBox.MsgBoxType.OK, this, "出现未知错误，请联系在线客服协助解决");
					}
					
				}
			}
			// Even on failure the caller receives whatever Login_RWX wrote into OutUserInfo.
			UserInfo = OutUserInfo;
			return false;
		}
		
		void TLogin_Shown(object sender, EventArgs e)
		{
			// Load runs before Shown, so a user name restored from file sends focus to the
			// password box.
			if (String.IsNullOrEmpty(txt_Username.Text))
			{
				txt_Username.Focus();
			}
			else
			{
				txt_Password.Focus();
			}
		}
		
		void LinkLabelChangePassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string url = ((LinkLabel)sender).Tag.ToString();
			// An empty Tag opens nothing.
			if (!String.IsNullOrEmpty(url))
			{
				NetWork.OpenLink(url);
			}
		}
		
		void ButtonTry_Click(object sender, EventArgs e)
		{
			// The trial uses fixed credentials and skips the settings save, yet Login still writes
			// the user name text box contents to the file.
			if (Login("Test", "Test"))
			{
				this.DialogResult = DialogResult.OK;
			}
		}
		
		void ButtonLogin_Click(object sender, EventArgs e)
		{
			// Only empty text is rejected; whitespace is sent to the server as is.
			if (String.IsNullOrEmpty(txt_Username.Text))
			{
				MsgBox.Show(MsgBox.MsgBoxType.OK, this, "请输入用户名");
				txt_Username.Focus();
				return;
			}
			
			if (String.IsNullOrEmpty(txt_Password.Text))
			{
				MsgBox.Show(MsgBox.MsgBoxType.OK, this, "请输入密码");
				txt_Password.Focus();
				return;
			}
			
			if (Login(txt_Username.Text, txt_Password.Text))
			{
                Variable.GlobalSettings.LoginUsername = txt_Username.Text;
                // The path is plain concatenation, so DataDir must end with a separator.
                Variable.GlobalSettings.SaveSetting(Variable.DataDir + "Setting.cfg");
				
				// Setting DialogResult on a modal form closes it and returns from base.ShowDialog.
				this.DialogResult = DialogResult.OK;
			}
			
		}
		
		bool Login(string UserName, string Password)
		{
			string Result = UserCenter.Login(UserName, Password, out OutUserInfo);
			if (String.IsNullOrEmpty(Result))
			{
				MsgBox.Show(MsgBox.MsgBoxType.OK, this, "从服务器获取数据超时。请检查您的网络是否正常");
			}
			else
			{
				if (Result == "Success")
				{
					OutUserInfo.Password = Password;
					if (OutUserInfo.UserType == UserCenter.UserTypeEnum.Try)
					{
						MsgBox.Show(MsgBox.MsgBoxType.OKCancel, this, "免费试用用户只可以“连续使用5分钟、限制提取10个群的群成员、不支持导出数据功能”，若想无限制使用请联系客服购买。");
					}
					else if (OutUserInfo.UserType == UserCenter.UserTypeEnum.Regist)
					{
						MsgBox.Show(MsgBox.MsgBoxType.OKCancel, this, "普通注册用户只可以“连续使用5分钟、限制提取10个群的群成员、不支持导出数据功能”，若想无限制使用请联系客服购买。");
					}
					// Saves the text box contents, not the UserName argument; File.WriteAllText
					// throws if the Res folder does not exist.
					File.WriteAllText(Application.StartupPath + "\\Res\\UserName", txt_Username.Text);
					return true;
				}
				else
				{
					if (Result == "UserName or Password Error")
					{
						MsgBox.Show(MsgBox.MsgBoxType.OK, this, "用户名或密码错误");
					}
					else if (Result == "Repeat")
					{
						MsgBox.Show(MsgBox.MsgBoxType.OK, this, "同一帐号同一时间只能一人登录！！！\n如果您上次异常退出程序，请2-3分钟后尝试重新登录。");
					}
					else if (Result == "Timeout")
					{
						MsgBox.Show(MsgBox.MsgBoxType.OK, this, "服务器正忙，请稍后再试。");
					}
					else if (Result == "Database connect error")
					{
						MsgBox.Show(MsgBox.MsgBoxType.OK, this, "数据库连接失败，请联系在线客服协助解决");
					}
					else
					{
						MsgBox.Show(MsgBox.MsgBoxType.OK, this, "出现未知错误，请联系在线客服协助解决");
					}
					
				}
			}
			return false;
		}
		
		void TLogin_Load(object sender, EventArgs e)
		{
			string UserNameFile = Application.StartupPath + "\\Res\\UserName";
			if (File.Exists(UserNameFile))
			{
				txt_Username.Text = File.ReadAllText(UserNameFile);
			}
		}
	}
	
	#region MyPicBox定义
	/// <summary>
	/// Description of MyPicBox.
	/// </summary>
	public class MyPicBox : PictureBox
	{
		/// <summary>
		/// Layout box for OnPaint's text in control coordinates; the designer sets it to 300 by 70.
		/// </summary>
		private Rectangle _Rectangle = new Rectangle(0, 0, 100, 30);
		public Rectangle TextRectangle
		{
			get { return this._Rectangle;  }
			set
			{
				this._Rectangle = value;
				// Every setter invalidates so the change is repainted at once.
				this.Invalidate();
			}
		}
		
		private Color _Color = Color.White;
		public Color TextColor
		{
			get { return this._Color;  }
			set
			{
				this._Color = value;
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Redeclared with new so the designer shows Text and Font again; the setters also trigger
		/// a repaint.
		/// </summary>
		[Browsable(true)]
		public new string Text
		{
			get { return base.Text;  }
			set
			{
				base.Text = value;
				this.Invalidate();
			}
		}
		
		[Browsable(true)]
		public new Font Font
		{
			get { return base.Font;  }
			set
			{
				base.Font = value;
				this.Invalidate();
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			// The base paints the image first, so the text lands on top.
			base.OnPaint(e);
			using (SolidBrush Brush = new SolidBrush(this._Color))
			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				// Centred both ways inside _Rectangle; with this StringFormat, text wraps and is
				// clipped to that box.
				e.Graphics.DrawString(this.Text, this.Font, Brush, this._Rectangle, sf);
			}
		}
	}
	#endregion
}
