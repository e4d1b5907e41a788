namespace NationalInstruments.VI.Dfir
{
    /// <summary>What should be the justification of the text inside the dialog box.</summary>
    public enum ThreeButtonDialogJustification
    {
        /// <summary>Left justified.</summary>
        Left,
        /// <summary>Center justified.</summary>
        Center,
        /// <summary>Right justified.</summary>
        Right
    }
}
