/*
 * Extends the controller comparer's basic matching symbols with the model name and vendor name, so
 * these two properties join whatever symbols the base comparer adds first.
 */
namespace NationalInstruments.Restricted.Pxi.Platform.SystemManagement
{
    internal class PxiGenericControllerMatchComparer : PxiControllerMatchComparer
    {
        protected override void AddBasicMatchingSymbols(NationalInstruments.SourceModel.ISystemModelContent content, System.Collections.Generic.ISet<NationalInstruments.SourceModel.DynamicPropertySymbol> symbolSet)
        {
            base.AddBasicMatchingSymbols(content, symbolSet);
            symbolSet.Add(NationalInstruments.SystemModel.Symbols.ModelName);
            symbolSet.Add(NationalInstruments.SystemManagement.DiscoverySymbols.VendorName);
        }
    }
}
