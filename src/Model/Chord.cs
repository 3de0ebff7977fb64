namespace ChordCreator.Model
{
    /// <summary>
    /// Chord assotiated with particular scale, i.e. collection of string of notes, that can play inside the scale.
    /// </summary>
    class Chord : ChordBase<Note>
    {
        public Chord(Note[] notes) : base(notes) { }
    };
}
