/*
 * Checks the fretboard by reading pixels of its drawn image. It covers the default tuning and full
 * display, and how given notes follow strings that are switched off by right click or retuned by
 * selection or typed text. It also checks how StringedNoteManager chains places of one note into
 * lines over neighbouring strings.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChordCreator.Model;
using ChordCreator.View.StringsFunctionality;
using Xunit;

namespace ChordCreator.Tests
{
    public class FretboardTests
    {
        /// <summary>
        /// A place shows a note when its circle is filled: just above the center is neither white nor black.
        /// </summary>
        internal static bool IsShown(StringsControl strings, int stringNumber, int fret)
        {
            // CalcNote gives a place's pixel center within the image of the child PictureBox named
            // pictureBox1.
            Bitmap image = (Bitmap)((PictureBox)strings.Controls.Find("pictureBox1", false)[0]).Image;
            Point center = strings.CalcNote(stringNumber, fret);
            // A drawn note colors this point; an empty place leaves it white or black.
            int pixel = image.GetPixel(center.X, center.Y - 7).ToArgb();
            return pixel != Color.White.ToArgb() && pixel != Color.Black.ToArgb();
        }

        private static ComboBox StringCombo(StringsControl strings, int stringNumber)
        {
            return (ComboBox)strings.Controls.Find("string" + stringNumber + "_", false)[0];
        }

        private static void RightClick(ComboBox combo)
        {
            // OnMouseDown is protected, so it is called by reflection to deliver a right-button
            // press at (5, 5) without real input.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(combo, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
        }

        private static StringsControl ShowStrings(Form form)
        {
            StringsControl strings = new StringsControl();
            form.Controls.Add(strings);
            form.Show();
            return strings;
        }

        [Fact]
        public void StartShowsAllNotesOnStandardTuning()
        {
            using (Form form = new Form())
            {
                StringsControl strings = ShowStrings(form);

                // String 1 is the high E and string 6 the low E.
                Assert.Equal("E B G D A E", string.Join(" ", Enumerable.Range(1, 6).Select(x => StringCombo(strings, x).Text)));
                for (int stringNumber = 1; stringNumber <= 6; stringNumber++)
                    for (int fret = 0; fret <= 15; fret++)
                        Assert.True(IsShown(strings, stringNumber, fret), stringNumber + "/" + fret);
            }
        }

        [Fact]
        public void GivenNotesFollowSwitchedOffAndRetunedStrings()
        {
            using (Form form = new Form())
            {
                StringsControl strings = ShowStrings(form);
                strings.DrawHUD();
                strings.ShowNotes(new[] { new ScaleNote(1, Note.E) });

                // Only E is given: frets 0 and 12 on string 1, fret 5 on the B string and fret 2
                // on the D string; F at string 6 fret 1 and A at string 3 fret 2 stay empty.
                Assert.True(new[] { 0, 12 }.All(x => IsShown(strings, 1, x)) && IsShown(strings, 2, 5) && IsShown(strings, 4, 2));
                Assert.False(IsShown(strings, 6, 1) || IsShown(strings, 3, 2));

                // Switching string 2 off shows X and clears only its places; E at fret 9 of the G
                // string stays.
                RightClick(StringCombo(strings, 2));
                Assert.Equal("X", StringCombo(strings, 2).Text);
                Assert.False(IsShown(strings, 2, 5));
                Assert.True(IsShown(strings, 1, 0) && IsShown(strings, 3, 9));

                RightClick(StringCombo(strings, 2));
                Assert.Equal("B", StringCombo(strings, 2).Text);
                Assert.True(IsShown(strings, 2, 5));

                // Retuning string 6 to D moves its E to frets 2 and 14 and empties frets 0 and 12.
                StringCombo(strings, 6).SelectedItem = "D";
                Assert.True(IsShown(strings, 6, 2) && IsShown(strings, 6, 14));
                Assert.False(IsShown(strings, 6, 0) || IsShown(strings, 6, 12));

                // A note typed into a string's box selects no item.
                ComboBox typed = StringCombo(strings, 5);
                // The private textbox_ctrl field is the combo's inner text box; writing F there
                // changes the text but leaves SelectedIndex at -1.
                typed.SelectedIndex = -1;
                ((Control)typeof(ComboBox).GetField("textbox_ctrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(typed)).Text = "F";
                Assert.Equal(-1, typed.SelectedIndex);
                strings.DrawHUD();
                strings.ShowNotes(new[] { new ScaleNote(1, Note.E) });
                // The typed F is used as the tuning: E sits at fret 11, not at fret 7 as on the
                // former A.
                Assert.True(IsShown(strings, 5, 11));
                Assert.False(IsShown(strings, 5, 7));
                // Switching off and on again must bring back the typed text, not a list item.
                RightClick(typed);
                RightClick(typed);
                Assert.Equal("F", typed.Text);
                Assert.True(IsShown(strings, 5, 11));
            }
        }

        /// <summary>
        /// Each line starts at the first unused place and steps to the same note on the next string
        /// at the nearest fret. From (1,5), string 2 offers frets 10 and 3 at distances 5 and 2, so
        /// 3 wins; (3,12) follows, and string 4 has none. (2,10) then stands alone because (3,12)
        /// is used, and (5,7) has no neighbour on string 4.
        /// </summary>
        [Fact]
        public void LinesJoinNearestUnusedPlacesOfOneNoteOnNextStrings()
        {
            StringedNoteManager manager = new StringedNoteManager();
            ScaleNote a = new ScaleNote(1, Note.A);
            ScaleNote b = new ScaleNote(2, Note.B);
            // A place's center is (string, fret) here, to read the lines easily.
            manager.AddDrawedNote(1, 5, a, Color.Red, new Point(1, 5));
            manager.AddDrawedNote(2, 10, a, Color.Red, new Point(2, 10));
            manager.AddDrawedNote(2, 3, a, Color.Red, new Point(2, 3));
            manager.AddDrawedNote(2, 4, b, Color.Blue, new Point(2, 4));
            manager.AddDrawedNote(3, 12, a, Color.Red, new Point(3, 12));
            manager.AddDrawedNote(5, 7, a, Color.Red, new Point(5, 7));

            var first = manager.GetNextLine();
            Assert.Equal(new[] { new Point(1, 5), new Point(2, 3), new Point(3, 12) }, first.NoteCenterList);
            Assert.True(first.NoteList.All(x => x == a) && first.Color == Color.Red);
            Assert.Equal(new[] { new Point(2, 10) }, manager.GetNextLine().NoteCenterList);
            var other = manager.GetNextLine();
            Assert.Equal(new[] { new Point(2, 4) }, other.NoteCenterList);
            Assert.True(other.NoteList.Single() == b && other.Color == Color.Blue);
            Assert.Equal(new[] { new Point(5, 7) }, manager.GetNextLine().NoteCenterList);
            Assert.Null(manager.GetNextLine());
        }
    }
}
