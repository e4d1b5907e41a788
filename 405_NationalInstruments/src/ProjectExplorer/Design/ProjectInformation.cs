using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// Object which holds project information specified by the user.
    /// </summary>
    public class ProjectInformation : Definition
    {
        #region Property Flyweights and ElementPropertyData

        /// <summary>
        /// Describes the author property of this element
        /// </summary>
        public static readonly PropertySymbol AuthorPropertySymbol = ExposeStaticProperty<ProjectInformation>(
            "Author",
            obj => obj.Author,
            (obj, value) => obj.Author = (String)value,
            PropertySerializers.StringSerializer,
            null);

        /// <summary>
        /// Describes the ProjectIconFileName for this element.
        /// </summary>
        public static readonly PropertySymbol IconFileNamePropertySymbol = ExposeStaticProperty<ProjectInformation>(
            "ProjectIconFilename",
            (obj) => obj.IconFileName,
            (obj, value) => obj.IconFileName = (String)value,
            PropertySerializers.StringSerializer,
            DefaultImageName);

        /// <summary>
        /// Description of the ProjectIconFileName for this element.
        /// </summary>
        public static readonly PropertySymbol IconBackgroundFileNamePropertySymbol = ExposeStaticProperty<ProjectInformation>(
            "ProjectIconBackgroundFilename",
            (obj) => obj.IconBackgroundFileName,
            (obj, value) => obj.IconBackgroundFileName = (String)value,
            PropertySerializers.StringSerializer,
            DefaultImageName);

        /// <summary>
        /// Describes the Description property of this element
        /// </summary>
        public static readonly PropertySymbol DescriptionPropertySymbol = ExposeStaticProperty<ProjectInformation>(
            "Description",
            obj => obj.Description,
            (obj, value) => obj.Description = (String)value,
            PropertySerializers.StringSerializer,
            null, PropertySymbolAttributes.Localizable | PropertySymbolAttributes.CustomDirty);

        /// <summary>
        /// Describes the LicenseFeatureNames property of this element
        /// </summary>
        public static readonly PropertySymbol LicenseFeatureNamesPropertySymbol = ExposeStaticProperty<ProjectInformation>(
            "LicenseFeatureNames",
            obj => obj.LicenseFeatureNames,
            (obj, value) => obj.LicenseFeatureNames = ((IEnumerable<string>)value).ToList(),
            PropertySerializers.StringEnumerableSerializer,
            null);

        /// <summary>
        /// Describes the Tags property of this element
        /// </summary>
        public static readonly PropertySymbol TagsPropertySymbol = ExposeStaticProperty<ProjectInformation>(
            "Tags",
            obj => obj.Tags,
            (obj, value) => obj.Tags = (IEnumerable<String>)value,
            PropertySerializers.StringEnumerableSerializer,
            Enumerable.Empty<string>());

        #endregion

        #region Element Binding

        /// <summary>
        /// The Project information xml element name.
        /// </summary>
        private const string ElementName = "ProjectInformation";

        /// <summary>
        /// The model definition type name string for the ProjectInformation.
        /// This is used in querying for the type, and can be used in XmlModelingDefinedBy and XmlModelingDefinition.
        /// </summary>
        /// <example>ProjectInformation</example>
        public const string ModelDefinitionTypeString = "NationalInstruments.ProjectExplorer.Modeling.ProjectInformation";

        /// <summary>
        /// The ProjectInformation's XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NICore.Configuration.Namespace);
            }
        }

        /// <summary>
        /// Set of license requirements.
        /// </summary>
        public IEnumerable<string> LicenseFeatureNames { get; internal set; }

        /// <summary>
        /// The ProjectInformation factory method.  Also serves as a Soft Imported type callback.
        /// </summary>
        /// <param name="elementCreateInfo">Class to create information for an element.</param>
        /// <returns>ProjectInformation Storage.</returns>
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [XmlParserFactoryMethod(ElementName, Configuration.Namespace)]
        static internal ProjectInformation CreateProjectInformation(IElementCreateInfo elementCreateInfo)
        {
            ProjectInformation projectInformation = new ProjectInformation()
                                                                   {
                                                                       Host = elementCreateInfo.Host
                                                                   };
            projectInformation.Init(elementCreateInfo);
            return projectInformation;
        }

        /// <summary>
        /// Gets or sets the composition host to be used for filling imports on the element.
        /// </summary>
        public override ICompositionHost Host { get; set; }

        #endregion

        /// <summary>
        /// The name of the element being used to indicate that the default image is to be used.
        /// </summary>
        public const String DefaultImageName = "{5E9FEDE2-DC46-4D5F-851C-CD61804A4055}";

        /// <summary>
        /// The name of the element being used to indicate that no background image is to be used.
        /// </summary>
        public const String BlankImageName = "{D7561717-D660-4FB3-8F22-FA34432FBB21}";

        internal const string ProjectInformationQualifiedName = "ProjectInformation";

        /// <summary>
        /// Default image for Project.
        /// </summary>
        public static readonly PlatformImage DefaultIcon =
            (PlatformImage)(ImageSource)
            ResourceHelpers.LoadBitmapImage(typeof(Project), "Shell/Images/Leaf_DefaultForeground.png");

        /// <summary>
        /// Shared by all instances and built around DefaultIcon only, unlike the per-icon
        /// IconDataSource.
        /// </summary>
        private static RenderDataCollection _iconDataSource;

        /// <summary>
        /// Static constructor for ProjectInformation.
        /// </summary>
        static ProjectInformation()
        {
            // An empty custom title is shown as the element's Title instead of blank text.
            ElementLocalizationHelpers.UseAlternateValueIfEmpty<ProjectInformation>(
                Definition.CustomTitlePropertySymbol,
                (e, s) => e.Title);
        }

        private string _description;

        private string _author;

        /// <summary>
        /// Gets or sets project description.
        /// </summary>
        public virtual string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // Setting the same value enlists no undo item.
                if (value != _description)
                {
                    string oldValue = _description;
                    _description = value;
                    // The undo callback writes the field directly, so undo and redo do not create
                    // a new transaction entry.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "Description",
                        oldValue,
                        value,
                        (v, _) => _description = v);
                }
            }
        }

        /// <summary>
        /// Gets or sets project author.
        /// </summary>
        public virtual string Author
        {
            get
            {
                return _author;
            }
            set
            {
                if (value != _author)
                {
                    string oldValue = _author;
                    _author = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "Author",
                        oldValue,
                        value,
                        (v, _) => _author = v);
                }
            }
        }

        /// <summary>
        /// Gets or sets the string value containing the file name of the source code for the project icon
        /// </summary>
        public String IconFileName
        {
            get
            {
                // An empty or default value is resolved from the stored icon on read; this also
                // covers the empty string left by UpdateForegroundImage.
                if (string.IsNullOrEmpty(_iconFileName) ||
                    _iconFileName == DefaultImageName)
                {
                    var projectIcon = Project.GetProjectInformationIcon();
                    // Caches the resolved name, but a default result is looked up again on the
                    // next read.
                    _iconFileName = projectIcon != null ? projectIcon.FileName : DefaultImageName;
                }

                return _iconFileName;
            }
            set
            {
                // Empty input resets to the default marker without deleting any stored icon and
                // without undo.
                if (String.IsNullOrEmpty(value))
                {
                    _iconFileName = DefaultImageName;
                    return;
                }
                if (value != _iconFileName)
                {
                    string oldValue = _iconFileName;
                    _iconFileName = value;
                    // The value is a file path, copied into the project by UpdateForegroundImage,
                    // which then clears the field so the next read returns the stored file's name.
                    UpdateForegroundImage();
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "ProjectIconFilename",
                        oldValue,
                        value,
                        (v, _) =>
                        {
                            _iconFileName = v;
                            // Undo and redo re-apply the old or new path, copying or deleting the
                            // icon file each time.
                            UpdateForegroundImage();
                        });
                }
            }
        }

        /// <summary>
        /// Gets or sets the tags of the project.
        /// </summary>
        public IEnumerable<string> Tags
        {
            get
            {
                return _tags;
            }

            set
            {
                // Null and an empty sequence count as different, so changing between them is
                // recorded as a change.
                if ((_tags == null && value != null)
                    || (_tags != null && value == null)
                    || (_tags != null && value != null && !_tags.SequenceEqual(value)))
                {
                    var oldTags = _tags;
                    _tags = value;
                    // The change is recorded under "LicenseFeatureNames", not "Tags".
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "LicenseFeatureNames",
                        oldTags,
                        value,
                        (f, _) => _tags = f,
                        hints: TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// The project associated with this ProjectInformation object.
        /// </summary>
        private Project Project
        {
            get
            {
                // Null when the owner is not a source file or its main definition is not a
                // Project; the icon getters then pass null to helpers that return null.
                return ((Owner as SourceFileBase)?.MainDefinition as Project);
            }
        }

        /// <summary>
        /// Gets or sets the string value containing the file name of the source code for the project information background icon
        /// </summary>
        public String IconBackgroundFileName
        {
            get
            {
                if (string.IsNullOrEmpty(_iconBackgroundFileName) ||
                    _iconBackgroundFileName == DefaultImageName)
                {
                    var projectIcon = Project.GetProjectInformationIcon(ProjectInformationIcon.ProjectIconBackgroundName);
                    _iconBackgroundFileName = projectIcon != null ? projectIcon.FileName : DefaultImageName;
                }
                return _iconBackgroundFileName;
            }
            set
            {
                // Empty input and the blank marker both mean no background; setting this deletes
                // nothing and adds no undo step.
                if (string.IsNullOrEmpty(value) ||
                    string.Equals(value, BlankImageName))
                {
                    _iconBackgroundFileName = BlankImageName;
                    return;
                }

                // The default marker is stored as is, which does not remove a stored background
                // icon.
                if (string.Equals(value, DefaultImageName))
                {
                    _iconBackgroundFileName = DefaultImageName;
                    return;
                }

                if (value != _iconBackgroundFileName)
                {
                    string oldValue = _iconBackgroundFileName;
                    _iconBackgroundFileName = value;
                    UpdateBackgroundImage();

                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "ProjectIconBackgroundFilename",
                        oldValue,
                        value,
                        (v, _) =>
                        {
                            _iconBackgroundFileName = v;
                            UpdateBackgroundImage();
                        });
                }
            }
        }

        /// <inheritdoc />
        public override string GetDefaultTitle()
        {
            var title = base.GetDefaultTitle();
            // The project file name, without extension, takes priority over the base title.
            if (!string.IsNullOrEmpty(this.Project?.ProjectFileName))
            {
                title = StringUtilities.GetFileNameWithoutExtension(this.Project.ProjectFileName);
            }

            return title;
        }

        /// <summary>
        /// Data source that contains bitmap of icon image
        /// </summary>
        public static RenderDataCollection IconDataSource
        {
            get
            {
                if (_iconDataSource == null)
                {
                    var iconBackground = NineGridData.CreateStretchNineGrid();
                    iconBackground.ImageSource = DefaultIcon;
                    _iconDataSource = new RenderDataCollection(iconBackground);
                }

                return _iconDataSource;
            }
        }

        /// <summary>
        /// Removes the ProjectInformation object from the specified project.
        /// </summary>
        /// <param name="project">Project from which to remove the ProjectInformation object.</param>
        public static void RemoveProjectInfo(Project project)
        {
            // Matches the extension method of the same name; does nothing if the project is not
            // owned by a source file.
            var projectFile = project.Owner as SourceFileBase;
            if (projectFile != null)
            {
                var projectInformation = project.GetProjectInfo();
                if (projectInformation != null)
                {
                    projectFile.RemoveComponent(projectInformation);
                }
            }
        }

        /// <summary>
        /// Starts empty rather than null, matching the Tags default.
        /// </summary>
        private IEnumerable<string> _tags = Enumerable.Empty<string>();

        /// <summary>
        /// Stored text that displays the source code filename for the Project icon
        /// </summary>
        private String _iconFileName = DefaultImageName;

        /// <summary>
        /// Stored text that displays the source code filename for the Project background icon
        /// </summary>
        private String _iconBackgroundFileName = DefaultImageName;

        private void UpdateBackgroundImage()
        {
            // Without a project, the path stays in the field and no file is copied; once copied,
            // the field is cleared so getters ask the stored icon for its name.
            if (Project != null)
            {
                UpdateImage(
                    ProjectInformationIcon.ProjectIconBackgroundName,
                    this._iconBackgroundFileName);

                _iconBackgroundFileName = String.Empty;
            }
        }

        private void UpdateForegroundImage()
        {
            if (Project != null)
            {
                UpdateImage(
                    ProjectInformationIcon.ProjectIconName,
                    this._iconFileName);

                _iconFileName = String.Empty;
            }
        }

        private void UpdateImage(string projectIconModelName, string newFilePath)
        {
            var projectIcon = Project.GetProjectInformationIcon(projectIconModelName);
            // Either marker means "no custom image", so any existing icon is removed rather than
            // replaced.
            if (newFilePath != DefaultImageName && newFilePath != BlankImageName)
            {
                if (projectIcon != null)
                {
                    projectIcon.ChangeIcon(newFilePath);
                }
                else
                {
                    Project.AddProjectInformationIcon(projectIconModelName, newFilePath);
                }
            }
            else
            {
                projectIcon?.DeleteIcon();
            }
        }
    }
}
