namespace NationalInstruments.LabVIEW.VI.Designer
{
    /// <summary>
    /// Provides a view on the generic IPropertyCommand interface.
    /// </summary>
    public interface IPropertyCommandView
    {
        /// <summary>
        /// Returns a flag indicating checked state of the command.
        /// </summary>
        bool IsChecked { get; }

        /// <summary>
        /// Exposes target IPropertyCommand.
        /// </summary>
        IPropertyCommand Command { get; }

        /// <summary>
        /// Returns menu text.
        /// </summary>
        string MenuText { get; }

        /// <summary>
        ///  Set the target of the command to the Control element.
        /// </summary>
        /// <param name="target">Control item got selected.</param>
        void SetTarget(PropertyCommandTarget target);

        /// <summary>
        /// Flag indicating the command can be applied to the specified property target.
        /// </summary>
        /// <param name="target">Current property command target.</param>
        bool AppliesToProperty(PropertyCommandTarget target);
    }
}
