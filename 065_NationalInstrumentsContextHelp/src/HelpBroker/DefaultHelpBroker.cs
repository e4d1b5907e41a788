/*
 * Default broker for the empty domain, registered with the configuration item '*,Html', so its
 * wildcard namespace matches every help id and supplies the content type Html. It fetches content
 * on the background thread from the data source that matches SourceInfo, then runs dynamic
 * processing of that content on the UI thread. It reads nothing from the element, resolves every
 * annotation to an empty string and never asks for new help while the mouse moves within an
 * element.
 */
using System;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using System.Windows.Threading;
using NationalInstruments.ContextHelp.HelpContent;

namespace NationalInstruments.ContextHelp.HelpBroker
{
    [Export(typeof(IHelpBroker))]
    [Name("DefaultHelpBroker")]
    [DomainId("")]
    [ConfigurationItems("*,Html")]
    public class DefaultHelpBroker : BaseHelpBroker
    {
        public override void ProcessElement(Point mousePositionWithinElement)
        {
        }

        public override IHelpContent GetAndProcessHelp()
        {
            var dataSource = GetDataSource(SourceInfo);
            var helpContent = dataSource.RetrieveHelpContent(SourceInfo);

            DoWorkInUIThread((Action)(() =>
                                 {
                                     ProcessHelpContent(helpContent);
                                 }));

            return helpContent;
        }

        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "annotationString", Justification = "Appropriate cases can be added easily.")]
        public override string GetValueForAnnotation(Annotation annotation)
        {
            var annotationType = annotation.AnnotationName;
            return string.Empty;
        }

        public override bool IsNewHelpNeeded(Point oldMousePosition, Point newMousePosition)
        {
            return false;
        }
    }
}
