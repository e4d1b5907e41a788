namespace NationalInstruments.Dfir
{
    /// <summary>
    /// NotEvaluated is zero, so a default value means not yet checked; only ValidGetter and
    /// ValidSetter are valid states.
    /// </summary>
    public enum MemberFunctionPropertyAccessorValidity
    {
        NotEvaluated = 0,
        NotValidDueToClassPlacement = 1,
        NotValidDueToErrorPlacement = 2,
        NotValidDueToReadWriteCardinality = 3,
        NotValidDueToUnsetSignature = 4,
        NotValidDueToStaticInstanceOutputOnDynamicMethod = 5,
        NotValidDueToInstanceThralling = 6,
        ValidGetter = 7,
        ValidSetter = 8,
    }
}
