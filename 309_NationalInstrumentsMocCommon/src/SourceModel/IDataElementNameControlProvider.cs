using NationalInstruments.Annotations;
using NationalInstruments.Controls;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Interface for providing INameControlProviderProxy
    /// </summary>
    public interface IDataElementNameControlProvider
    {
        /// <summary>
        /// The INameControlProviderProxy
        /// </summary>
        [NotNull]
        INameControlProviderProxy NameControlProviderProxy { get; }
    }
}
