using NationalInstruments.Annotations;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Interface for setting named control providers
    /// </summary>
    public interface INameControlProviderBinder
    {
        /// <summary>
        /// Identifier
        /// </summary>
        string Identifier { get; }

        /// <summary>
        /// Creates named control providers at edit time
        /// </summary>
        /// <param name="element">Current logical element being evaluated</param>
        /// <param name="dataType">Data type of the element</param>
        /// <returns>Initialized INameControlProvider</returns>
        [CanBeNull]
        INameControlProvider CreateEditTimeProvider([NotNull] Element element, ValriTor dataType);
    }
}
