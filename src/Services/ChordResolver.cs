/*
 * Takes a chord shape given as scale degrees and rebuilds it starting on every degree of a scale,
 * returning both ChordScale objects and a text table. The constructor reads the scale's numbered
 * notes only once, so SetConcreteScale must already have been called on the Scale, and later
 * changes to the Scale are not seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ChordCreator.Model;

namespace ChordCreator.Services
{
    /// <summary>
    /// Resolves what chord we`re having in list of given notes.
    /// </summary>
    internal class ChordResolver
    {
        private Scale scale_;
        private ScaleNote[] scaleNotes_;

        public ChordResolver(Scale scale)
        {
            scale_ = scale;
            scaleNotes_ = scale_.GetConcreteScale();
        }

        public string FormOutput(List<ScaleNote> notes, out List<ChordScale> list)
        {
            list = new List<ChordScale>();
            StringBuilder builder = new StringBuilder();

            // Get degres of chord
            var degrees = from x in notes
                          select x.Degree;

            // Init dictionary with chord from each possibly tonic
            var chords = new Dictionary<Note, List<ScaleNote>>();

            // One column per scale degree; a note repeated in the scale would make chords.Add
            // throw for a duplicate key.
            for (int i = 0; i < scaleNotes_.Count(); i++)
            {
                // Create chord from next tonic
                List<ScaleNote> chord = GenerateChordFromTonic(i + 1, degrees);
                list.Add(new ChordScale(chord.ToArray()));
                // Put it to dictionary with this tonic as key.
                chords.Add(scaleNotes_[i].Note, chord);
            }

            // Iterate through notes in chord (go by horisontal)
            for (int i = 0; i < degrees.Count(); i++)
            {
                foreach (Note note in chords.Keys)
                {
                    // Row i holds the i-th chord tone of every rotated chord.
                    Note noteForOutput = chords[note][i].Note;

                    builder.Append(noteForOutput);
                    builder.Append(',');
                }
                // Drops the comma after the last column.
                builder.Remove(builder.Length - 1, 1);
                builder.AppendLine();
            }
            // Done.
            return builder.ToString();
        }

        private List<ScaleNote> GenerateChordFromTonic(int startDegree, IEnumerable<int> chordForm)
        {
            List<ScaleNote> chord = new List<ScaleNote>();
            foreach(int curDeg in chordForm)
            {
                // Shifts the 1-based chord degree by the start, e.g. in a 7-note scale degree 3
                // from start 6 gives 8, wrapped to 1; one subtraction only covers sums up to twice
                // the scale size.
                int currentDegree = (curDeg - 1) + startDegree;
                if(currentDegree > scaleNotes_.Count())
                {
                    currentDegree -= scaleNotes_.Count();
                }
                chord.Add(GetScaleNoteByDegree(currentDegree));
            }
            return chord;
        }

        private ScaleNote GetScaleNoteByDegree(int degree)
        {
            return new ScaleNote(degree, scaleNotes_[degree - 1].Note);
        }
    }
}
