
/*
 * Declares two internal contracts: one exposes a conversion entry builder for a target, and one
 * lets an object reset its state.
 */
namespace NationalInstruments.Conversion.Classic.Runner
{
    internal interface ITargetConversionEntryBuilderDependency
    {
        ConversionEntryBuilder TargetConversionEntryBuilder
        {
            get;
        }
    }

    internal interface IResetState
    {
        void ResetState();
    }
}
