using System;
using System.Collections.Generic;

namespace ChordCreator.Model
{
    /// <summary>
    /// Represents a scale (set of notes called tonic).
    /// </summary>
    internal class Scale
    {
        private readonly Note tonic_;
        private List<Note> scaleNotes_;

        public Scale(string tonic)
        {
            tonic_ = (Note)Enum.Parse(typeof(Note), tonic);
        }

        public Scale(Note tonic)
        {
            tonic_ = tonic;
        }

        /// <summary>
        /// Tonic of scale (1 note). Application of scale - generation of music of tonic's tones.
        /// </summary>
        public Note Tonic
        {
            get { return tonic_; }
        }

        /// <summary>
        /// Generates default chromatic scale (without mode, beginning with specified tonic).
        /// </summary>
        public Note[] GenerateChromaticScale()
        {
            List<Note> chromScale = new List<Note>();
            Note note = tonic_;
            chromScale.Add(note);
            while (note != Note.B)
            {
                note++;
                chromScale.Add(note);
            }
            note = Note.C;
            while (note != tonic_)
            {
                chromScale.Add(note);
                note++;
            }
            return chromScale.ToArray();
        }

        /// <summary>
        /// Set notes that "created" concrete style out of other possible placings.
        /// </summary>
        /// <param name="notes">Notes from major, minor or another mode.</param>
        public void SetConcreteScale(List<Note> notes)
        {
            scaleNotes_ = notes;
        }

        /// <summary>
        /// Get notes set by SetConcreteScale(), but with associated numbers (degrees).
        /// </summary>
        public ScaleNote[] GetConcreteScale()
        {
            List<ScaleNote> scaleNotes = new List<ScaleNote>();
            for (int i = 0; i < scaleNotes_.Count; i++)
            {
                scaleNotes.Add(new ScaleNote(i + 1, scaleNotes_[i]));
            }
            return scaleNotes.ToArray();
        }
    }
}
