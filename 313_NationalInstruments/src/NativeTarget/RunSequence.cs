namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Default weightings (TargetModelAttribute's defaultDefaultWeighting) of this target's exports, by when they run.
    /// </summary>
    public static class RunSequence
    {
        /// <summary>
        /// After the classic target: the weighting the composition cache records for the native target's external code service (314).
        /// </summary>
        public const int AfterClassicTarget = 0;
    }
}
