namespace ChordCreator.Model
{
    /// <summary>
    /// Twelve notes of chromatic scale in their order (s - sharp).
    /// </summary>
    internal enum Note
    {
        C, Cs, D, Ds, E, F, Fs, G, Gs, A, As, B
    }
}
