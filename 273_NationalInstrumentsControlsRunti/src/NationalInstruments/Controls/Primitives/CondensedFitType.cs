namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// How a fit-scale-once call fits an axis to its data: loosely (to round values, the diagram nodes' default) or
    /// exactly.
    /// </summary>
    public enum CondensedFitType
    {
        AutoFit,
        Exact,
    }
}
