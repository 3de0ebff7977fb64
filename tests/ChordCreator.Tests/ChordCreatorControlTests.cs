/*
 * Drives the main form through its named child controls: the default C major state, switching to D
 * minor, creating chords with no ticks and then with degrees 1, 3 and 5, and finally selecting one
 * chord and checking which fretboard places are filled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ChordCreator.View.StringsFunctionality;
using Xunit;

namespace ChordCreator.Tests
{
    public class ChordCreatorControlTests
    {
        [Fact]
        public void ChosenScaleFormBuildsChordsAndChosenChordIsShown()
        {
            // Building the form reads scales.xml from the current directory, so the folder holding
            // the shipped file must be current first.
            ScalesTests.UseShippedScales();
            using (MainForm form = new MainForm())
            {
                form.Show();
                Func<string, Control> find = name => form.Controls.Find(name, true).Single();
                ComboBox tonic = (ComboBox)find("tonicCmb_");
                ComboBox scale = (ComboBox)find("scaleCmb_");
                CheckedListBox notes = (CheckedListBox)find("notesChkList_");
                ListBox chords = (ListBox)find("chordsLst_");
                StringsControl strings = (StringsControl)find("stringsControl_");

                Assert.Equal("Chord Creator version 0.3.1 beta", form.Text);
                Assert.Equal(7, scale.Items.Count);
                Assert.Equal("C D E F G A B", string.Join(" ", notes.Items.Cast<object>()));
                // String 1 is tuned to E, so fret 2 is Fs, which C major lacks.
                Assert.False(FretboardTests.IsShown(strings, 1, 2));

                tonic.SelectedItem = "D";
                scale.SelectedItem = "Minor (Eolian)";
                Assert.Equal("D E F G A As C", string.Join(" ", notes.Items.Cast<object>()));
                // On the E string fret 6 is As, which is in D minor, and fret 4 is Gs, which is
                // not.
                Assert.True(FretboardTests.IsShown(strings, 1, 6) && !FretboardTests.IsShown(strings, 1, 4));

                ((Button)find("createBtn_")).PerformClick();
                Assert.Equal("", find("chordsTxt_").Text);

                foreach (int index in new[] { 0, 2, 4 })
                    notes.SetItemChecked(index, true);
                ((Button)find("createBtn_")).PerformClick();
                Assert.Equal(new[] { "D,E,F,G,A,As,C", "F,G,A,As,C,D,E", "A,As,C,D,E,F,G" },
                    find("chordsTxt_").Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                Assert.Equal("DFA EGAs FAC GAsD ACE AsDF CEG", string.Join(" ", chords.Items.Cast<object>()));

                // Index 3 is GAsD: frets 3 (G) and 6 (As) are filled, while frets 1 (F) and 5 (A)
                // are not.
                chords.SelectedIndex = 3;
                Assert.True(FretboardTests.IsShown(strings, 1, 3) && FretboardTests.IsShown(strings, 1, 6));
                Assert.False(FretboardTests.IsShown(strings, 1, 1) || FretboardTests.IsShown(strings, 1, 5));
            }
        }
    }
}
