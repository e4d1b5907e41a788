namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines the contract for "RadioButtonSelector".
    /// </summary>
    public interface IRadioButtonSelectorModel : IEnumSelectorModel
    {
        /// <summary>
        /// Flag that indicates whether names of choices in an <see cref="IRadioButtonSelectorModel"/> can be modified.
        /// </summary>
        /// <remarks>
        /// By default, names of choices in an <see cref="IRadioButtonSelectorModel"/> are linked to values, for example,
        /// enum names. This means that if the enum value name is changed, the selector item name is also renamed.
        /// Conversely, renaming a choice in a <see cref="IRadioButtonSelectorModel"/> will cause the enum value name to be renamed.
        /// These names can be decoupled by setting this flag to <c>true</c>. When decoupled, a choice in the selector can have a different name 
        /// from the value name. In this case, renaming the selector item will not cause the value name to be renamed, and vice versa.
        /// </remarks>
        bool AllowDifferentText { get; set; }
    }
}
