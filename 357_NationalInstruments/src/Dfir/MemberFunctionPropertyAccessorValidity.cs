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

        // The names the common model (NationalInstruments.MocCommon) gives these validities: its member functions
        // check themselves with the PropertyAccessor... names, and its semantic analysis reads them under the others,
        // each reporting the message of the validity it stands for.
        NotAnAccessor = NotEvaluated,
        PropertyAccessorOk = NotEvaluated,
        PropertyAccessorUnresolved = NotValidDueToUnsetSignature,
        NotOnDisk = NotValidDueToUnsetSignature,
        NotInClassHierarchy = NotValidDueToClassPlacement,
        PropertyAccessorBadErrorTerminal = NotValidDueToErrorPlacement,
        AccessorInErrorHierarchy = NotValidDueToErrorPlacement,
        PropertyAccessorBadParameterCount = NotValidDueToReadWriteCardinality,
        AccessorInBothHierarchies = NotValidDueToReadWriteCardinality,
        PropertyAccessorUnmatchedUnderspecifiedDynamicThrallingInstance = NotValidDueToStaticInstanceOutputOnDynamicMethod,
        AccessorHierarchyNotInstanceOutputDispatch = NotValidDueToStaticInstanceOutputOnDynamicMethod,
        PropertyAccessorBadThrallingOrder = NotValidDueToInstanceThralling,
        PropertyAccessorUnmatchedThrallingInstance = NotValidDueToInstanceThralling,
        AccessorInASuppressedDispatchHierarchy = NotValidDueToInstanceThralling,
        PropertyAccessorOkIsRead = ValidGetter,
        IsGetterAccessor = ValidGetter,
        PropertyAccessorOkIsWrite = ValidSetter,
        IsSetterAccessor = ValidSetter,
    }
}
