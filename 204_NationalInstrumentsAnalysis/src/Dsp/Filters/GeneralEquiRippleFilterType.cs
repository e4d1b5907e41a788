namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Written new (no part held it): the kind of filter that <see cref="EquiRippleGeneralFilter"/> designs. The tree
    /// names none of its members.
    /// </summary>
    public enum GeneralEquiRippleFilterType
    {
    }
}
