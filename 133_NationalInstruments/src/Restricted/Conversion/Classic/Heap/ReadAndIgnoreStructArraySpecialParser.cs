namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    using NationalInstruments.Conversion.Classic.Heap;
    using System.ComponentModel.Composition;

    /// <copydoc cref="ReadAndIgnoreArrayStruct"/>
    [Export("ReadAndIgnoreStructArraySpecialParser", typeof(ISpecialParser)), PartCreationPolicy(CreationPolicy.Shared)]
    internal class ReadAndIgnoreStructArraySpecialParser : ReadAndIgnoreArrayStruct
    {
    }
}
