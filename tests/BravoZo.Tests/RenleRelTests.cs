/*
 * Drives three custom controls and one borderless form through real window handles. The tests
 * cover input filtering and overflow in GARREREL_AutoTextBox, folding in GARREREL_SlidingPanel,
 * painting in GARREREL_ProgressButton, and the border of Form_BorderlessWithDropShadow. Controls
 * that need focus or messages are placed in a shown Form first, so their inner text boxes have
 * handles.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenleRel;
using Xunit;

namespace BravoZo.Tests
{
    public class RenleRelTests
    {
        [Fact]
        public void NumberOnlyBoxRefusesTypedLettersAndKeepsDigits()
        {
            // NumberOnly mode is the only setting changed; the box gets no other setup before
            // being shown.
            var box = new GARREREL_AutoTextBox { Mode = GARREREL_AutoTextBox.TextBoxInputMode.NumberOnly };
            using (var form = new Form())
            {
                form.Controls.Add(box);
                form.Show();
                // The auto text box is built from inner TextBox children. Typing is tested on the
                // first one.
                TextBox first = box.Controls.OfType<TextBox>().First();
                first.Focus();
                foreach (char c in "a1b2")
                {
                    // WM_CHAR, as a typed key reaches the box
                    var m = Message.Create(first.Handle, 0x0102, (IntPtr)c, IntPtr.Zero);
                    // OnMessage passes the message through the control's own message handling, so
                    // the box reacts as it would to a key typed by the user.
                    first.WindowTarget.OnMessage(ref m);
                }
                // From "a1b2" the letters are dropped and the digits kept in order, which gives
                // "12".
                Assert.Equal("12", first.Text);
            }
        }

        [Fact]
        public void AutoTextBoxDropsTextBeyondItsBoxes()
        {
            var box = new GARREREL_AutoTextBox();
            using (var form = new Form())
            {
                form.Controls.Add(box);
                form.Show();
                // The inner boxes in control order. Index 5 below is the last one.
                TextBox[] boxes = box.Controls.OfType<TextBox>().ToArray();
                // Of the 14 characters, the boxes hold 12 as two per box. The trailing "GG" has no
                // box left and is dropped.
                box.SetText("AABBCCDDEEFFGG");
                Assert.Equal("AABBCCDDEEFF", string.Concat(boxes.Select(t => t.Text)));
                // paste into the full last box with the caret at its start
                boxes[5].Focus();
                boxes[5].Select(0, 0);
                // The last box is already full, so the pasted "12" has no room and the box keeps
                // "FF".
                box.InsertText("12");
                Assert.Equal("FF", boxes[5].Text);
            }
        }

        [Fact]
        public void SlidingPanelFoldsUnfoldsAndRaisesOncePerChange()
        {
            // A MinimumSize width of 40 is the folded width, and Width 200 is the width unfolding
            // restores.
            var panel = new GARREREL_SlidingPanel { MinimumSize = new Size(40, 0), Width = 200 };
            int changes = 0;
            panel.FoldStateChanged += (s, e) => changes++;
            panel.IsFolded = true;
            // Setting the same fold state again raises no event, so changes stays at 1.
            panel.IsFolded = true;
            Assert.Equal(40, panel.Width);
            Assert.Equal(1, changes);
            panel.IsFolded = false;
            Assert.Equal(200, panel.Width);
            Assert.Equal(2, changes);
        }

        [Fact]
        public void ProgressButtonPaintsSelectionAndProgress()
        {
            // At 50 percent the progress fill covers the left half: x=25 falls inside it and x=75
            // outside.
            var button = new GARREREL_ProgressButton { Size = new Size(100, 30), BackColor = Color.White, Percentage = 50 };
            // Renders the whole button to a bitmap and samples the middle row at y=15.
            Color At(int x)
            {
                using (var bitmap = new Bitmap(100, 30))
                {
                    button.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 30));
                    return bitmap.GetPixel(x, 15);
                }
            }
            // When neither selected nor working, the plain background colour shows.
            Assert.Equal(Color.White.ToArgb(), At(25).ToArgb());
            button.Selected = true;
            Assert.Equal(button.SelectedColor.ToArgb(), At(25).ToArgb());
            button.Working = true;
            // While working, the filled left half shows the progress colour and the right half
            // keeps the selected colour.
            Assert.Equal(button.ProgressStatusColor.ToArgb(), At(25).ToArgb());
            Assert.Equal(button.SelectedColor.ToArgb(), At(75).ToArgb());
        }

        [Fact]
        public void BorderlessFormHasNoBorder()
        {
            using (var form = new Form_BorderlessWithDropShadow { Size = new Size(300, 200) })
            {
                form.Show();
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                // With no border or caption, the client area is the whole window, so the two sizes
                // match.
                Assert.Equal(form.Size, form.ClientSize);
            }
        }
    }
}
