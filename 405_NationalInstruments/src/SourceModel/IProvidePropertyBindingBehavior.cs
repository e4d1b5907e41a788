using NationalInstruments.CommonModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides the moderator that defines a property binding behavior.
    /// </summary>
    public interface IProvidePropertyBindingBehavior
    {
        /// <summary>
        /// Creates the property type moderator.
        /// </summary>
        /// <returns>The moderator.</returns>
        IPropertyTypeModerator CreateModerator();
    }
}
