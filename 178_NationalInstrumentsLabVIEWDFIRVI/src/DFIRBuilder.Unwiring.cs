/*
 * A private static helper that removes a DFIR method call by handing it to its own
 * UnwireAndDestroy.
 */
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using MethodCall = NationalInstruments.LabVIEW.DFIR.MethodCall;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    public partial class DFIRBuilder : IVirtualInstrumentVisitor, IElementVisitor
    {
        private static void UnwireAndDestroyMethodCall(MethodCall t)
        {
            // No null check comes first, so a null t throws NullReferenceException here.
            t.UnwireAndDestroy();
        }
    }
}
