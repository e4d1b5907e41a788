/*
 * Attaches a position in JS library HTML to compiler messages. The creator stores a PositionRange
 * and builds a JSLibraryHtmlErrorMessage on whichever element receives the message. That message
 * adds the start line and column to the reporting element name.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.VireoTarget.JSLibrary.Compiler;

internal class JSLibraryHtmlErrorMessage : FrontOrBackEndCompilerMessage
{
    internal PositionRange Range { get; }

    public JSLibraryHtmlErrorMessage(Element reportingElement,
        Element buildSpecSource,
        MessageSeverity severity,
        string transformCategory,
        CompilePhase compilePhase,
        MessageDescriptor descriptor,
        string arguments,
        IEnumerable<IMessageAttribute> attributes,
        CompileSpecification specAndQName,
        PositionRange range)
        : base(reportingElement, buildSpecSource, severity, transformCategory, compilePhase, descriptor, arguments, attributes, specAndQName)
    {
        Range = range;
    }

    public override string ReportingElementName
    {
        get
        {
            var locationString = this.Range == PositionRange.Invalid ? string.Empty : ": " + GetLocationString(this.Range.StartDisplayLine, Range.StartDisplayColumn);
            return base.ReportingElementName + locationString;
        }
    }

    private static string GetLocationString(int lineNumber, int columnNumber)
    {
        // Display positions start at 1. A zero or negative line or column gives an empty location,
        // while the caller still adds the ": " separator.
        bool validLineAndColumn = lineNumber >= 1 && columnNumber >= 1;
        // The invariant culture makes number formatting ignore the current UI culture; only the
        // format text comes from resources.
        return validLineAndColumn
            ? string.Format(System.Globalization.CultureInfo.InvariantCulture, global::NationalInstruments.VireoTarget.JSLibrary.Resources.JSLibraryStrings.JSLibraryDocument_HtmlErrorLocationFormat,
                lineNumber,
                columnNumber)
            : string.Empty;
    }
}

internal class JSLibraryHtmlMessageCreator : CompilerMessageCreator
{
    private PositionRange Range { get; }

    public JSLibraryHtmlMessageCreator(
        Element reportingNode,
        Element originatingSource,
        MessageOriginContainer messageOriginContainer,
        MessageSeverity severity,
        string transformCategory,
        CompilePhase compilePhase,
        MessageDescriptor descriptor,
        string arguments,
        IEnumerable<IMessageAttribute> attributes,
        CompileSpecification specAndQName,
        IRedirectMessages redirector,
        PositionRange range)
        : base(reportingNode, originatingSource, messageOriginContainer, severity, transformCategory, compilePhase, descriptor, arguments, attributes, specAndQName, redirector)
    {
        Range = range;
    }

    public override IMessage GetMessage(Element elementOnWhichMessageWillBePlaced)
    {
        // Only the first message argument is kept; LINQ First throws if the argument sequence is
        // empty. The build-spec source is passed as null, and the range is copied from the
        // creator.
        return new JSLibraryHtmlErrorMessage(elementOnWhichMessageWillBePlaced, null, this.Severity, this.Category, this.Phase, this.Descriptor, this.Arguments.First(), this.Attributes, this.CompileSpecification, Range);
    }
}
