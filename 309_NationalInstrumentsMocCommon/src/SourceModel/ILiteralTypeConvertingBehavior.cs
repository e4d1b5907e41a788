using NationalInstruments.Annotations;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Literal Type Converting Behavior Type Mapper
    /// </summary>
    public interface ILiteralTypeConvertingBehavior : ILiteralBehavior, IModelFacade
    {
        /// <summary>
        /// Tries to convert this literal behavior to the indicated type and returns the converted data if successful.
        /// </summary>
        /// <param name="destinationType">Type to convert to</param>
        /// <returns>The succesfully converted value; <see langword="null"/> otherwise.</returns>
        [CanBeNull]
        object TryConvertData(ValriTor destinationType);
    }
}
