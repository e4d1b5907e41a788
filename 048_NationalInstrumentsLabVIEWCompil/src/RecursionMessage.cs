/*
 * A diagnostic message that carries a list of VIs, exposed as Cycle, alongside the base message
 * data.
 */
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.Compiler
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class RecursionMessage : Message
    {
        public RecursionMessage(SourceModel.Modeling.Element reportingElement, MessageSeverity severity, String category, int code,
            List<VirtualInstrument> cycle, params String[] arguments)
            : base(reportingElement, severity, category, code, arguments)
        {
            // Stores the caller's list itself, not a copy, so later changes to that list show
            // through Cycle.
            Cycle = cycle;
        }

        public List<VirtualInstrument> Cycle { get; private set; }
    }
}
