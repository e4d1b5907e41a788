namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Ring Selector Model.
    /// </summary>
    public interface IRingSelectorModel : ISelectorSupportsUndefinedValueModel
    {
        /// <summary>
        /// Flag that indicates whether values of choices in an <see cref="IRingSelectorModel"/> that is not 
        /// <see cref="ValriTor.Enum"/> UInt8 can be modified.
        /// </summary>
        /// <remarks>
        /// By default, values of choices in an <see cref="IRingSelectorModel"/> are sequential. This means that, for example, for a ring with 2 items, 
        /// values of the two choices will be 0 and 1. These values can be changed by setting this flag to <c>true</c>. 
        /// When a choice value is modified, only the displayed value is changed. 
        /// The value output by the Ring control on the runtime panel will remain unchanged.
        /// </remarks>
        bool AllowNonSequentialValues { get; set; }

        /// <summary>
        /// Value width for Numeric Ring.
        /// </summary>
        double NumericValueWidth { get; set; }

        /// <summary>
        /// Describes whether the selector infos are fixed to particular names and values.
        /// When this value is <c>true</c>, <see cref="SelectorInfos"/> cannot be modified.
        /// </summary>
        bool HasFixedValuesAndNames { get; }
    }
}
