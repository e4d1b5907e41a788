using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Public interface for enum behavior
    /// </summary>
    public interface IEnumBehavior : ILiteralBehavior, IModelFacade
    {
        /// <summary>
        /// Adds a new enum constant
        /// </summary>
        /// <param name="info">new enum constant</param>
        void AddEnumConstantInfo(EnumConstantInfo info);
    }
}
