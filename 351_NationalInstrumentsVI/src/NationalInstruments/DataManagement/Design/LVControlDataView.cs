/*
 * Hosts a front panel control model as a live, data-bound viewer for one data element. CreateView
 * stores the model and then calls ConstructView, which edits the model inside one transaction: it
 * sets output direction, handles the name control, applies size tweaks and configures nested array
 * viewers. It then generates XAML from the model through a custom generation context and the
 * CustomizeControlForViewer callback, and parses that XAML back into a WPF element wrapped in a
 * ScrollViewer. Finally CreateView binds that view two-way to the data element and raises
 * PropertyChanged for "View".
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Controls.SourceModel;
using System.ComponentModel;
using System.Collections.Generic;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Viewer container that turns a VisualModel into WPF content and exposes changes to its View
    /// through INotifyPropertyChanged.
    /// </summary>
    public class LVControlDataView : DataViewerContainer, INotifyPropertyChanged
    {
        /// <summary>
        /// Composition host handed to the XAML skinning resource helper when XAML is generated.
        /// </summary>
        private readonly ICompositionHost _host;
        /// <summary>
        /// Data element description; it is queried for a name control provider, read for hyperlink
        /// content and passed to the value converter.
        /// </summary>
        private IDataElementInfo _info;

        /// <summary>
        /// Set by CreateView before ConstructView runs, because every step of ConstructView reads
        /// or edits this model.
        /// </summary>
        internal VisualModel ControlModel { get; private set; }

        /// <summary>
        /// Exact XAML type names that IsSlider treats as sliders; a name missing from this list
        /// gets no centering.
        /// </summary>
        private readonly string[] _sliderTypeNames = new[] { "SliderDouble", "SliderSingle", "SliderInt64", "SliderInt32", "SliderInt16", "SliderInt8", 
            "SliderUInt64", "SliderUInt32", "SliderUInt16", "SliderUInt8" };

        public LVControlDataView(ICompositionHost host, IDataElementInfo info)
        {
			Verifier.VerifyArgumentIsNotNull(host, "host");
			Verifier.VerifyArgumentIsNotNull(info, "info");
			this._host = host;
            this._info = info;
        }

        /// <summary>
        /// Call order matters: ControlModel must be assigned before ConstructView, and ActualView
        /// must be built before View is read for the binding.
        /// </summary>
        public void CreateView(VisualModel control, ValriTor type)
        {
            ControlModel = control;
            ActualView = ConstructView(type);
           

            PlatformVisual pV = View;
            var v = (PlatformVisual)pV;
            // The binding sets no Source or Path, so it binds to the visual's DataContext; the
            // converter maps between that value and the data element using _info and the given
            // type.
            v.SetBinding(DataCaptureHelper.DataElementProperty, new Binding() { Mode = BindingMode.TwoWay, Converter = new ValueToDataItemConverter(this._info, type) });

            //notify a change of LVControlDataView.View.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("View"));
        }

        /// <summary>
        /// All model edits are made and committed before XAML generation, so the generated XAML
        /// already reflects them.
        /// </summary>
        private PlatformVisual ConstructView(ValriTor type)
        {
            INameControlProviderProxy nameControlProviderProxy = null;
            using (IActiveTransaction trans = ControlModel.TransactionManager.BeginTransaction("Add control", TransactionPurpose.UserInteraction))
            {
                // The viewer only displays data, so the control is switched to output direction.
                ControlModel.SetDirectionality(Directionality.Output);

                // Hide the control type name if name control is not found
                if (ControlModel is IONameControlModel nameControl)
                {
                    // Only the first registered name control provider is used; with none, the
                    // proxy stays null and the type label is hidden.
                    var nameControlProvider = this._info.QueryService<IDataElementNameControlProvider>().FirstOrDefault();
                    nameControlProviderProxy = nameControlProvider?.NameControlProviderProxy;
                    if (nameControlProviderProxy == null)
                    {
                        nameControl.ShowType = false;
                    }
                }

                // The size needs to be shrunk for boolean
                if (ValriTorExtensions.IsBoolean(type))
                {
                    // Booleans get a 16 by 16 minimum so small indicators are not forced larger.
                    ControlModel.MinWidth = 16;
                    ControlModel.MinHeight = 16;
                }

                if (ControlModel is ArrayViewerModel || ControlModel is ClusterModel)
                {
                    // Breadth-first work list over the ArrayViewerModel and ClusterModel children
                    // that GetChildren returns, so arrays nested in clusters or other arrays are
                    // reached too; other child types are never queued.
                    List<IViewElement> elementsToSearch = new List<IViewElement>();
                    elementsToSearch.Add(ControlModel);
                    while (elementsToSearch.Any())
                    {
                        var controlToSearch = elementsToSearch.First();
                        elementsToSearch.Remove(controlToSearch);

                        elementsToSearch.AddRange(controlToSearch.GetChildren().OfType<ArrayViewerModel>());
                        elementsToSearch.AddRange(controlToSearch.GetChildren().OfType<ClusterModel>());

                        // Clusters are only traversed; only array viewers are changed.
                        if (controlToSearch is ArrayViewerModel arrayViewer)
                        {
                            arrayViewer.IndexVisibility = Visibility.Visible;
                            // Widens the array so the now visible index editor does not take space
                            // from the elements, e.g. Width 100 with IndexEditorWidth 40 becomes
                            // 156.
                            arrayViewer.Width += (float)arrayViewer.IndexEditorWidth + 16.0f;
                            (arrayViewer.HorizontalAlignment) = HorizontalAlignment.Left;
                        }
                    }
                }
                if (ControlModel is HyperlinkControlModel hyperlinkModel)
                {
                    // is the IsUrlSameAsContent setting is true, the hyperlink content is from the data item instead of it's defaults. 
                    if (hyperlinkModel.IsUrlSameAsContent && _info is IDataElement dataElement)
                    { 
                        // The hyperlink shows the element's current value as text instead of its
                        // default content.
                        hyperlinkModel.Content = dataElement.Value.ToString();
                    }
                }

                trans.Commit();
            }
           
            //generate xaml for control				
            var helper = new PanelCommon.SourceModel.XamlSkinningResourceHelper(_host);
            var context = new DataViewerXamlGenerationContext(XamlGeneratingHints.BlockDefaultValues, helper);
            var elem = ControlModel.GenerateXamlForControl(context, CustomizeControlForViewer);
            // Drops the root element's Margin attribute so the control sits directly inside the
            // scroll viewer.
            elem.AttributePropertyValues.Remove(new NameWithNamespace("Margin"));

            string xaml = elem.ToString();

            // The generated XAML string is encoded to bytes because XamlReader.Load is given a
            // stream here.
            using (var stream = new System.IO.MemoryStream(System.Text.ASCIIEncoding.UTF8.GetBytes(xaml)))
            {
                var uiElement = (UIElement)XamlReader.Load(stream);
                var scrollViewer = new ScrollViewer() { HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = uiElement };
                // The minimum size is capped at 100: a NaN height gives 100, height 40 gives 40
                // and height 250 gives 100; width follows the same rule.
                scrollViewer.MinHeight = System.Double.IsNaN(ControlModel.Height) ? 100 : Math.Min((double)ControlModel.Height, 100);
                scrollViewer.MinWidth = System.Double.IsNaN(ControlModel.Width) ? 100 : Math.Min((double)ControlModel.Width, 100);
                // The name provider is attached to the returned scroll viewer, not to the parsed
                // element inside it.
                this.SetNameControlProviderToNameControlContainerIfNecessary(nameControlProviderProxy, scrollViewer);
                return scrollViewer;
            }
        }

        /// <summary>
        /// Callback run by GenerateXamlForControl on generated elements; hyperlinks and sliders get
        /// Center alignment on both axes.
        /// </summary>
        private void CustomizeControlForViewer(TypelessXamlElement xaml)
        {
            if (xaml.ParsedType.Name == "LVHyperlinkControl" || IsSlider(xaml.ParsedType.Name))
            {
                xaml.AttributePropertyValues.Add(new NameWithNamespace("HorizontalAlignment"), "Center");
                xaml.AttributePropertyValues.Add(new NameWithNamespace("VerticalAlignment"), "Center");
            }
        }

        /// <summary>
        /// Case-sensitive exact match against the slider name list.
        /// </summary>
        private bool IsSlider(string typeName)
        {
            return _sliderTypeNames.Any(name => name == typeName);
        }

        private void SetNameControlProviderToNameControlContainerIfNecessary(INameControlProviderProxy nameControlProviderProxy, ScrollViewer scrollViewer)
        {
            // With no proxy, the scroll viewer gets no name provider.
            if (nameControlProviderProxy != null)
            {
                NationalInstruments.Controls.Runtime.NameControlProviderRuntimeHelper.SetNameProvider(scrollViewer, new[] { nameControlProviderProxy });
            }
        }

        /// <summary>
        /// Generation context that changes how position and size properties are written for viewer
        /// content and leaves all other properties to the front panel base behavior.
        /// </summary>
        private class DataViewerXamlGenerationContext : FrontPanelXamlGenerationContext
        {
            public DataViewerXamlGenerationContext(XamlGeneratingHints hints, XamlResourceHelper resourceHelper, ITargetTypeSerializer typeSerializer = null)
                : base(hints, resourceHelper, typeSerializer, new CommonModel.PanelIdGeneratorForRuntime())
            { }

            public override bool VisitProperty(UIModel model, DynamicProperties.PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    case "Left":
                        {
                            // Neither Left nor Top is written here; the result only reports
                            // whether the model's owner is not a cluster.
                            return !(model.Owner is ClusterModel);
                        }
                    case "Top":
                        {
                            return !(model.Owner is ClusterModel);
                        }
                    case "Width":
                        {
                            // Data grid columns, array viewers and Cartesian graphs get no Width
                            // attribute; every other model has its Width written through the
                            // property expression.
                            if (model is LVDataGridColumnModel || 
                                model is ArrayViewerModel ||
                                model is CartesianGraphModel)
                            { return false; }

                            propertyValue.GenerateXaml(model, propertySymbol, uiElement, "Width", context);
                            return true;
                        }
                    case "Height":
                        {
                            // Height follows the same rule as Width, except data grid columns keep
                            // their Height.
                            if (model is ArrayViewerModel ||
                                model is CartesianGraphModel)
                            { return false; }

                            propertyValue.GenerateXaml(model, propertySymbol, uiElement, "Height", context);
                            return true;
                        }
                    default:
                        {
                            return base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        }
                }
            }
        }

        /// <summary>
        /// Raised with "View" at the end of each CreateView call.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
