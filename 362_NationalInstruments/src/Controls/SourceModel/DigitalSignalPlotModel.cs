using System;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xml = System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Represents an individual signal in a <see cref="DigitalPlotModel"/>
    /// </summary>
    public class DigitalSignalPlotModel : PlotBaseModel, IDigitalPlotModel, IXamlGenerable
    {
        /// <summary>
        /// Name of an individual digital signal element in a digital plot
        /// </summary>
        public const string PlotName = "DigitalSignalPlot";

        /// <summary>
        /// Intended for serializer creation only
        /// </summary>
        [XmlParserFactoryMethod(PlotName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static DigitalSignalPlotModel Create(IElementCreateInfo info)
        {
            DigitalSignalPlotModel ret = new DigitalSignalPlotModel();
            ret.Init(info);
            return ret;
        }

        #region Naming

        //For registration of factory
        //ie the Xml::XName used to deserialize...

        /// <summary> The xml element name of this element </summary>
        public sealed override Xml::XName XmlElementName { get { return Xml::XName.Get(PlotName, FrontPanelNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// A single static service is shared by every signal; its dictionary keys come from
        /// MakeDictionaryKeyName.
        /// </summary>
        private static readonly ElementLocalizableContentService _localizableContentService = new ElementLocalizableContentService(new Func<Element, string>(MakeDictionaryKeyName));

        /// <summary>
        /// This cast throws if the owner is some other element type. It yields null when there is
        /// no owner yet, which HasRenderersSet checks for.
        /// </summary>
        private DigitalPlotModel Parent { get { return (DigitalPlotModel)Owner; } }

        /// <summary>
        /// Gets the Digital Plot
        /// </summary>
        DigitalPlotModel IDigitalPlotModel.Plot
        {
            get { return Parent; }
        }
        /// <summary>
        /// Gets the Digital Plot Renderer for the signals
        /// </summary>
        DigitalPlotRendererModel IDigitalPlotModel.Renderer
        {
            // Signals expose the parent plot's shared SignalRenderer, so changing it affects every
            // signal in that plot at once.
            get { return Parent.SignalRenderer; }
        }
        /// <summary>
        /// Gets the signal renderer stroke
        /// </summary>
        SMBrush IDigitalPlotModel.DefaultStroke
        {
            // Opaque ARGB 255, 50, 205, 50. A new brush is created on every read.
            get { return new SMSolidColorBrush(0xFF, 0x32, 0xCD, 0x32); }
        }
        /// <summary>
        /// Indicates whether renderers have been assigned to this model.
        /// </summary>
        bool IDigitalPlotModel.HasRenderersSet()
        {
            // A detached signal, with no parent, reports that no renderers are set instead of
            // throwing.
            return Parent != null && Parent.HasRenderersSet();
        }

        /// <summary>
        /// Exposes services from subelements and itself to elements from outside
        /// </summary>
        /// <typeparam name="T">Type to get the service for</typeparam>
        /// <returns>Service, wrapped in QueryResult class</returns>
        public override Core.QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                return new Core.QueryResult<T>(_localizableContentService as T);
            }

            return base.QueryService<T>();
        }

        private static string MakeDictionaryKeyName(Element element)
        {
            var info = (DigitalSignalPlotModel)element;
            var plot = (DigitalPlotModel)element.Owner;
            // The localization key is the signal's position in its plot, so reordering signals
            // changes their keys. A signal not found in Signals gets the key "-1".
            return plot.Signals.IndexOf(info).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion Naming

        /// <summary>
        /// Gets the XamlGeneration helper.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new DigitalSignalPlotXamlHelper(); }
        }

        private class DigitalSignalPlotXamlHelper : PlotBaseXamlHelper
        {
            /// <summary>
            /// Xaml type to generate
            /// </summary>
            public override Type ControlType { get { return typeof(DigitalSignalPlot); } }
        }
    }
}
