namespace ChordCreator.Model
{
    /// <summary>
    /// Chord of scale notes, i.e. notes with their degrees inside the scale.
    /// </summary>
    class ChordScale : ChordBase<ScaleNote>
    {
        public ChordScale(ScaleNote[] notes) : base(notes) { }
    };
}
