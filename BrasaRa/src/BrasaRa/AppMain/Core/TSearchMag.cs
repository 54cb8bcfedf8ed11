using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using bfbqf;
using static bfbqf.UserCenter;

namespace BrasaRa.AppMain.Core
{
    // 更改运行状态
    public delegate void DChangeRun(bool Run);
    // 设置进度条
    public delegate void DSetProgressBar(int Max, int Value);
    // 显示对话框
    public delegate DialogResult DShowDialog(MsgBox.MsgBoxType Type, string Text);
    // 找到了新的QQ群
    public delegate void DOutGroup(List<TGroup> OutList);
    // 找到了新的QQ
    public delegate void DOutQQ(List<TQQ> OutList);

    /// <summary>
    /// 搜索管理：在后台线程中逐项搜索，每项之后报告进度，可在两项之间停止
    /// </summary>
    public abstract class TSearchMag
    {
        // 登录到主程序的用户信息
        public TUserInfo LoginUser;
        // 更改运行状态时
        public event DChangeRun ChangeRun;
        // 设置进度条
        public event DSetProgressBar SetProgress;
        // 显示对话框
        public event DShowDialog ShowDialog;
        // 是否正在运行
        private volatile bool Running = false;
        // 是否要求停止
        private volatile bool StopRequested = false;

        public bool IsRun
        {
            get { return Running; }
        }

        /// <summary>
        /// 停止：当前一项搜索完后结束
        /// </summary>
        public void Stop()
        {
            StopRequested = true;
        }

        protected DialogResult Show(MsgBox.MsgBoxType Type, string Text)
        {
            return ShowDialog == null ? DialogResult.None : ShowDialog(Type, Text);
        }

        /// <summary>
        /// 在后台线程中对每一项执行搜索
        /// </summary>
        protected void Run<T>(List<T> Items, Action<T> SearchItem)
        {
            if (Running) return;
            Running = true;
            StopRequested = false;
            Thread Worker = new Thread(() =>
            {
                ChangeRun?.Invoke(true);
                try
                {
                    for (int i = 0; i < Items.Count && !StopRequested; i++)
                    {
                        SearchItem(Items[i]);
                        SetProgress?.Invoke(Items.Count, i + 1);
                    }
                }
                finally
                {
                    // 界面线程可能正在循环等待 IsRun，所以先置为 false 再通知
                    Running = false;
                    ChangeRun?.Invoke(false);
                }
            });
            Worker.IsBackground = true;
            Worker.Start();
        }
    }
}
