using System.Text;

namespace ChordCreator.Model
{
    /// <summary>
    /// Base class for different chords.
    /// </summary>
    /// <typeparam name="T"> Notes type.</typeparam>
    internal class ChordBase<T>
    {
        protected readonly T[] notes_;
        /// <summary>
        /// Ganitor (getter) for chord`s notes.
        /// </summary>
        public T[] Notes
        {
            get { return notes_; }
        }

        public ChordBase(T[] notes)
        {
            notes_ = notes;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (T note in notes_)
            {
                builder.Append(note);
            }
            return builder.ToString();
        }
    }
}
