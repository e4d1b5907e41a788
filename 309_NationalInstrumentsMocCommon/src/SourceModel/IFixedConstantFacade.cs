using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    // Written new (no part declares it): marks the facade of a fixed (solo, childless) constant (FixedConstantFacade);
    // a literal takes its facade from it before its behavior, and a type definition with one is not a plain type.

    /// <summary>
    /// The facade of a fixed constant.
    /// </summary>
    public interface IFixedConstantFacade : IModelFacade
    {
    }
}
