/*
 * Writes a front panel model element out as runtime XAML. When top-level hints are given, it opens
 * a Grid plus either a ScrollViewer or a Viewbox, chosen by the element's FrontPanelResizeMode,
 * around the panel's own element. Inside that element it writes the name attributes, other
 * attributes, optional skin resources, property elements and children, relying on the injected
 * DefaultXamlElementGenerator for the standard parts. It then closes the wrappers in reverse
 * order. Without the top-level hint, the whole element is passed to the default generator
 * unchanged.
 */
#region Using Directives

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

#endregion // Using Directives

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <devdoc>
    /// Generator for <see cref="FrontPanel"/> proxy.
    /// </devdoc>
    [Export(typeof(IXamlElementGenerator))]
    [ExportMetadata("GeneratedType", typeof(FrontPanel))]
    public class FrontPanelGenerator : IXamlElementGenerator
    {
        /// <devdoc>
        /// Gets or sets the DefaultXamlElementGenerator.
        /// </devdoc>
        [Import]
        public DefaultXamlElementGenerator DefaultXamlElementGenerator { get; set; }

        #region IXamlElementGenerator Members

        /// <summary>
        /// Writes <see cref="FrontPanel"/> model element to runtime XAML.
        /// </summary>
        /// <param name="generator">The XamlModelGenerator used to create the XAML.</param>
        /// <param name="xamlElement">The FrontPanel to be genrated to XAML.</param>
        /// <param name="hints">XamlGeneratingHints that tell us how to write the XAML out.</param>
        public void GenerateXamlElement(XamlModelGenerator generator, XamlElement xamlElement, XamlGeneratingHints hints)
        {
            // Only the non-top-level path at the end uses this cast; the top-level path works on
            // xamlElement directly.
            FrontPanel frontPanel = xamlElement as FrontPanel;

            // Every wrapper and resource element written here goes into the WPF presentation XML
            // namespace.
            string presentationNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

            // write the elements to the XAML stream, depending on the layout
            if ((hints & XamlGeneratingHints.TopLevel) != 0)
            {
                // Get the layout to use
                var fpLayout = FrontPanelResizeMode.FixedSize;
                // When the model never set a resize mode, the panel keeps the FixedSize layout
                // chosen just above.
                if (xamlElement.IsValuePropertySet(new PropertyIdentifier("FrontPanelResizeMode")))
                {
                    fpLayout = (FrontPanelResizeMode)xamlElement.GetValueProperty(new PropertyIdentifier("FrontPanelResizeMode"));
                }

                // Each case opens exactly two wrapper elements, and the second switch further down
                // must close the same two.
                switch (fpLayout)
                {
                    case FrontPanelResizeMode.FixedSize:

                        // For FixedSize the content sits at its own size inside a scroll viewer,
                        // so scroll bars appear only when the window is smaller than the panel.
                        generator.XmlWriter.WriteStartElement("Grid", presentationNamespace);

                        generator.XmlWriter.WriteStartElement("ScrollViewer", presentationNamespace);
                        generator.XmlWriter.WriteAttributeString("HorizontalScrollBarVisibility", "Auto");
                        generator.XmlWriter.WriteAttributeString("VerticalScrollBarVisibility", "Auto");
                        generator.XmlWriter.WriteAttributeString("BorderThickness", "0");
                        generator.XmlWriter.WriteAttributeString("IsTabStop", "False");
                        // Avoid line cross pixel-centers which will cause blur.
                        generator.XmlWriter.WriteAttributeString("UseLayoutRounding", "True");
                        break;
                    case FrontPanelResizeMode.ScaleToFit:
                        //for Application sizing, don't nest in a scrollviewer, but rather an viewbox to scale the content
                        generator.XmlWriter.WriteStartElement("Grid", presentationNamespace);
                        // With Stretch set to Uniform, the Viewbox scales the content to fit while
                        // keeping its aspect ratio, so no scrolling is needed.
                        generator.XmlWriter.WriteStartElement("Viewbox", presentationNamespace);
                        generator.XmlWriter.WriteAttributeString("Stretch", "Uniform");
                        break;

                }

                // Generate the content xaml
                XamlElementTypeInfo typeInfo = xamlElement.GetTypeInfo(hints);

                // Opens the panel's own element, which stays open until the end tag written after
                // the children.
                DefaultXamlElementGenerator.WriteElementStartTag(xamlElement, hints, generator);

                // Collects the properties that cannot be written as attributes, so they can be
                // written later as property elements.
                List<XamlElementPropertyInfo> xamlElementPropertyInfos = new List<XamlElementPropertyInfo>();

                // Attributes must be written before any child element, because an XmlWriter
                // accepts attributes only while the start tag is still open.
                DefaultXamlElementGenerator.WriteNameAttributes(xamlElement, hints, generator);
                DefaultXamlElementGenerator.WriteAttributesAndEnqueuePropertyElements(xamlElement, hints, generator, xamlElementPropertyInfos);

                // Handle the control skin resource for FrontPanel Canvas
                if (typeInfo.ElementType == typeof(FrontPanelCanvas) && xamlElement.IsValuePropertySet(new PropertyIdentifier("ControlSkin")))
                {
                    // Add the skin to resources so that FrontPanelCanvas can find it via DynamicResource
                    bool isRuntime = XamlModelGenerator.Platform == XamlPlatformOption.Runtime;
                    string skinId = (string)xamlElement.GetValueProperty(new PropertyIdentifier("ControlSkin"));
                    // The skin updater is the document already bound to this file, if that
                    // document implements ISkinUpdater; otherwise it is null and no resources are
                    // written.
                    var skinUpdater = xamlElement.Host.GetExportedValue<IDocumentManager>().GetAlreadyBoundDocument(xamlElement.File.Envoy) as ISkinUpdater;
                    if (skinUpdater != null)
                    {
                        // The skins are set up first, so the HasSkins and GetSkins queries below
                        // can see them.
                        SkinHelpers.SetupSkins(skinUpdater, xamlElement);
                    }

                    if (skinUpdater != null && skinUpdater.HasSkins(skinId, isRuntime))
                    {
                        var paths = skinUpdater.GetSkins(skinId, isRuntime);
                        // The Resources block is skipped entirely when there are no skin paths, so
                        // no empty dictionary is emitted.
                        if (paths.Any())
                        {
                            // Builds the property-element name from the element type; for example,
                            // an ElementName of FrontPanelCanvas gives FrontPanelCanvas.Resources.
                            generator.XmlWriter.WriteStartElement(string.Format(CultureInfo.InvariantCulture, "{0}.Resources", typeInfo.ElementName),
                                typeInfo.ElementNamespace);

                            generator.XmlWriter.WriteStartElement("ResourceDictionary", presentationNamespace);

                            generator.XmlWriter.WriteStartElement("ResourceDictionary.MergedDictionaries", presentationNamespace);
                            foreach (string path in paths)
                            {
                                // Each skin path becomes a merged ResourceDictionary that is
                                // loaded from that Source.
                                generator.XmlWriter.WriteStartElement("ResourceDictionary", presentationNamespace);
                                generator.XmlWriter.WriteAttributeString("Source", path);
                                generator.XmlWriter.WriteEndElement();
                            }
                            // Closes MergedDictionaries, then the ResourceDictionary and the
                            // Resources element, in the reverse of the order they were opened.
                            generator.XmlWriter.WriteEndElement();

                            generator.XmlWriter.WriteEndElement();
                            generator.XmlWriter.WriteEndElement();
                        }
                    }
                }

                var propertyElementChildProxies = new Collection<XamlElement>();
                // The property elements queued earlier are written here, after the resources and
                // before the child controls.
                DefaultXamlElementGenerator.WritePropertyElements(xamlElement, hints, generator, xamlElementPropertyInfos,
                    propertyElementChildProxies);

                foreach (XamlElement control in xamlElement.Children)
                {
                    // The RootElement flag is cleared so that each child control is generated as a
                    // nested element rather than as a root.
                    generator.GenerateXamlElement(control, hints & ~XamlGeneratingHints.RootElement);
                }
                // Closes the panel element opened by WriteElementStartTag.
                generator.XmlWriter.WriteEndElement();

                // Closes the two wrappers opened by the first switch; a mode matched by neither
                // switch opens and closes nothing.
                switch (fpLayout)
                {
                    case FrontPanelResizeMode.FixedSize:
                    case FrontPanelResizeMode.ScaleToFit:
                        //for both locked and application sizing, need two wrappers
                        //1 for the wrapper and another for the FP's grid wrapper
                        generator.XmlWriter.WriteEndElement();
                        generator.XmlWriter.WriteEndElement();
                        break;
                }
                // Returns here so the top-level output is not written a second time by the default
                // generator.
                return;
            }

            // Without the top-level hint, the default generator writes the panel with no layout
            // wrappers or skin resources.
            DefaultXamlElementGenerator.GenerateXamlElement(generator, frontPanel, hints);
        }

        #endregion
    }
}
