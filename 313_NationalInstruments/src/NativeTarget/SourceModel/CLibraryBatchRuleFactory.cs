/*
 * Registers CLibraryBatchRule as a batch rule for ComponentDefinition transactions through the
 * exported rule factory.
 */
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace  NationalInstruments.NativeTarget.SourceModel
{
    [ExportBatchRuleFactory(typeof(ComponentDefinition))]
    internal sealed class CLibraryBatchRuleFactory : BatchRuleFactory<CLibraryBatchRule>
    { }
}
