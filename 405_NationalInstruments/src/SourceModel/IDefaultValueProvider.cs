namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Gives a bindable control's default value (the value its data starts with) and its current value, and tells
    /// observers when the default changes; a control's binding (a data item, a cluster field, an array viewer's
    /// element) provides it.
    /// </summary>
    public interface IDefaultValueProvider
    {
        /// <summary>Gets or sets the default value.</summary>
        object DefaultValue { get; set; }

        /// <summary>Gets whether <see cref="ResetToDefault"/> can be called.</summary>
        bool CanResetToDefault { get; }

        /// <summary>Sets the current value back to the default value.</summary>
        void ResetToDefault();

        /// <summary>Gets the current value.</summary>
        object CurrentValue { get; }

        /// <summary>Gets whether a current value is set.</summary>
        bool CurrentValueIsSet { get; }

        /// <summary>Registers an observer told when the default value changes.</summary>
        /// <param name="observer">The observer.</param>
        void RegisterForDefaultValueChanges(IModelObserver observer);
    }
}
