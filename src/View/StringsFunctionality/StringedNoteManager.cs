using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ChordCreator.Model;

namespace ChordCreator.View.StringsFunctionality
{
    /// <summary>
    /// Collects places of notes on fred board and joins places of same note on neighbour strings to lines.
    /// </summary>
    internal class StringedNoteManager
    {
        /// <summary>
        /// Line of places of one note, one place per string, in string order.
        /// </summary>
        internal class StringedNoteLine
        {
            private readonly List<Point> noteCenterList_ = new List<Point>();
            private readonly List<ScaleNote> noteList_ = new List<ScaleNote>();

            public StringedNoteLine(Color color)
            {
                Color = color;
            }

            public List<Point> NoteCenterList
            {
                get { return noteCenterList_; }
            }

            public List<ScaleNote> NoteList
            {
                get { return noteList_; }
            }

            public Color Color { get; set; }
        }

        /// <summary>
        /// One place of note on fred board.
        /// </summary>
        private class DrawedNote
        {
            public int StringNumber;
            public int Fret;
            public ScaleNote Note;
            public Color Color;
            public Point Center;
            public bool InLine;
        }

        private readonly List<DrawedNote> drawedNotes_ = new List<DrawedNote>();

        public void AddDrawedNote(int stringNumber, int fret, ScaleNote note, Color color, Point center)
        {
            drawedNotes_.Add(new DrawedNote()
            {
                StringNumber = stringNumber, Fret = fret, Note = note, Color = color, Center = center
            });
        }

        /// <summary>
        /// Get next line of places, that are in no line yet.
        /// </summary>
        /// <returns> null if all places are in lines already </returns>
        public StringedNoteLine GetNextLine()
        {
            DrawedNote current = drawedNotes_.FirstOrDefault(x => !x.InLine);
            if (current == null)
                return null;

            StringedNoteLine line = new StringedNoteLine(current.Color);
            while (current != null)
            {
                current.InLine = true;
                line.NoteCenterList.Add(current.Center);
                line.NoteList.Add(current.Note);

                // Go to nearest by fret place of same note on next string.
                DrawedNote last = current;
                current = drawedNotes_
                    .Where(x => !x.InLine && x.Note == last.Note && x.StringNumber == last.StringNumber + 1)
                    .OrderBy(x => Math.Abs(x.Fret - last.Fret))
                    .FirstOrDefault();
            }
            return line;
        }
    }
}
