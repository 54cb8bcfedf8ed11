/*
 * Exercises TInputVC, the dialog that shows a verification-code image and returns a string. That
 * string is the typed code in upper case, or "CANCEL" or "REFRESH". Show builds a bitmap 30 pixels
 * high in the given width and calls ShowDialog with it and an optional sound path. Once the dialog
 * has returned, Show requires that the tr_Sound timer has stopped, so every way of leaving the
 * dialog must turn the repeat off.
 */
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using MailSend.AppMain.SubForm;
using Xunit;

namespace BrasaRa.Tests
{
    /// <summary>
    /// The verification-code dialog, answered the way a user answers it.
    /// </summary>
    public class InputVCTests
    {
        private static string Show(int Width, Action<TInputVC> Answer, string SoundPath = "")
        {
            string Result = null;
            Ui.Run(() =>
            {
                Ui.FormAnswer = Form => Answer((TInputVC)Form);
                using (Bitmap Code = new Bitmap(Width, 30))
                using (TInputVC Dialog = new TInputVC())
                {
                    Result = Dialog.ShowDialog(Code, SoundPath);
                    // This check runs after the dialog has closed, whichever way it closed.
                    Assert.False(Ui.Get<System.Windows.Forms.Timer>(Dialog, "tr_Sound").Enabled);
                }
            });
            return Result;
        }

        private static void Type(TInputVC Dialog, string Text)
        {
            Ui.Get<TextBox>(Dialog, "tb_VC").Text = Text;
        }

        [Fact]
        public void TypedCodeComesBackInUpperCaseFromADialogSizedToTheImage()
        {
            Size Small = Size.Empty, Wide = Size.Empty;
            Assert.Equal("AB3X", Show(100, Dialog => { Small = Dialog.ClientSize; Type(Dialog, "ab3x"); Ui.Click(Dialog, "btn_OK_Click"); }));
            // The dialog size follows the image width: a 100-wide image gives 180 by 136 and a
            // 300-wide one gives 320 by 136. The height stays the same, and Enter in KeyDown works
            // like OK.
            Assert.Equal(new Size(180, 136), Small);
            Assert.Equal("K9", Show(300, Dialog => { Wide = Dialog.ClientSize; Type(Dialog, "k9"); Ui.Click(Dialog, "TInputVC_KeyDown", new KeyEventArgs(Keys.Return)); }));
            Assert.Equal(new Size(320, 136), Wide);
        }

        [Fact]
        public void CancelAnEmptyBoxOrClosingGivesCancelAndF5GivesRefresh()
        {
            // Cancel returns CANCEL even with text typed. OK on an empty box and closing the
            // window also give CANCEL. F5 asks for a new image instead.
            Assert.Equal("CANCEL", Show(100, Dialog => { Type(Dialog, "ab"); Ui.Get<Button>(Dialog, "btn_Cancel").PerformClick(); }));
            Assert.Equal("CANCEL", Show(100, Dialog => Ui.Click(Dialog, "btn_OK_Click")));
            Assert.Equal("CANCEL", Show(100, Dialog => { Type(Dialog, "ab"); Dialog.Close(); }));
            Assert.Equal("REFRESH", Show(100, Dialog => { Type(Dialog, "ab"); Ui.Click(Dialog, "TInputVC_KeyDown", new KeyEventArgs(Keys.F5)); }));
        }

        [Fact]
        public void MissingImageIsRefused()
        {
            Ui.Run(() =>
            {
                // ShowDialog refuses a null image with ArgumentNullException.
                using (TInputVC Dialog = new TInputVC())
                    Assert.Throws<ArgumentNullException>(() => Dialog.ShowDialog(null, ""));
            });
        }

        [Fact]
        public void ExistingSoundIsLoadedAndRepeatedWhileAMissingOneIsSkipped()
        {
            // A valid one-second silent 8 kHz mono WAV file.
            string Wave = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wav");
            // Standard RIFF header: the total size is 36 plus 8000 data bytes. The 16-byte fmt
            // chunk holds PCM format 1, mono, 8000 samples and 8000 bytes per second, block size 1
            // and 8 bits. Then come 8000 zero bytes.
            using (BinaryWriter Writer = new BinaryWriter(File.Create(Wave)))
            {
                Writer.Write(new[] { 'R', 'I', 'F', 'F' }); Writer.Write(36 + 8000);
                Writer.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' }); Writer.Write(16);
                Writer.Write((short)1); Writer.Write((short)1); Writer.Write(8000); Writer.Write(8000);
                Writer.Write((short)1); Writer.Write((short)8);
                Writer.Write(new[] { 'd', 'a', 't', 'a' }); Writer.Write(8000); Writer.Write(new byte[8000]);
            }
            SoundPlayer Player = null;
            bool Repeating = false;
            Show(100, Dialog =>
            {
                Player = Ui.Get<SoundPlayer>(Dialog, "sp");
                Repeating = Ui.Get<System.Windows.Forms.Timer>(Dialog, "tr_Sound").Enabled;
                Ui.Click(Dialog, "btn_OK_Click");
            }, Wave);
            Assert.NotNull(Player);
            // With an existing file, the dialog's SoundPlayer holds that path and has finished
            // loading, and the repeat timer runs while the dialog is open.
            Assert.Equal(Wave, Player.SoundLocation);
            Assert.True(Player.IsLoadCompleted);
            Assert.True(Repeating);

            Show(100, Dialog =>
            {
                Player = Ui.Get<SoundPlayer>(Dialog, "sp");
                Repeating = Ui.Get<System.Windows.Forms.Timer>(Dialog, "tr_Sound").Enabled;
                Ui.Click(Dialog, "btn_OK_Click");
            }, Wave + ".missing");
            // With a missing file, no player is created and the timer never starts.
            Assert.Null(Player);
            Assert.False(Repeating);
        }
    }
}
