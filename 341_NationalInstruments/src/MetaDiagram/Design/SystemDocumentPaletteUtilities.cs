using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Utility methods for system document palette items
    /// </summary>
    public static class SystemDocumentPaletteUtilities
    {
        /// <summary>
        /// Add a model observer to the given system model content
        /// </summary>
        /// <param name="content">The system model content</param>
        /// <param name="observer">The observer to add</param>
        public static void AddObserver(this ISystemModelContent content, IModelObserver observer)
        {
            // The cast assumes every ISystemModelContent is also an Element; content that is not
            // one throws InvalidCastException here.
            ElementObserverExtensions.AddObserver((Element)content, observer);
        }

        /// <summary>
        /// Remove a model observer from the given system model content
        /// </summary>
        /// <param name="content">The system model content</param>
        /// <param name="observer">The observer to remove</param>
        public static void RemoveObserver(this ISystemModelContent content, IModelObserver observer)
        {
            // Must be given the same observer instance that was added, or the content keeps
            // notifying it.
            ElementObserverExtensions.RemoveObserver((Element)content, observer);
        }

        /// <summary>
        /// Gets the given paletteElement's PaletteManager from its palette hierarchy
        /// </summary>
        /// <param name="paletteElement"></param>
        /// <returns></returns>
        public static IFacadeBackedPaletteManager GetPaletteManager(this PaletteElement paletteElement)
        {
            // Walks upward through Parent links, so the element itself is checked first; the
            // nearest manager in the hierarchy wins.
            for (PaletteElement parentElement = paletteElement; parentElement != null; parentElement = parentElement.Parent)
            {
                var manager = parentElement as IFacadeBackedPaletteManager;
                if (manager != null)
                {
                    return manager;
                }
            }
            // Reached when no element up to the root implements IFacadeBackedPaletteManager;
            // callers must handle null.
            return null;
        }

        /// <summary>
        /// Checks with the palette whether the element with the given unique id exists.
        /// This is helpful when selecting elements that were chosen from a multi-select
        /// or dialog in case another change removed some of the previously available items.
        /// </summary>
        /// <remarks>This is for items, not categories.</remarks>
        /// <param name="paletteElement"></param>
        /// <param name="uniqueId"></param>
        /// <returns></returns>
        public static bool DoesPaletteElementExist(this PaletteElement paletteElement, string uniqueId)
        {
            // A leaf asks its parent category, since only categories are checked for a Palette; a
            // category asks itself.
            var paletteElementCategory = paletteElement as PaletteElementCategory ?? paletteElement.Parent;
            if (paletteElementCategory == null || paletteElementCategory.Palette == null)
            {
                // A detached element or a category not yet placed in a palette reports the item as
                // missing rather than throwing.
                return false;
            }

            return paletteElementCategory.Palette.PaletteElementExists(uniqueId);
        }

        /// <summary>
        /// Initializes any palette elements that could have been created with a null system model content.
        /// </summary>
        /// <param name="paletteElement">A palette element to initialize</param>
        public static void InitializeProcessBackedPaletteElement(this PaletteElement paletteElement)
        {
            var sourcedPaletteElement = paletteElement as ISystemDocumentPaletteElement;
            // Elements that do not implement ISystemDocumentPaletteElement are left untouched, so
            // this is safe to call on any palette element.
            sourcedPaletteElement?.Initialize();
        }

        /// <summary>
        /// Gets the image for a Software Dependency whose type brush is determined by the value of its first method call target,
        /// whether that be a NIVI or a FPGA VI.
        /// </summary>
        /// <param name="softwareProcess">The file dependency from which to gather data.</param>
        /// <param name="destination">The view model to render into.</param>
        /// <param name="content">Content to evaluate for visual properties.</param>
        /// <param name="contentService">Can be null; the IPropertyMapperService used to locate visual properties.</param>
        /// <param name="fallbackImagePath">Path to an image to be used if no visual properties are found.</param>
        /// <returns>An image to render into the palette.</returns>
        public static PlatformImage GetImageFromSoftwareProcess(IProcess softwareProcess, IViewModel destination, ISystemModelContent content, IPropertyMapperService contentService, string fallbackImagePath)
        {
            // The placeholder is the result whenever the process is null, or when it has no method
            // call target and no property mapper service.
            PlatformImage image = ResourceHelpers.LoadImage(typeof(NationalInstruments.Shell.IDocumentManager), @"Shell/Images/placeholder_16x16.png");
            if (softwareProcess != null)
            {
                IMethodCallTarget envoyMethodCallTarget = GetFirstMethodCallTargetFromSoftwareProcess(softwareProcess);
                if (envoyMethodCallTarget != null)
                {
                    // A method call target's tool icon takes priority over any metadata-driven
                    // image.
                    image = envoyMethodCallTarget.GetIcon(ViewElementTemplate.ToolIcon);
                }
                else if (contentService != null)
                {
                    // Without a method call target, the image is built from metadata over the
                    // rectangle background.
                    return CreatePaletteImage(destination, contentService, content, @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GsdItemRectangle_40x40.xml", fallbackImagePath);
                }
            }

            return image;
        }

        /// <summary>
        /// Gets the first method call target from the given software process
        /// </summary>
        internal static IMethodCallTarget GetFirstMethodCallTargetFromSoftwareProcess(IProcess softwareProcess)
        {
            // Throws if the process is not also ISystemModelContent or has no associated envoy;
            // callers pass a process from the system model.
            var sfr = softwareProcess.FindSystemModelFacade().GetAssociatedEnvoy(softwareProcess as ISystemModelContent);
            return sfr.QueryService<IMethodCallTarget>().FirstOrDefault();
        }

         /// <summary>
        /// Helper method to generate an image for a ISystemModelContent based on information from metdata.
        /// </summary>
        /// <param name="destination">The destination where visual brushes are created from resources</param>
        /// <param name="propertyMapperService">The property mapper to look for properties on</param>
        /// <param name="content">The object to apply visual properties to</param>
        /// <param name="backgroundImagePath">path to a background image om the filesystem</param>
        /// <param name="foregroundImagePath">path to a foreground image om the filesystem</param>
        /// <returns>An image created from the given properties</returns>
        public static ImageSource CreatePaletteImage(IViewModel destination, IPropertyMapperService propertyMapperService, ISystemModelContent content, string backgroundImagePath, string foregroundImagePath)
        {
            // Layers are drawn in list order, so the background must be added before the
            // foreground.
            var nineGridsToRender = new List<NineGridData>();
            var imageSize = new Size();
            // Set up base layer
            var paletteNineGridDataBackground = new PaletteNineGridData(destination);
            Uri backgroundRenderPath = ResourceHelpers.MakeResourceUri(null, backgroundImagePath);
            if (backgroundRenderPath != null)
            {
                try
                {
                    paletteNineGridDataBackground.LoadImage(backgroundRenderPath);
                    // The background sets the output size, which the foreground may replace only
                    // if it has a non-zero width and height.
                    imageSize = new Size(paletteNineGridDataBackground.ImageSize.Width, paletteNineGridDataBackground.ImageSize.Height);
                    nineGridsToRender.Add(paletteNineGridDataBackground);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                }
            }

            // Apply icon indicating the data type. The icon is assumed to have a transparent background and the base layer is removed from its edges.
            // hence the layer should be transparent with a border height that will remove the border and the same dimensions as the palette icons
            var paletteNineGridData = new PaletteNineGridData(destination);

            // Empty means no PaletteIcon, CardIcon or IconPath property gave a usable value.
            var contentUri = GetContentUri(propertyMapperService, content);
            // If there are no icons associated with the object, add a placeholder
            if (contentUri == ResourceUri.Empty)
            {
                // if its a relative path, load it as a pack resource, otherwise, load from the filesystem
                string resourcePath = foregroundImagePath.StartsWith("pack", StringComparison.OrdinalIgnoreCase) ? foregroundImagePath : ResourceHelpers.MakeResourceString(propertyMapperService.GetType(), foregroundImagePath);
                // The placeholder path goes into backgroundRenderPath, which the else branch below
                // loads as the foreground layer.
                backgroundRenderPath = ResourceHelpers.MakeResourceUri(null, resourcePath);
            }

            try
            {
                if (contentUri != ResourceUri.Empty)
                {
                    ZoomFidelity.LoadDataImage(paletteNineGridData, contentUri);

                    // If we are trying to load the data from VI's (As an example) we need to produce an image
                    // from the VI based on our content uri. Each VI is different and there are different paths in different places.
                    if (paletteNineGridData.VectorSource == null && !paletteNineGridData.HasValidImage)
                    {
                        // Fallback for content whose icon is not a nine-grid data image: the same
                        // URI is parsed as a vector image.
                        paletteNineGridData.VectorSource = NineGridParsing.LoadVectorImage(contentUri.AssemblyType, contentUri.BasePath);
                    }

                    // Set up a stroke brush for the datatype color or card color
                    // We explicitly use card color here vs datatype color because we need the foreground+background layers to show the "outline"
                    if (HasDataTypeProperty(propertyMapperService.UserFacingPropertyMapper, content) || HasCardColorProperty(propertyMapperService.UserFacingPropertyMapper, content))
                    {
                        // Applied only when the content has a data type or card colour, so plain
                        // icons keep their own colours.
                        paletteNineGridData.MaskBrush = GetCardStrokeBrush(destination, propertyMapperService.UserFacingPropertyMapper, content);
                    }

                    // Centring keeps a data icon smaller than the background in the middle instead
                    // of stretched to the nine-grid edges.
                    paletteNineGridData.HorizontalAlignment = HorizontalAlignment.Center;
                    paletteNineGridData.VerticalAlignment = VerticalAlignment.Center;
                }
                else
                {
                    paletteNineGridData.LoadImage(backgroundRenderPath);
                    // The placeholder layer is added here and again after the branch, so it
                    // appears twice in the list; the data-image path adds it only once.
                    nineGridsToRender.Add(paletteNineGridData);
                    if (paletteNineGridData.ImageSize.Width != 0)
                    {
                        if (paletteNineGridData.ImageSize.Height != 0)
                        {
                            imageSize = new Size(paletteNineGridData.ImageSize.Width, paletteNineGridData.ImageSize.Height);
                        }
                    }
                }

                // If a load above throws, this is skipped and only the background, if any, is
                // rendered.
                nineGridsToRender.Add(paletteNineGridData);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
            }

            // Null when neither the background nor the foreground loaded; callers must handle a
            // missing image.
            return nineGridsToRender.Count == 0 ? null : RenderData.NineGridToImage(nineGridsToRender, imageSize);
        }

        // The image source from the metadata, if present
        private static ResourceUri GetContentUri(IPropertyMapperService propertyMapperService, ISystemModelContent content)
        {
            // Lookup order is PaletteIcon, then CardIcon, then IconPath; the first property
            // defined wins even if its value is unusable.
            IUserFacingProperty<ISystemModelContent> paletteIconProperty = propertyMapperService.UserFacingPropertyMapper.GetSystemModelProperty("PaletteIcon");
            if (paletteIconProperty is null)
            {
                paletteIconProperty = propertyMapperService.UserFacingPropertyMapper.GetSystemModelProperty("CardIcon");
            }

            if (paletteIconProperty is null)
            {
                paletteIconProperty = propertyMapperService.UserFacingPropertyMapper.GetSystemModelProperty("IconPath");
            }

            if (paletteIconProperty != null)
            {
                object uri = paletteIconProperty.GetValue(content);
                if (uri is ResourceUri)
                {
                    var resourceUri = (ResourceUri)uri;
                    // A copy is made keeping only the assembly type and base path.
                    return new ResourceUri(resourceUri.AssemblyType, resourceUri.BasePath);
                }

                if (uri is string)
                {
                    // A plain string is treated as a resource path in the property mapper
                    // service's assembly.
                    return new ResourceUri(propertyMapperService.GetType(), uri as string);
                }
            }

            // Also returned when the chosen property's value is null or of another type.
            return ResourceUri.Empty;
        }

        // Gets a stroke brush based on the given view model,
        // the datatype color will always win over the card color if defined
        private static Brush GetCardStrokeBrush(IViewModel viewModel, IUserFacingPropertyMapper propertyMapper, ISystemModelContent content)
        {
            // Data type colour wins over card colour when both are present.
            if (HasDataTypeProperty(propertyMapper, content))
            {
                // Needs the content's Curator and Host to be set, which holds for content in a
                // loaded model.
                var stockUIResources = content.Curator.Host.GetSharedExportedValue<StockDiagramUIResources>();
                return stockUIResources.TypeToBrush(viewModel, GetDataType(propertyMapper, content));
            }

            if (HasCardColorProperty(propertyMapper, content))
            {
                return PlatformBrush.CreateSolidColorBrush(GetCardColor(propertyMapper, content));
            }

            // Reached only when neither property is present; CreatePaletteImage calls this only
            // after checking one exists.
            return PlatformBrush.FromArgb(255, 89, 89, 89); // stock grey color
        }

        // Gets if this SMC has the datatype property
        private static bool HasDataTypeProperty(IUserFacingPropertyMapper propertyMapper, ISystemModelContent content)
        {
            IUserFacingProperty<ISystemModelContent> property = propertyMapper.GetSystemModelProperty("DataType");

            // A property that exists but holds null or a value of another type counts as absent.
            return property?.GetValue(content) is DataTypes.ValriTor;
        }

        // Gets the datatype from the given SMC if present, otherwise, returns ValriTor.Unset
        private static DataTypes.ValriTor GetDataType(IUserFacingPropertyMapper propertyMapper, ISystemModelContent content)
        {
            if (!HasDataTypeProperty(propertyMapper, content))
            {
                return DataTypes.ValriTor.Unset;
            }

            var property = propertyMapper.GetSystemModelProperty("DataType");

            // The cast is safe because HasDataTypeProperty has just confirmed the value is an
            // ValriTor.
            return (DataTypes.ValriTor)property.GetValue(content);
        }

        // Gets if this SMC has the card color property
        private static bool HasCardColorProperty(IUserFacingPropertyMapper propertyMapper, ISystemModelContent content)
        {
            IUserFacingProperty<ISystemModelContent> property = propertyMapper.GetSystemModelProperty("CardColor");

            return property?.GetValue(content) is PlatformColor;
        }

        // Gets the card color from the given SMC
        private static PlatformColor GetCardColor(IUserFacingPropertyMapper propertyMapper, ISystemModelContent content)
        {
            var property = propertyMapper.GetSystemModelProperty("CardColor");

            // Throws if the property is missing or not a PlatformColor; call this only after
            // HasCardColorProperty returns true.
            return (PlatformColor)property.GetValue(content);
        }
    }
}
