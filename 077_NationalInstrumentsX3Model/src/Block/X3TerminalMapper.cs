/*
 * Maps terminals for documents whose model definition type is X3VIDocument, exported as the
 * project's ITerminalMapper service. Both overrides hand the work to the base class's
 * MapTerminalsCore and differ only in the reason they pass, with the final argument true in each.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;

namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// ITerminalMapper for the X3VIDocument.
    /// </summary>
    [ExportProjectService("NationalInstruments.SourceModel.Modeling.ITerminalMapper")]
    [BindsToModelDefinitionType("X3VIDocument")]
    public class X3TerminalMapper : TerminalMapper
    {
        public override IEnumerable<Mapping<Terminal>> MapTerminalsForRelink(IEnumerable<Terminal> fromTerminals, IEnumerable<Terminal> toTerminals)
        {
            // A relink is mapped with the PasteOrDrag reason, so it pairs terminals the same way a
            // pasted or dragged block would.
            return MapTerminalsCore(fromTerminals, toTerminals, TerminalMapperReason.PasteOrDrag, true);
        }

        public override IEnumerable<Mapping<Terminal>> MapTerminalsForReplace(IEnumerable<Terminal> fromTerminals, IEnumerable<Terminal> toTerminals)
        {
            return MapTerminalsCore(fromTerminals, toTerminals, TerminalMapperReason.Replace, true);
        }
    }
}
