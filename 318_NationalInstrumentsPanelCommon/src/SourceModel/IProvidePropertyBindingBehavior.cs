using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides a PropertyTypeModerator for a model to inherit.
    /// </summary>
    [StableApi]
    public interface IProvidePropertyBindingBehavior
    {
        /// <summary>
        /// Provides the ability to customize an assignment of a specific type of property on a <see cref="IPanelBindable"/>.
        /// Ex numeric controls use this to set radix and format.
        /// </summary>
        /// <returns>Returns a <see cref="PropertyTypeModerator"/> that will be assigned to a particular <see cref="IPanelBindable"/> </returns>
        PropertyTypeModerator CreateModerator();
    }
}
