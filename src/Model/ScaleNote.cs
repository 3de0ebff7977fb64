/*
 * Immutable pair of a chromatic Note and its 1-based degree within a concrete scale.
 */
namespace ChordCreator.Model
{
    /// <summary>
    /// Note with its number (degree) inside the scale.
    /// </summary>
    internal class ScaleNote
    {
        private readonly int degree_;
        private readonly Note note_;

        public ScaleNote(int degree, Note note)
        {
            degree_ = degree;
            note_ = note;
        }

        public int Degree
        {
            get { return degree_; }
        }

        public Note Note
        {
            get { return note_; }
        }

        /// <summary>
        /// Prints only the note name, so list boxes show e.g. Fs with no degree.
        /// </summary>
        public override string ToString()
        {
            return note_.ToString();
        }
    }
}
