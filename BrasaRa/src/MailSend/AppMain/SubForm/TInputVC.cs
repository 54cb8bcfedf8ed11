/*
 * Shows a verification-code image in a modal, topmost dialog and returns the typed code in upper
 * case. ShowDialog sizes the controls to the image, optionally loads a sound for the timer to
 * replay, blocks until a handler sets DialogResult, then releases the sound. The handlers pass
 * results through tb_VC.Text: Cancel and F5 overwrite it with marker words that upper-casing
 * turns into CANCEL and REFRESH; a close by the title bar also gives CANCEL.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.IO;
using System.Runtime.InteropServices;

namespace MailSend.AppMain.SubForm
{
	public class TInputVC : Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Created only when an existing sound file loads; otherwise it stays null, which the
		/// cleanup after the dialog checks.
		/// </summary>
		private SoundPlayer sp = null;
		private PictureBox pb_VC;
		private Label lb_Ref;
		private TextBox tb_VC;
		private Button btn_OK;
		private Button btn_Cancel;
		private Timer tr_Sound;
		
		[DllImport("user32.dll")]
		public static extern IntPtr GetForegroundWindow();
		[DllImport("user32.dll")]
		public static extern int SetForegroundWindow(IntPtr Hwnd);
		
		public TInputVC()
		{
			this.InitializeComponent();
		}
		
		public string ShowDialog(Image VCImg, String SoundPath)
		{
			if (VCImg == null)
			{
				throw new ArgumentNullException("VCImg");
			}

			// Width is at least 160 so both 75-pixel buttons and their gaps fit: a 100x30 image
			// gives W=160, a 180x136 client area, OK at x=10 and Cancel at x=95.
			int W = VCImg.Width;
			if (W < 160)
			{
				W = 160;
			}
			int H = VCImg.Height;

			int FmW = 10 + W + 10;
			int FmH = 10 + H + 5 + 15 + 5 + 31 + 5 + 25 + 10;
			this.pb_VC.Width = W;
			this.pb_VC.Height = H;
			this.pb_VC.Left = 10;
			this.pb_VC.Top = 10;

			this.lb_Ref.Width = W;
			this.lb_Ref.Height = 15;
			this.lb_Ref.Left = 10;
			this.lb_Ref.Top = 10 + H + 5;

			this.tb_VC.Width = W;
			this.tb_VC.Height = 31;
			this.tb_VC.Left = 10;
			this.tb_VC.Top = 10 + H + 5 + 15 + 5;

			this.btn_OK.Left = FmW - 10 - 75 - 10 - 75;
			this.btn_OK.Top = 10 + H + 5 + 15 + 5 + 31 + 5;
			this.btn_Cancel.Left = FmW - 10 - 75;
			this.btn_Cancel.Top = 10 + H + 5 + 15 + 5 + 31 + 5;
			this.ClientSize = new Size(FmW, FmH);

			this.pb_VC.Image = VCImg;
			this.tb_VC.Text = "";
			// A null path passes this test, but File.Exists returns false for null, so no sound is
			// set up.
			if (SoundPath != String.Empty)
			{
				if (File.Exists(SoundPath))
				{
					try
					{
						this.sp = new SoundPlayer();
						this.sp.SoundLocation = SoundPath;
						this.sp.Load();
						this.tr_Sound.Enabled = true;
					}
					catch
					{

					}
				}
			}
			// Blocks until DialogResult is set; the text box keeps its value for reading
			// afterwards.
			base.ShowDialog();
			if (this.sp != null)
			{
				this.tr_Sound.Enabled = false;
				this.sp.Stop();
				this.sp.Dispose();
			}

			// Empty input, or a close without OK or F5, is reported as CANCEL.
			if (String.IsNullOrEmpty(this.tb_VC.Text) || this.DialogResult == DialogResult.Cancel)
			{
				this.tb_VC.Text = "Cancel";
			}
			return this.tb_VC.Text.ToUpper();

		}

		private void TInputVC_Load(object sender, EventArgs e)
		{
			// Places the dialog at the bottom right of the first screen's working area, 25 pixels
			// in from each edge.
			this.Left = Screen.AllScreens[0].WorkingArea.Width - this.Width - 25;
			this.Top = Screen.AllScreens[0].WorkingArea.Height - this.Height - 25;
			this.tb_VC.Focus();
			if (GetForegroundWindow() != this.Handle)
			{
				SetForegroundWindow(this.Handle);
			}
			// Plays the alert at once instead of waiting for the first 5-second tick; the
			// handler's catch swallows any failure.
			tr_Sound_Tick(sender, e);
		}

		private void TInputVC_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5)
			{
				this.tb_VC.Text = "Refresh";
				// Setting DialogResult closes the modal dialog; ShowDialog then returns this
				// marker as REFRESH.
				this.DialogResult = DialogResult.Retry;
			}
			else if (e.KeyCode == Keys.Return)
			{
				this.btn_OK_Click(new object(), new EventArgs());
			}
		}
		
		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			this.tb_VC.Text = "Cancel";
			this.DialogResult = DialogResult.Cancel;
		}

		private void btn_OK_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}
		
		private void tr_Sound_Tick(object sender, EventArgs e)
		{
			try
			{
				this.sp.Play();
			}
			catch
			{

			}
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing"> 如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TInputVC));
			this.pb_VC = new System.Windows.Forms.PictureBox();
			this.lb_Ref = new System.Windows.Forms.Label();
			this.tb_VC = new System.Windows.Forms.TextBox();
			this.btn_OK = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.tr_Sound = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pb_VC)).BeginInit();
			this.SuspendLayout();
			// 
			// pb_VC
			// 
			this.pb_VC.BackColor = System.Drawing.Color.White;
			this.pb_VC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb_VC.Location = new System.Drawing.Point(12, 12);
			this.pb_VC.Name = "pb_VC";
			this.pb_VC.Size = new System.Drawing.Size(225, 72);
			this.pb_VC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pb_VC.TabIndex = 0;
			this.pb_VC.TabStop = false;
			// 
			// lb_Ref
			// 
			this.lb_Ref.Location = new System.Drawing.Point(12, 87);
			this.lb_Ref.Name = "lb_Ref";
			this.lb_Ref.Size = new System.Drawing.Size(225, 15);
			this.lb_Ref.TabIndex = 1;
			this.lb_Ref.Text = "按F5刷新验证码";
			this.lb_Ref.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tb_VC
			// 
			this.tb_VC.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tb_VC.Location = new System.Drawing.Point(12, 102);
			this.tb_VC.Name = "tb_VC";
			this.tb_VC.Size = new System.Drawing.Size(225, 31);
			this.tb_VC.TabIndex = 2;
			this.tb_VC.Text = "XXXX";
			this.tb_VC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.tb_VC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TInputVC_KeyDown);
			// 
			// btn_OK
			// 
			this.btn_OK.Location = new System.Drawing.Point(81, 139);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 25);
			this.btn_OK.TabIndex = 3;
			this.btn_OK.Text = "确定";
			this.btn_OK.UseVisualStyleBackColor = true;
			this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(162, 139);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
			this.btn_Cancel.TabIndex = 4;
			this.btn_Cancel.Text = "取消";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
			// 
			// tr_Sound
			// 
			this.tr_Sound.Interval = 5000;
			this.tr_Sound.Tick += new System.EventHandler(this.tr_Sound_Tick);
			// 
			// TInputVC
			// 
			this.AcceptButton = this.btn_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(249, 170);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_OK);
			this.Controls.Add(this.tb_VC);
			this.Controls.Add(this.lb_Ref);
			this.Controls.Add(this.pb_VC);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TInputVC";
			this.ShowInTaskbar = false;
			this.Text = "输入验证码";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.TInputVC_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TInputVC_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pb_VC)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
