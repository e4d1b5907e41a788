using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Runtime.Serialization;
using System.Windows;
using NationalInstruments.ContextHelp;
using NationalInstruments.ContextHelp.ConfigurationSettings;
using NationalInstruments.ContextHelp.HelpBroker;
using NationalInstruments.ContextHelp.HelpContent;
using NationalInstruments.ContextHelp.HelpDataSource;
using NationalInstruments.ContextHelp.Overridables;

namespace NationalInstruments.ContextHelp.Tests
{
    /// <summary>
    /// Composes the context-help parts the way the program's composition host does (MEF exports and imports), with
    /// the plug-ins a host hands in: data sources and domain brokers. Mono has no WPF binding, so the framework's
    /// constructor (its HelpId listener binds through WPF) is skipped and its defaults are set as the constructor sets them,
    /// but for the domain: the default generator climbs the WPF tree, so the host's generator here reads the element's own.
    /// </summary>
    internal static class ContextHelpHost
    {
        public static ContextHelpFramework Compose(params Type[] plugIns)
        {
            var types = new Type[plugIns.Length + 3];
            types[0] = typeof(ContextHelpConfigurationManager);
            types[1] = typeof(HelpBrokerFactory);
            types[2] = typeof(HelpDataSourceFactory);
            plugIns.CopyTo(types, 3);
            var container = new CompositionContainer(new TypeCatalog(types));

            var framework = (ContextHelpFramework)FormatterServices.GetUninitializedObject(typeof(ContextHelpFramework));
            GC.SuppressFinalize(framework);
            framework.HelpIdGenerator = new DefaultHelpIdGenerator();
            framework.DomainIdGenerator = new ElementDomainIdGenerator();
            framework.ElementHasHelp = new DefaultElementSupportsContextHelp();
            container.ComposeExportedValue(framework);
            container.SatisfyImportsOnce(framework);
            return framework;
        }

        public static DependencyObject Element(string helpId, string domainId = null)
        {
            var element = new DependencyObject();
            if (helpId != null)
            {
                AttachedProperties.SetHelpId(element, helpId);
            }
            if (domainId != null)
            {
                AttachedProperties.SetDomainId(element, domainId);
            }
            return element;
        }

        /// <summary>
        /// Gets the element's help as the framework does when the pointer rests on it: its lookup of the broker, then
        /// the default broker's fetch (data source by format, then the annotations). The fetch runs here on the test's
        /// thread: Mono's dispatcher has no BeginInvoke(Delegate, object[]), through which the worker reaches the UI
        /// thread. Null when no broker answers.
        /// </summary>
        public static RichTextHelpContent FetchHelp(this ContextHelpFramework framework, DependencyObject element)
        {
            var broker = (BaseHelpBroker)framework.GetHelpBroker(element);
            if (broker == null)
            {
                return null;
            }
            var helpContent = framework.DataSourceFactory.GetHelpDataSource(broker.SourceInfo).RetrieveHelpContent(broker.SourceInfo);
            broker.ProcessHelpContent(helpContent);
            return (RichTextHelpContent)helpContent;
        }

        public static string Title(this RichTextHelpContent content)
        {
            return ((Tuple<string, string, string>)content.HelpContent).Item1;
        }

        public static string LongHelp(this RichTextHelpContent content)
        {
            return ((Tuple<string, string, string>)content.HelpContent).Item2;
        }
    }

    /// <summary>
    /// A host's domain id generator (the interface is the host's to implement): the element's own DomainId.
    /// </summary>
    public class ElementDomainIdGenerator : IDomainIdGenerator
    {
        public string FindDomainId(DependencyObject element)
        {
            return AttachedProperties.GetDomainId(element);
        }
    }

    /// <summary>
    /// A help data source as a host exports one: its text names where it was asked to look, so a test sees which
    /// location, format and help id the configuration resolved.
    /// </summary>
    public abstract class RecordingDataSource : BaseDataSource
    {
        protected override IHelpContent RetrieveHelp(HelpSourceInfo sourceInfo, params object[] optionalParameters)
        {
            return new RichTextHelpContent(Tuple.Create(
                GetType().Name + "|" + sourceInfo.HelpLocation + "|" + sourceInfo.HelpFormat + "|" + sourceInfo.HelpId,
                "Wire <span data-annotation=\"Port\" data-parameter=\"A\">port</span> to the motor.",
                "Ctrl+H"));
        }
    }

    [Export(typeof(IHelpDataSource))]
    [ContentType("Html")]
    public class HtmlSource : RecordingDataSource
    {
    }

    [Export(typeof(IHelpDataSource))]
    [ContentType("RichText")]
    public class RichTextSource : RecordingDataSource
    {
    }

    /// <summary>
    /// A domain's broker: fetches as the default broker does and fills annotations with their name and parameter.
    /// </summary>
    public abstract class DomainBroker : DefaultHelpBroker
    {
        public override string GetValueForAnnotation(Annotation annotation)
        {
            return GetType().Name + ":" + annotation.AnnotationName + "=" + annotation.AnnotationParameter + ">";
        }
    }

    [Export(typeof(IHelpBroker))]
    [Name("LegoBroker")]
    [DomainId("Lego")]
    [ConfigurationItems("Lego.*, richtext,blocks")]
    public class LegoBroker : DomainBroker
    {
    }

    [Export(typeof(IHelpBroker))]
    [Name("MotorBroker")]
    [DomainId("Lego")]
    [ConfigurationItems("Lego.Blocks.Motor.*")]
    [ConfigurationItems("Lego.Blocks.Motor.Large,Html,large")]
    public class MotorBroker : DomainBroker
    {
    }
}
