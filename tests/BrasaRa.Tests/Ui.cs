using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrasaRa.Tests
{
    /// <summary>
    /// One STA thread with a message loop for every form of the tests. Each test body runs on it
    /// through Run; a timer on it answers message boxes, file dialogs and other modal forms.
    /// </summary>
    public static class Ui
    {
        private static Control Host;
        private static readonly List<KeyValuePair<string, DialogResult>> Answers = new List<KeyValuePair<string, DialogResult>>();
        private static readonly Dictionary<Form, Action> Replies = new Dictionary<Form, Action>();
        private static readonly Dictionary<Form, DateTime> RepliedAt = new Dictionary<Form, DateTime>();
        private static readonly Dictionary<Form, DateTime> ShownAt = new Dictionary<Form, DateTime>();
        // Texts of the message boxes answered since the test began
        public static readonly List<string> Boxes = new List<string>();
        // The path typed into the next file dialog; null cancels it
        public static string FileAnswer;
        // Handles the next modal form that is neither a message box nor a file dialog
        public static Action<Form> FormAnswer;
        private static Exception AnswerError;

        static Ui()
        {
            // The program keeps Res and Data beside its exe, which in tests is the test host's.
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Res"));
            // The thread must not touch Ui's static fields before this constructor has finished.
            ManualResetEvent Ready = new ManualResetEvent(false);
            Control UiHost = null;
            Thread UiThread = new Thread(() =>
            {
                UiHost = new Control();
                UiHost.CreateControl();
                System.Windows.Forms.Timer Answerer = new System.Windows.Forms.Timer { Interval = 50 };
                Answerer.Tick += (s, e) => AnswerForms();
                Answerer.Start();
                Ready.Set();
                Application.Run();
            });
            UiThread.SetApartmentState(ApartmentState.STA);
            UiThread.IsBackground = true;
            UiThread.Start();
            Ready.WaitOne();
            Host = UiHost;
        }

        /// <summary>
        /// Runs Body on the UI thread after clearing the answers and boxes of earlier tests.
        /// </summary>
        public static void Run(Action Body)
        {
            Exception Error = null;
            Host.Invoke(new Action(() =>
            {
                Boxes.Clear();
                Answers.Clear();
                FileAnswer = null;
                FormAnswer = null;
                AnswerError = null;
                try { Body(); }
                catch (Exception E) { Error = E; }
                Error = Error ?? AnswerError;
            }));
            if (Error != null) ExceptionDispatchInfo.Capture(Error).Throw();
        }

        /// <summary>
        /// The next box whose text holds Part is answered with Result; other boxes get their
        /// first button.
        /// </summary>
        public static void Answer(string Part, DialogResult Result)
        {
            Answers.Add(new KeyValuePair<string, DialogResult>(Part, Result));
        }

        /// <summary>
        /// Pumps messages until Done holds; false after the timeout.
        /// </summary>
        public static bool WaitFor(Func<bool> Done, int Milliseconds = 10000)
        {
            DateTime End = DateTime.Now.AddMilliseconds(Milliseconds);
            while (!Done())
            {
                if (DateTime.Now > End) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Waits a little while messages keep being handled.
        /// </summary>
        public static void Pump(int Milliseconds)
        {
            WaitFor(() => false, Milliseconds);
        }

        public static T Get<T>(object Target, string Field)
        {
            return (T)((FieldInfo)Member(Target, Field)).GetValue(Target);
        }

        /// <summary>
        /// Calls a private event handler of Target with empty arguments, as a click does.
        /// </summary>
        public static void Click(object Target, string Handler, EventArgs Args = null)
        {
            MethodInfo Method = (MethodInfo)Member(Target, Handler);
            try { Method.Invoke(Target, new object[] { Target, Args ?? EventArgs.Empty }); }
            catch (TargetInvocationException E) { ExceptionDispatchInfo.Capture(E.InnerException).Throw(); }
        }

        /// <summary>
        /// A field or method of Target's class or of a class it derives from.
        /// </summary>
        private static MemberInfo Member(object Target, string Name)
        {
            for (Type Owner = Target.GetType(); ; Owner = Owner.BaseType)
            {
                MemberInfo[] Found = Owner.GetMember(Name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (Found.Length > 0) return Found[0];
            }
        }

        /// <summary>
        /// Mono shows a dialog and handles messages before its modal loop runs, and that loop
        /// forgets a close asked for earlier; so a dialog is answered once it has been up a while.
        /// </summary>
        private static bool Settled(Form Box)
        {
            DateTime Since;
            if (!ShownAt.TryGetValue(Box, out Since)) ShownAt[Box] = Since = DateTime.Now;
            return DateTime.Now - Since > TimeSpan.FromMilliseconds(150);
        }

        private static void AnswerForms()
        {
            foreach (Form Box in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!Box.Visible || !Settled(Box)) continue;
                Action Reply;
                if (Replies.TryGetValue(Box, out Reply))
                {
                    // A box opened while another one was starting can lose its answer: answer again.
                    // The test's own dialogs are only closed again, with the result they have.
                    if (DateTime.Now - RepliedAt[Box] < TimeSpan.FromSeconds(1)) continue;
                    if (Box.GetType().Name != "MessageBoxForm" && Box.GetType().Name != "DialogForm")
                        Reply = () => Box.DialogResult = Box.DialogResult == DialogResult.None ? DialogResult.Cancel : Box.DialogResult;
                }
                else
                {
                    Reply = Decide(Box);
                    if (Reply == null) continue;
                    Replies[Box] = Reply;
                }
                RepliedAt[Box] = DateTime.Now;
                // The box may belong to another thread; its own loop takes the answer.
                Box.BeginInvoke(Reply);
            }
        }

        /// <summary>
        /// How the test answers this box or dialog; null for a form that is not modal.
        /// </summary>
        private static Action Decide(Form Box)
        {
            switch (Box.GetType().Name)
            {
                case "MessageBoxForm":
                    string Text = Get<string>(Box, "msgbox_text");
                    Boxes.Add(Text);
                    Button[] Buttons = Get<Button[]>(Box, "buttons").Where(B => B != null).ToArray();
                    int Rule = Answers.FindIndex(A => Text.Contains(A.Key));
                    Button Choice = Buttons[0];
                    if (Rule >= 0)
                    {
                        // Mono's box buttons carry their result only in their text.
                        Choice = Buttons.First(B => B.Text.Replace("&", "") == Answers[Rule].Value.ToString());
                        Answers.RemoveAt(Rule);
                    }
                    return Choice.PerformClick;
                case "DialogForm":
                    FileDialog Dialog = Get<FileDialog>(Box, "owner");
                    string Path = FileAnswer;
                    FileAnswer = null;
                    if (Path == null) return Get<Button>(Dialog, "cancelButton").PerformClick;
                    return () =>
                    {
                        Get<ComboBox>(Dialog, "fileNameComboBox").Text = Path;
                        Get<Button>(Dialog, "openSaveButton").PerformClick();
                    };
                default:
                    if (!Box.Modal) return null;
                    Action<Form> Handler = FormAnswer;
                    FormAnswer = null;
                    // Runs from the dialog's own loop, so boxes it opens are answered too.
                    return () =>
                    {
                        try { if (Handler != null) Handler(Box); }
                        catch (Exception E) { AnswerError = E; }
                        if (Handler == null || AnswerError != null) Box.DialogResult = DialogResult.Cancel;
                    };
            }
        }
    }
}
