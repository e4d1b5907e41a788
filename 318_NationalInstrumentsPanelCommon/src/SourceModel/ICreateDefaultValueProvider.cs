using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// An owner of panel controls that gives the default values of the controls it holds (an array's element takes
    /// the array's default element value, a cluster's field the cluster's default value of that field); the controls
    /// of other owners give their own.
    /// </summary>
    public interface ICreateDefaultValueProvider
    {
        /// <summary>
        /// Gets the default value of a control this owner holds.
        /// </summary>
        /// <param name="child">The control.</param>
        /// <returns>The default value's provider, or null when this owner gives none for the control.</returns>
        IDefaultValueProvider GetDefaultValueProviderForChild(UIModel child);
    }
}
