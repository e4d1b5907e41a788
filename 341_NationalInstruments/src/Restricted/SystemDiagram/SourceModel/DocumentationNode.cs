using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>Decoration element that can be used to show documentation information, such as
    /// titles and descriptions, within a system diagram.</summary>
    [ExposePropertySymbolServiceFactories(typeof(DocumentationNode), typeof(SearchableSymbolService))]
    public class DocumentationNode : SystemDiagramNode, IToggleVisibility
    {
        /// <summary>Value of the minimum height of the documentation node.</summary>
        public static readonly int MinimumHeight = 50;
        /// <summary> Value of the initial height of the documentation node. </summary>
        public static readonly int InitialHeight = 150;
        /// <summary>Value of the minimum width of the documentation node.</summary>
        public static readonly int MinimumWidth = 50;
        /// <summary>Value of the initial width of the documentation node.</summary>
        public static readonly int InitialWidth = 100;

        private static readonly SMSize _minimumSize = new SMSize(MinimumWidth, MinimumHeight);
        private static readonly ElementLocalizableContentService _localizableContentService =
            new ElementLocalizableContentService(e => ((DocumentationNode)e).Description);

        private static string _defaultImagePath = string.Empty;

        private const string ElementName = "DocumentationNode";

        /// <summary>
        /// Static property symbol for the Title property.
        /// </summary>
        public static readonly PropertySymbol TitleSymbol = ExposeStaticProperty<DocumentationNode>("Title",
            obj => obj.Title,
            (obj, value) => obj.Title = (string)value,
            PropertySerializers.NullSerializer,
            string.Empty,
            PropertySymbolAttributes.IsBrowsable);

        /// <summary>
        /// Static property symbol for the Subtitle property.
        /// </summary>
        public static readonly PropertySymbol SubtitleSymbol = ExposeStaticProperty<DocumentationNode>("Subtitle",
            obj => obj.Subtitle,
            (obj, value) => obj.Subtitle = (string)value,
            PropertySerializers.NullSerializer,
            string.Empty,
            PropertySymbolAttributes.IsBrowsable);

        /// <summary>
        /// Static property symbol for the Description property.
        /// </summary>
        public static readonly PropertySymbol DescriptionSymbol = ExposeStaticProperty<DocumentationNode>("Description",
            obj => obj.Description,
            (obj, value) => obj.Description = (string)value,
            PropertySerializers.NullSerializer,
            string.Empty,
            PropertySymbolAttributes.IsBrowsable);

        /// <summary>
        /// Static property symbol for the ImagePath property.
        /// </summary>
        public static readonly PropertySymbol ImagePathSymbol = ExposeStaticProperty<DocumentationNode>("ImagePath",
            obj => obj.ImagePath,
            (obj, value) => { },
            PropertySerializers.NullSerializer,
            string.Empty,
            PropertySymbolAttributes.IsRootable);

        /// <summary>
        /// Static property symbol for the Font property.
        /// </summary>
        public static readonly PropertySymbol FontSymbol = ExposeStaticProperty<DocumentationNode>("Font",
            obj => obj.Font,
            (obj, value) => obj.Font = (SMFont)value,
            SystemModelFontPropertySerializer.Instance,
            GetDefaultSMFont(),
            PropertySymbolAttributes.None);

        static DocumentationNode()
        {
            TitleSymbol.AttachExportedService(new SearchableSymbolService(LocalizedStrings.CommentSearchableContentName), typeof(DocumentationNode));
            SubtitleSymbol.AttachExportedService(new SearchableSymbolService(LocalizedStrings.CommentSearchableContentName), typeof(DocumentationNode));
            DescriptionSymbol.AttachExportedService(new SearchableSymbolService(LocalizedStrings.CommentSearchableContentName), typeof(DocumentationNode));
        }

        /// <summary>
        /// Creates a <see cref="DocumentationNode"/>.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> that the documentation node represents.</param>
        public static DocumentationNode CreateDocumentationNode(ISystemModelContent content)
        {
            DocumentationNode documentationNode = new DocumentationNode(content);
            documentationNode.Initialize(ElementCreateInfo.ForNew);

            SystemDesignDefinition systemDiagramDefinition = ((Element)content).GetFirstAncestorOfType<SystemDesignDefinition>();
            if (systemDiagramDefinition != null && !systemDiagramDefinition.DecorationsAreVisible)
            {
                // Since a documentation node will not have a symbol, we show it here with a little transparency
                systemDiagramDefinition.DecorationsOpacity = SystemDiagramDefinition.DecorationsOpacityDefaultValue;
                systemDiagramDefinition.DecorationsAreVisible = true;
            }

            return documentationNode;
        }

        internal bool SkipImageResize { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentationNode"/> class.
        /// </summary>
        /// <param name="fromLoadOrCopyPaste">True if loading or copypasting</param>
        protected DocumentationNode(bool fromLoadOrCopyPaste)
        {
            SkipImageResize = fromLoadOrCopyPaste;
            InitializeDocumentationNode();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentationNode"/> class.
        /// </summary>
        protected DocumentationNode()
        {
            InitializeDocumentationNode();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentationNode"/> class.
        /// </summary>
        /// <param name="content">The element content object providing the backing data</param>
        protected DocumentationNode(ISystemModelContent content) : base(content)
        {
            InitializeDocumentationNode();
        }

        private void InitializeDocumentationNode()
        {
            Height = InitialHeight;
            Width = InitialWidth;
        }

        /// <summary>
        /// Implements <see cref="ISystemDiagramContent"/>.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, DecorationSystemDiagramNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// XML factory for creating an instance from XML data
        /// </summary>
        /// <param name="elementCreateInfo">Your initialize info which has your parent and the XML reader</param>
        /// <returns>Your component</returns>
        [XmlParserFactoryMethod(ElementName, DecorationSystemDiagramNamespaceSchema.ParsableNamespaceName)]
        public static DocumentationNode Create(IElementCreateInfo elementCreateInfo)
        {
            DocumentationNode comment = new DocumentationNode(elementCreateInfo.ForParse);
            comment.Initialize(elementCreateInfo);
            return comment;
        }

        /// <summary>
        /// Overrides <see cref="Element.MinimumSize"/>.
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                return _minimumSize;
            }
        }

        /// <summary>
        /// Gets or sets the title of the documentation node.
        /// </summary>
        public string Title
        {
            get
            {
                if (!SystemModelContent.IsRooted())
                {
                    return string.Empty;
                }
                return SystemModelContent.GetValue<string>(DecorationSymbols.Title);
            }
            set
            {
                SystemModelContent.SetValue(DecorationSymbols.Title, value);
            }
        }

        /// <summary>
        /// Gets or sets the subtitle of the documentation node.
        /// </summary>
        public string Subtitle
        {
            get
            {
                if (!SystemModelContent.IsRooted())
                {
                    return string.Empty;
                }
                return SystemModelContent.GetValue<string>(DecorationSymbols.Subtitle);
            }
            set
            {
                SystemModelContent.SetValue(DecorationSymbols.Subtitle, value);
            }
        }

        /// <summary>
        /// Gets or sets the description of the documentation node.
        /// </summary>
        public string Description
        {
            get
            {
                if (!SystemModelContent.IsRooted())
                {
                    return string.Empty;
                }
                return SystemModelContent.GetValue<string>(DecorationSymbols.Description);
            }
            set
            {
                SystemModelContent.SetValue(DecorationSymbols.Description, value);
            }
        }

        /// <summary>
        /// If <see cref="ImagePath"/> is empty, then use DefaultImagePath.
        /// </summary>
        public string DefaultImagePath
        {
            get
            {
                if (string.IsNullOrEmpty(_defaultImagePath))
                {
                    var diagramIconsMetadata = DiagramIconsMetadata.GetFrom(SystemModelContent.GetMetadata());
                    if (!string.IsNullOrEmpty(diagramIconsMetadata?.IconViewIconPath))
                    {
                        _defaultImagePath = diagramIconsMetadata.IconViewIconPath;
                    }
                }
                return _defaultImagePath;
            }
        }

        /// <summary>
        /// Gets or sets the image path of the documentation node.
        /// </summary>
        public string ImagePath
        {
            get
            {
                if (SystemModelContent.IsRooted() && SystemModelContent.TryGetValue(DecorationSymbols.ImagePath, out string value))
                {
                    return value;
                }

                return string.Empty;
            }
            set
            {
                if (ImagePath == value || SystemModelContent == null)
                {
                    return;
                }

                SystemModelContent.SetValue(DecorationSymbols.ImagePath, value);
            }
        }

        /// <summary>
        /// Gets or sets the brush the node's text is drawn with: a solid brush of its content's foreground color
        /// (the null brush while the content is not rooted).
        /// </summary>
        public PlatformBrush ForegroundBrush
        {
            get
            {
                if (!SystemModelContent.IsRooted())
                {
                    return PlatformBrush.NullBrush;
                }
                return PlatformBrush.CreateSolidColorBrush((System.Windows.Media.Color)SystemModelContent.GetValue<SMColor>(DecorationSymbols.ForegroundColor));
            }
            set
            {
                if (value.Brush is System.Windows.Media.SolidColorBrush solidBrush)
                {
                    SystemModelContent.SetValue(DecorationSymbols.ForegroundColor, (SMColor)solidBrush.Color);
                }
            }
        }

        /// <summary>
        /// Gets or sets if the image is visible.
        /// </summary>
        public bool IsImageVisible
        {
            get
            {
                return SystemModelContent.IsRooted() && SystemModelContent.CheckValueIsTrue(DecorationSymbols.IsImageVisible);
            }
            set
            {
                if (IsImageVisible != value && SystemModelContent != null)
                {
                    SystemModelContent.SetValue(DecorationSymbols.IsImageVisible, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets if the padding of the image is fixed.
        /// </summary>
        public bool FixedImagePadding
        {
            get
            {
                return SystemModelContent.IsRooted() && SystemModelContent.CheckValueIsTrue(SystemHardwareSymbols.FixedImagePadding);
            }
            set
            {
                if (FixedImagePadding != value && SystemModelContent != null)
                {
                    SystemModelContent.SetValue(SystemHardwareSymbols.FixedImagePadding, value);
                }
            }
        }

        /// <summary>
        /// Returns a default place holder name that is used when trying to create the element on the diagram.
        /// </summary>
        /// <returns><see cref="Restricted.SystemDiagram.SourceModel.DocumentationNode"/>'s default place holder name.</returns>
        public override string ModelName
        {
            get
            {
                return ElementName;
            }
        }

        /// <summary>
        /// Raises a property changed notification for the changed symbol.
        /// </summary>
        /// <param name="symbol">The symbol that changed.</param>
        public override void OnSymbolChanged(DynamicPropertySymbol symbol)
        {
            base.OnSymbolChanged(symbol);
            TransactionRecruiter.EnlistPropertyChanged(this, symbol.Name);
        }

        /// <summary>
        /// Initializes the element and registers the post parse fixup when parsing.
        /// </summary>
        /// <param name="info">The create info.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services) => ParseCompleteFixupAction(this), "DocumentationNodePostParseFixupName");
            }
        }

        private static void ParseCompleteFixupAction(DocumentationNode element)
        {
            element.ImagePath = ImagePersistenceManager.FixMergeScriptImagePath(element, DecorationSymbols.ImagePath);
            element.SkipImageResize &= !string.IsNullOrEmpty(element.ImagePath);
        }

        /// <summary>
        /// Adds the element to the merge script, including the full image path.
        /// </summary>
        /// <param name="elementToAdd">The element to add.</param>
        /// <param name="api">The merge script api.</param>
        /// <returns>The result of adding the element.</returns>
        public override MergeScriptAddResult AddElementToMergeScript(Element elementToAdd, MergeScriptApi api)
        {
            if (ImagePersistenceManager.AddFullImagePathToMergeScript(SystemModelContent, DecorationSymbols.ImagePath, api) == MergeScriptAddResult.NotHandled)
            {
                return base.AddElementToMergeScript(elementToAdd, api);
            }
            return MergeScriptAddResult.Handled;
        }

        /// <summary>
        /// Sets the documentation node visibility.
        /// </summary>
        /// <param name="isVisible"><see langword="true"/> if the documentation node is visible otherwise <see langword="false"/>.</param>
        public void SetVisibility(bool isVisible)
        {
            IsContentVisible = isVisible;
        }

        /// <summary>
        /// Gets if the element is visible.
        /// </summary>
        public sealed override bool Visible
        {
            get { return IsContentVisible; }
        }

        /// <summary>
        /// Creates a new <see cref="Documentation"/> object for this <see cref="DocumentationNode"/>.
        /// </summary>
        protected override IDocumentation CreateDocumentation()
        {
            // Note: the call to SystemModelContent is null-checked.
            // It can be null if IElementCreateInfoParse.ForPasteData
            // is true and IElementServicesParse.ParsingAtModelSetup is true.
            var instanceName = SystemModelContent != null ? SystemModelContent.AliasName : string.Empty;
            return new Documentation { InstanceName = instanceName, Name = instanceName };
        }

        /// <summary>
        /// Gets or sets the font of the documentation node.
        /// </summary>
        public SMFont Font
        {
            get
            {
                if (SystemModelContent.IsRooted() && SystemModelContent.TryGetValue(DecorationSymbols.Font, out SMFont value))
                {
                    return value;
                }
                return GetDefaultSMFont();
            }

            set
            {
                if (SystemModelContent.IsRooted())
                {
                    SystemModelContent.SetValue(DecorationSymbols.Font, value);
                }
            }
        }

        /// <summary>
        /// Modifies this <see cref="DocumentationNode"/> instance by
        /// changing the font size of the <see cref="DocumentationNode"/>'s font
        /// and setting it to the specified size.
        /// </summary>
        /// <param name="fontSize">
        /// The new font size to be applied to this <see cref="SMFont"/>.
        /// This value is measured in logical units (device-independent pixels),
        /// often representing points at 96 DPI.
        /// </param>
        public void SetFontSize(float fontSize)
        {
            Font = Font.SetSize(fontSize);
        }

        /// <summary>
        /// Modifies this <see cref="DocumentationNode"/> instance by
        /// changing the font family of the <see cref="DocumentationNode"/>'s font
        /// and setting it to the specified value.
        /// </summary>
        /// <param name="fontFamily">
        /// The new font family name to be applied to this <see cref="Font"/>.
        /// </param>
        public void SetFontFamily(string fontFamily)
        {
            Font = Font.SetFamily(fontFamily);
        }

        /// <summary>
        /// Modifies this <see cref="DocumentationNode"/> instance by
        /// updating the font style of the <see cref="DocumentationNode"/>'s font.
        /// </summary>
        /// <param name="fontStyle">
        /// The new font style to be applied to this <see cref="SMFont"/>,
        /// such as bold or italic.
        /// </param>
        public void SetFontStyle(SMFontStyles fontStyle)
        {
            Font = Font.SetStyle(fontStyle);
        }

        /// <summary>
        /// Gets the default <see cref="SMFont"/> for a <see cref="DocumentationNode"/>.
        /// </summary>
        /// <returns>The default <see cref="SMFont"/> for a <see cref="DocumentationNode"/>.</returns>
        private static SMFont GetDefaultSMFont()
        {
            return new SMFont(SMFont.WpfDefaultFontFamily, SMFontStyles.Normal, SMFont.WpfDefaultFontSize);
        }

        /// <summary>
        /// Queries the DocumentationNode for its services, such as searchable and localizable.
        /// </summary>
        /// <typeparam name="T"> The service type being requested</typeparam>
        /// <returns> Query Result that contains the DocumentationNode's service or null</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                return new QueryResult<T>(_localizableContentService as T);
            }

            if (typeof(T) == typeof(ISearchable))
            {
                ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                searchable.CanReplaceText = e =>
                {
                    return Title.Contains(e.OldText, StringComparison.CurrentCultureIgnoreCase) ||
                           Subtitle.Contains(e.OldText, StringComparison.CurrentCultureIgnoreCase) ||
                           Description.Contains(e.OldText, StringComparison.CurrentCultureIgnoreCase);
                };
                searchable.ReplaceFunction = e =>
                {
                    Title = SearchableHelper.ReplaceTextInField(Title, e.OldText, e.NewText);
                    Subtitle = SearchableHelper.ReplaceTextInField(Subtitle, e.OldText, e.NewText);
                    Description = SearchableHelper.ReplaceTextInField(Description, e.OldText, e.NewText);
                };
                searchable.ElementType = NationalInstruments.MocCommon.SourceModel.Comment.Create(new ElementCreateInfo(Host)).SpecificKind;
                searchable.SearchableProperties = searchable.SearchableProperties.Concat(new[]
                {
                    new SearchableProperty(Title){FilterName = LocalizedStrings.CommentSearchableContentName},
                    new SearchableProperty(Subtitle){FilterName = LocalizedStrings.CommentSearchableContentName},
                    new SearchableProperty(Description){FilterName = LocalizedStrings.CommentSearchableContentName},
                });

                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }
    }

    /// <summary>This static class creates an instance of <see cref="DocumentationNode"/> as a fixup
    /// when considering a decoration with an image path</summary>
    public static class DocumentationNodeXmlParserFactory
    {
        /// <summary>Determines and creates an appropriate instance of <see cref="DocumentationNode"/></summary>
        /// <param name="elementCreateInfo">object containing data necessary for creation</param>
        /// <returns>new instance</returns>
        [XmlParserFactoryMethod("DecorationElements", DecorationSystemDiagramNamespaceSchema.ParsableNamespaceName)]
        public static Element CreateContent(IElementCreateInfo elementCreateInfo)
        {
            var systemModelFacadeManager = SystemModelCoreUtilities.FindSystemModelFacade<IEnvoyFacade>(elementCreateInfo.NewOwner);
            var currentImagePath = elementCreateInfo.XmlReader.GetAttribute("ImagePath");
            if (string.IsNullOrEmpty(currentImagePath))
            {
                return null;
            }
            else
            {
                var documentationNodeContent = systemModelFacadeManager.Instantiate(DocumentationNodeCatalogItem.Name);
                systemModelFacadeManager.SetValue(documentationNodeContent, DecorationSymbols.IsImageVisible, true);
                systemModelFacadeManager.SetValue(documentationNodeContent, DecorationSymbols.IsTitleVisible, false);
                systemModelFacadeManager.SetValue(documentationNodeContent, DecorationSymbols.IsSubtitleVisible, false);
                systemModelFacadeManager.SetValue(documentationNodeContent, DecorationSymbols.IsDescriptionVisible, false);
                var relativePath = MakeLocalImageCopyAndGetPath(systemModelFacadeManager, currentImagePath);
                systemModelFacadeManager.SetValue(documentationNodeContent, DecorationSymbols.ImagePath, relativePath);
                return DocumentModelSerializationUtilities.CreateElementFromModelContent(documentationNodeContent, elementCreateInfo.Host);
            }
        }

        /// <summary>This method copies an image from a relative or absolute path and puts it into the local project folder
        /// if the file passed was not null</summary>
        /// <param name="envoyFacadeManager">The current system model through which data about the documentationNode will be accessed</param>
        /// <param name="imagePath">The path where the image being copied is currently located</param>
        /// <returns>The relative path location where the image was copied</returns>
        private static string MakeLocalImageCopyAndGetPath(IEnvoyFacade envoyFacadeManager, string imagePath)
        {
            var project = envoyFacadeManager.RootEnvoy.Project;
            // If the path passed in was relative and the image is somewhere in this project then nothing
            // needs to be done and it will be persisted
            if (!LongPath.IsPathRooted(imagePath) && project.StorageManager.FileExists(imagePath, ImagePersistenceManager.GetAvailableProjectRootDirectory(project)))
            {
                return imagePath;
            }

            // If the image is stored on disk and the path passed is not relative or the image has been found
            // to be stored in another project create a copy
            if (project.StorageManager.FileExists(imagePath, string.Empty))
            {
                var imagePathInLocalProject = ImagePersistenceManager.CopyExistingImage(imagePath, LongPath.GetFileName(imagePath), project);
                if (!string.IsNullOrEmpty(imagePathInLocalProject))
                {
                    return imagePathInLocalProject;
                }
            }

            // This image is not possible to persist
            return string.Empty;
        }
    }
}
