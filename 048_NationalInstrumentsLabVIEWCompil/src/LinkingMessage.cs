/*
 * A diagnostic message that also records the name it tried to link to, the file that name belongs
 * to, and the file that reported the message.
 */
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Modeling;
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.Compiler
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class LinkingMessage : Message
    {
        internal LinkingMessage(SourceModel.Modeling.Element reportingElement, MessageSeverity severity, String category, int code, SourceFile reportingFile, QualifiedName targetName, SourceFile targetFile, params String[] arguments)
            : base(reportingElement, severity, category, code, arguments)
        {
            TargetName = targetName;
            TargetFile = targetFile;
            ReportingFile = reportingFile;
        }

        public QualifiedName TargetName
        { get; private set; }

        public SourceFile TargetFile
        { get; private set; }

        public SourceFile ReportingFile
        { get; private set; }

        public override SourceModel.Modeling.Element HintElement
        {
            // Points the hint at the target file instead of the reporting element; the hint is
            // null when no target file was given.
            get { return TargetFile; }
        }
    }
}
