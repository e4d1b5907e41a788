/*
 * Hosts a probe view built from a control model. The factories construct it with the composition
 * host and the element info, then call CreateView once they have a model and a type. ConstructView
 * edits the model inside one transaction. It makes the control an indicator, hides the type label
 * when there is no name provider, sets minimum sizes for Booleans, widens every nested array
 * viewer to fit its index display, and copies a hyperlink's value into its content. It then
 * generates XAML, loads that XAML back into a live element and wraps it in a ScrollViewer.
 * CreateView binds the view to a value converter and raises PropertyChanged so listeners pick up
 * the new View.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Presentation;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DependencyAnalysis;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides a LabVIEW control based probe
    /// </summary>
    public class LVControlDataView : DataViewerContainer, INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies the XAML skinning resources used when the control's XAML is generated.
        /// </summary>
        private readonly ICompositionHost _host;
        
        /// <summary>
        /// Assigned by CreateView and then edited and serialized by ConstructView.
        /// </summary>
        private VisualModel _control;
        private IDataElementInfo _info;
        /// <summary>
        /// IsSlider compares parsed XAML type names exactly against these ten numeric slider
        /// variants.
        /// </summary>
        private readonly string[] _sliderTypeNames = { "SliderDouble", "SliderSingle", "SliderInt64", "SliderInt32", "SliderInt16", "SliderInt8", "SliderUInt64", "SliderUInt32", "SliderUInt16", "SliderUInt8" };

        /// <summary>
        /// Initializes a new instance of the <see cref="LVControlDataView" /> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="info">The data element information.</param>
        /// <exception cref="System.ArgumentNullException">host</exception>
        public LVControlDataView(ICompositionHost host, IDataElementInfo info)
        {
            // Both arguments are required; a null argument fails construction here, before any
            // view exists.
            Verifier.VerifyArgumentIsNotNull(host, "host");
            Verifier.VerifyArgumentIsNotNull(info, "info");

            _host = host;
            _info = info;
        }

        /// <summary>
        /// Creates the view.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="type">The type.</param>
        public void CreateView(VisualModel control, ValriTor type)
        {
            // This field must be assigned before ConstructView runs, because ConstructView reads
            // and edits it.
            _control = control;
            ActualView = ConstructView(type);
            // A Binding with no Path binds to the view's DataContext itself; the converter turns
            // that value into a data item using the stored info and type.
            View.SetBinding(DataCaptureHelper.DataElementProperty, new Binding()
            {
                Mode = BindingMode.OneWay,
                Converter = new ValueToDataItemConverter(_info, type)
            });
            // This lets anything bound to View refresh, which matters when CreateView runs later
            // from an async initializer.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(View)));
        }

        private PlatformVisual ConstructView(ValriTor type)
        {
            NameControlProviderProxy nameControlProviderProxy = null;
            // All model edits are grouped in one ModelToView transaction and committed together
            // before the XAML is generated.
            using (IActiveTransaction transaction = _control.TransactionManager.BeginTransaction("Add control", TransactionPurpose.ModelToView))
            {
                // The control is switched to indicator directionality so the probe displays the
                // value.
                _control.SetDirectionality(NationalInstruments.SourceModel.Directionality.Indicator);
                if (_control is IONameControlModel inameControl)
                {
                    // Only set for name/control pairs where the model is directly set on the control
                    // (clusters, array viewers, graphs, etc) 
                    nameControlProviderProxy = _info.QueryService<IDataElementNameControlProvider>().FirstOrDefault()
                        ?.NameControlProviderProxy;
                    // A name provider found here is attached to the ScrollViewer later, so the
                    // type label is hidden only when no provider exists.
                    if (nameControlProviderProxy == null)
                    {
                        // Only hide if the name control is otherwise not visible at all
                        inameControl.ShowType = false;
                    }
                }

                // Boolean controls get a 16 by 16 minimum size.
                if (type.IsBoolean())
                {
                    _control.MinWidth = 16f;
                    _control.MinHeight = 16f;
                }

                // The list works as a queue for a breadth-first walk. Only children that are array
                // viewers or clusters are queued, so a cluster holding an array holding a cluster
                // holding an array reaches both arrays, while other children are skipped.
                if ((_control is ArrayViewerModel) || (_control is ClusterModel))
                {
                    var elements = new List<IViewElement>();
                    elements.Add(_control);
                    while (elements.Any())
                    {
                        var element = elements.First();
                        elements.Remove(element);
                        elements.AddRange(element.GetChildren().OfType<ArrayViewerModel>().Cast<IViewElement>());
                        elements.AddRange(element.GetChildren().OfType<ClusterModel>().Cast<IViewElement>());
                        if (element is ArrayViewerModel array)
                        {
                            array.IndexVisibility = Visibility.Visible;
                            const int IndexDisplayAllowance = 16;
                            // For example, a width of 100 with an IndexEditorWidth of 40 becomes
                            // 100 + 40 + 16 = 156.
                            array.Width += (float)array.IndexEditorWidth + IndexDisplayAllowance; // Accommodate for index display, and wiggle room
                            array.HorizontalAlignment = HorizontalAlignment.Left;
                        }
                    }
                }
                if (_control is HyperlinkControlModel hyperlinkModel)
                {
                    IDataElement dataElement = _info as IDataElement;
                    // The content is replaced only when the URL mirrors the content and a live
                    // value exists; a plain IDataElementInfo leaves it unchanged.
                    if (hyperlinkModel.IsUrlSameAsContent && dataElement != null)
                    {
                        hyperlinkModel.Content = dataElement.Value.ToString();
                    }
                }
                // Committing before XAML generation ensures the generated markup reflects these
                // edits.
                transaction.Commit();
            }
            var resourceHelper = new PanelCommon.SourceModel.XamlSkinningResourceHelper(_host);
            // The local XamlGenerationContext subclass decides how Left, Top, Width and Height are
            // written; the hints append class ids to element names and attach warning markers.
            var context = new XamlGenerationContext(
                (XamlGeneratingHints)((int)XamlGeneratingHints.AppendClassIdsToElementNames |
                (int)XamlGeneratingHints.AttachWarningMarkers),
                new XamlHelperFactory(VI.SourceModel.NativeFrontPanel.CreateFrontPanelXamlHelper),
                resourceHelper,
                null);
            // CustomizeControlForViewer is passed as a callback that adjusts generated XAML
            // elements.
            var controlXaml = _control.GenerateXamlForControl(context, CustomizeControlForViewer);
            // Remove margin to get accurate position
            controlXaml.AttributePropertyValues.Remove(new NameWithNamespace("Margin", string.Empty));

            // The markup is serialized to text and parsed back with XamlReader to produce a live
            // element.
            var xaml = controlXaml.ToString();

            using (var reader = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
            {
                var control = (UIElement)XamlReader.Load(reader);
                // Each minimum size is the control's size capped at 100, or 100 when the size is
                // NaN. For example, a height of 22 gives MinHeight 22, and a height of 300 gives
                // 100.
                var viewer = new ScrollViewer()
                {
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                    Content = control,
                    MinHeight = _control.Height.IsNaN() ? 100 : Math.Min(_control.Height, 100),
                    MinWidth = _control.Width.IsNaN() ? 100 : Math.Min(_control.Width, 100),
                };

                SetNameControlProviderToNameControlContainerIfNecessary(nameControlProviderProxy, viewer);

                return viewer;
            }
        }

        /// <summary>
        /// Adds centered horizontal and vertical alignment to hyperlink and slider elements.
        /// </summary>
        private void CustomizeControlForViewer(TypelessXamlElement xaml)
        {
            // HyperlinkControl's content needs to be centered within its bounds
            if (xaml.ParsedType.Name == "LVHyperlinkControl" || IsSlider(xaml.ParsedType.Name))
            {
                // middle align the control
                xaml.AttributePropertyValues.Add(new NameWithNamespace("HorizontalAlignment", string.Empty), "Center");
                xaml.AttributePropertyValues.Add(new NameWithNamespace("VerticalAlignment", string.Empty), "Center");
            }
        }

        private bool IsSlider(string typeName)
        {
            // The match is exact and case-sensitive against the slider names above.
            return _sliderTypeNames.Any(name => name == typeName);
        }

        /// <summary>
        /// The provider is attached only when one was found; in that case the type label was left
        /// as it was.
        /// </summary>
        private void SetNameControlProviderToNameControlContainerIfNecessary(NameControlProviderProxy nameControlProviderProxy, ScrollViewer scrollViewer)
        {
            if (nameControlProviderProxy != null)
            {
                NameControlProviderRuntimeHelper.SetNameProvider(
                    scrollViewer,
                    new[] { nameControlProviderProxy });
            }
        }

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
