/*
 * Stand-in for MsgBox of the maker's shared library bfbqf (not available here): shows a real
 * MessageBox for each box type and returns its DialogResult. A box asked for from another thread
 * is shown on the owner's thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace bfbqf
{
    public static class MsgBox
    {
        public enum MsgBoxType { OkOnly, OK, Msg, OkCancel, OKCancel, warning, error, Error, question, Confirm }

        public static DialogResult Show(MsgBoxType Type, IWin32Window Owner, string Text, params string[] Args)
        {
            if (Args != null && Args.Length > 0) Text = string.Format(Text, Args);
            Control OwnerControl = Owner as Control;
            // A worker thread's box waits until its owner has a window, so it shows on the owner's thread.
            if (OwnerControl != null && Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
                while (!OwnerControl.IsDisposed && !OwnerControl.IsHandleCreated) Thread.Sleep(50);
            if (OwnerControl != null && (OwnerControl.IsDisposed || !OwnerControl.IsHandleCreated)) Owner = null;
            else if (OwnerControl != null && OwnerControl.InvokeRequired)
                return (DialogResult)OwnerControl.Invoke(new Func<DialogResult>(() => Show(Type, Owner, Text)));
            switch (Type)
            {
                case MsgBoxType.OkCancel:
                case MsgBoxType.OKCancel:
                    return MessageBox.Show(Owner, Text, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                case MsgBoxType.warning:
                    return MessageBox.Show(Owner, Text, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                case MsgBoxType.error:
                case MsgBoxType.Error:
                    return MessageBox.Show(Owner, Text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                case MsgBoxType.question:
                case MsgBoxType.Confirm:
                    return MessageBox.Show(Owner, Text, "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                default:
                    return MessageBox.Show(Owner, Text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
