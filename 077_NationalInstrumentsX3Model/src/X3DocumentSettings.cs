using System;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling.Persistence;
using NationalInstruments.SourceModel.Modeling.Parsing;

namespace NationalInstruments.X3.Model
{
    //*********************************************************************
    /// <summary>
    /// Represents document-level settings</summary>
    /// <remarks>
    /// This information is only attached to a document if one or more of 
    /// the settings are true; otherwise, the X3DocumentSettings model is not
    /// created which transitively means that no X3DocumentSettings block
    /// exists in the saved document file.</remarks>
    //*********************************************************************
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(X3DocumentSettings))]
    public class X3DocumentSettings : NationalInstruments.SourceModel.Modeling.Content, NationalInstruments.SourceModel.Modeling.IModel
    {
        public const string ShowFileOnStartupPropertyName = "ShowFileOnStartup";
        public const bool ShowFileOnStartupDefaultValue = true;
        /// <summary>
        /// This older attribute name is still accepted when parsing but is never written.
        /// </summary>
        public const string OldIsTeacherOnlyFilePropertyName = "TeacherOnlyFile";
        public const string IsTeacherOnlyFilePropertyName = "IsTeacherOnlyFile";
        public const bool IsTeacherOnlyFileDefaultValue = false;
        public const string IsHiddenDependencyPropertyName = "IsHiddenDependency";
        public const bool IsHiddenDependencyDefaultValue = false;

        /// <summary>
        /// These initial values must match the DefaultValue constants, because the generator uses
        /// the defaults to decide whether anything is written.
        /// </summary>
        bool _showFileOnStartup = true;
        bool _isTeacherOnlyFile = false;
        bool _isHiddenDependency = false;

        /// <summary>
        /// Get the Host Container
        /// </summary>
        [Import]
        public ICompositionHost Host
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the document should be shown to the user when the application starts
        /// </summary>
        public bool ShowFileOnStartup
        {
            get
			{ 
				return _showFileOnStartup;
			}

            set
            {
                // An unchanged value returns early so that no transaction entry is recorded.
                if (value == _showFileOnStartup)
                {
                    return;
                }
                _showFileOnStartup = value;
                // The previous value is !value because this is a bool and it is known to have
                // changed. The lambda restores the field on undo or redo.
                this.TransactionRecruiter.EnlistPropertyItem<bool>(this, ShowFileOnStartupPropertyName, !value, _showFileOnStartup, (t, _) => { _showFileOnStartup = t; },TransactionHints.Semantic);
            }
        }
        /// <summary>
        /// Determine if a document should be shown to the user on startup.
        /// </summary>
        /// <param name="envoy">document</param>
        /// <returns>true if should show</returns>
        public static bool ShouldShowFileOnStartup(Envoy envoy)
        {
            // A document without a settings child shows on startup, which matches
            // ShowFileOnStartupDefaultValue.
            var documentSettings = (from a in envoy.Children where a is X3DocumentSettings select a).FirstOrDefault() as X3DocumentSettings;
            bool showFile = ((documentSettings == null) || documentSettings.ShowFileOnStartup);
            return showFile;
        }
        /// <summary>
        /// Gets or sets whether the document should be a teacher only document
        /// </summary>
        public bool IsTeacherOnlyFile
        {
            get
            {
                return _isTeacherOnlyFile;
            }

            set
            {
                if (value == _isTeacherOnlyFile)
                {
                    return;
                }
                _isTeacherOnlyFile = value;
                this.TransactionRecruiter.EnlistPropertyItem<bool>(this, IsTeacherOnlyFilePropertyName, !value, _isTeacherOnlyFile, (t, _) => { _isTeacherOnlyFile = t; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Determines if an envoy is a teacher only file.
        /// </summary>
        /// <param name="envoy">the file</param>
        /// <returns>if the envoy is a teacher only file</returns>
        public static bool IsEnvoyTeacherOnlyFile(Envoy envoy)
        {
            var documentSettings = (from a in envoy.Children where a is X3DocumentSettings select a).FirstOrDefault() as X3DocumentSettings;
            return (documentSettings != null && documentSettings.IsTeacherOnlyFile);
        }
        
        /// <summary>
        /// Gets or sets whether the document should be not be shown in the FileExplorer 
        /// dependencies tree.
        /// </summary>
        public bool IsHiddenDependency
        {
            get
            {
                return _isHiddenDependency;
            }

            set
            {
                if (value == _isHiddenDependency)
                {
                    return;
                }
                _isHiddenDependency = value;
                this.TransactionRecruiter.EnlistPropertyItem<bool>(this, IsHiddenDependencyPropertyName, !value, _isHiddenDependency, (t, _) => { _isHiddenDependency = t; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Determines if an envoy is marked as hidden in project explorer.
        /// </summary>
        /// <param name="envoy">the file</param>
        /// <returns>if the file is marked as hidden in project explorer</returns>
        public static bool IsEnvoyHiddenDependency(Envoy envoy)
        {
            var documentSettings = (from a in envoy.Children where a is X3DocumentSettings select a).FirstOrDefault() as X3DocumentSettings;
            return (documentSettings != null && documentSettings.IsHiddenDependency);
        }

        /// <summary>
        /// Changes the X3DocumentSettings for the Envoy by transacting and applying the given changer.
        /// If it doesn't exist, the setting is created before transacting.
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="x3SettingsChanger"></param>
        public static void ChangeX3DocumentSettings(Envoy envoy, X3SettingsChanger x3SettingsChanger)
        {
            // Both arguments are required; a null for either throws with no parameter name.
            if (x3SettingsChanger == null || envoy == null)
            {
                throw new ArgumentNullException();
            }

            X3DocumentSettings settings = (from a in envoy.Children
                                           where a is X3DocumentSettings
                                           select a).FirstOrDefault() as X3DocumentSettings;

            //if settings doesn't exist, create one before being included in transaction
            bool settingsMissing = false;
            if (settings == null)
            {
                settingsMissing = true;
                // The new settings object is created outside the transaction but added inside it,
                // so undoing also removes it.
                settings = envoy.Host.CreateInstance<X3DocumentSettings>();
            }

            // A transaction is started only when the manager asks for one. Otherwise it stays null
            // and the change joins any open transaction.
            using (var transaction = envoy.TransactionManager == null || envoy.TransactionManager.ShouldBeginTransaction() != BeginTransactionState.ShouldBeginTransaction
                                                    ? null
                                                    : envoy.TransactionManager.BeginTransaction("Add / Update X3DocumentSettings", TransactionPurpose.NonUser))
            {
                if (settingsMissing)
                {
                    envoy.Children.Add(settings);
                }

                x3SettingsChanger(settings);
                // CheckNullCommit is called on a variable that may be null, so it is invoked as an
                // extension method.
                transaction.CheckNullCommit();
            }
        }



        #region IModel
        //*********************************************************************
        /// <summary>Create the model generator for this model</summary>
        /// <returns>Visitor model generator</returns>
        //*********************************************************************
        public IModelGenerator CreateGenerator()
        {
            return Host.CompositionContainer.CreateInstance<X3DocumentSettingsGenerator>();
        }

        //*********************************************************************
        /// <summary>
        /// Gets the ModelBatchRules of the model
        /// </summary>
        /// <value>A collection of some model rules that need to run for a given model.</value>
        /// <remarks>
        /// These rules apply to all models.</remarks>
        //*********************************************************************
        public System.Collections.Generic.IList<NationalInstruments.SourceModel.Modeling.ModelBatchRule>
            ModelBatchRules
        {
            get
            {
                // A new empty list is returned on every get, so there are no rules.
                return new System.Collections.Generic.List<NationalInstruments.SourceModel.Modeling.ModelBatchRule>();
            }
        }

        //*********************************************************************
        /// <summary>Gets a name for the model</summary>
        //*********************************************************************
        public string ModelName
        {
            get
            {
                return "X3DocumentSettings";
            }
        }

        //*********************************************************************
        /// <summary>Gets the preferred wiring behavior.</summary>
        /// <remarks>Document settings are not wired, so there is no
        /// preferred wiring behavior.</remarks>
        //*********************************************************************
        public IWiringBehavior DefaultWiringBehavior
        {
            get
            {
                return null;
            }
        }
        #endregion
    }

    //*********************************************************************
    /// <summary>
    /// Generates XML for the X3DocumentSettings.
    /// </summary>
    //*********************************************************************
    public class X3DocumentSettingsGenerator : NationalInstruments.SourceModel.Modeling.Persistence.XmlModelGenerator
    {
        public const string SchemaUri = "http://www.ni.com/X3DocumentSettings.xsd";
        #region Transaction event handling
        //*********************************************************************
        /// <summary>
        /// Generates the X3DocumentSettings for the document.
        /// Will not be generated if all settings are in their default state.
        /// </summary>
        //*********************************************************************
        public override void Generate(NationalInstruments.SourceModel.Modeling.Element model, NationalInstruments.SourceModel.Modeling.PropertyContext propertyContext)
        {
            X3DocumentSettings settings = model as X3DocumentSettings;
            if (settings != null)
            {
                // The element is written only when some setting differs from its default, so
                // documents with all defaults carry no settings block.
                if (!settings.ShowFileOnStartup || settings.IsTeacherOnlyFile || settings.IsHiddenDependency)
                {
                    VisitX3DocumentSettings(settings);
                }
            }
            // Flush runs even when nothing is written or the model is not a settings object.
            this.XmlWriter.Flush();
        }
        #endregion

        #region Visit methods
        //*********************************************************************
        /// <summary>Handles the writing of the settings to the document.</summary>
        /// <param name="settings">the settings.</param>
        public void VisitX3DocumentSettings(X3DocumentSettings settings)
        {
            // The namespace must equal SchemaUri, because the parser is exported under that URI
            // and is chosen by it.
            this.XmlWriter.WriteStartElement("X3DocumentSettings", X3DocumentSettingsGenerator.SchemaUri);
            // All three attributes are written together once any one of them is non-default.
            this.XmlWriter.WriteAttributeString(X3DocumentSettings.ShowFileOnStartupPropertyName, X3Serialization.Serialize(settings.ShowFileOnStartup));
            this.XmlWriter.WriteAttributeString(X3DocumentSettings.IsTeacherOnlyFilePropertyName, X3Serialization.Serialize(settings.IsTeacherOnlyFile));
            this.XmlWriter.WriteAttributeString(X3DocumentSettings.IsHiddenDependencyPropertyName, X3Serialization.Serialize(settings.IsHiddenDependency));
            this.XmlWriter.WriteEndElement();
        }
        #endregion
    }

    //*********************************************************************
    /// <summary>
    /// Parses XML generated by the X3DocumentSettingsGenerator.
    /// </summary>
    //*********************************************************************
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(NationalInstruments.SourceModel.Modeling.IModelParser))]
    [ExportMetadata("ParserNamespace", X3DocumentSettingsGenerator.SchemaUri)]
    public class X3DocumentSettingsParser : NationalInstruments.SourceModel.Modeling.Persistence.XmlModelParser
    {
        /// <summary>
        /// Get the Host Container
        /// </summary>
        [Import]
        public ICompositionHost Host
        {
            get;
            set;
        }

        #region Parser implementation

        //*********************************************************************
        /// <summary>Reads the X3DocumentSettings from the document.</summary>
        /// <returns>completion status</returns>
        //*********************************************************************
        protected override bool OnParse()
        {
            // The reader must be positioned on the X3DocumentSettings element itself. Otherwise
            // the parse reports failure.
            if (this.XmlReader.NodeType == System.Xml.XmlNodeType.Element &&
                this.XmlReader.LocalName == "X3DocumentSettings")
            {
                Result.RootElement = (Element)ParseX3DocumentSettings();
                if (Result.RootElement != null)
                    return true;
            }
            return false;
        }
        #endregion

        #region  Local methods

        //*********************************************************************
        /// <summary>
        /// Reads attributes for the X3DocumentSettings.
        /// </summary>
        /// <returns>Settings with which to set the X3DocumentSettings.</returns>
        //*********************************************************************
        X3DocumentSettings ParseX3DocumentSettings()
        {
            // Attributes that are missing or cannot be parsed leave the defaults in place, and
            // unknown attributes are ignored.
            var documentSettings = Host.CreateInstance<X3DocumentSettings>();

            // Handle property attributes
            if (this.XmlReader.MoveToFirstAttribute())
            {
                do
                {
                    if (this.XmlReader.LocalName == X3DocumentSettings.ShowFileOnStartupPropertyName)
                    {
                        bool shouldShowFile;
                        if (X3Serialization.TryParseBoolean(this.XmlReader.Value, out shouldShowFile))
                            documentSettings.ShowFileOnStartup = shouldShowFile;
                    }
                    else if (this.XmlReader.LocalName == X3DocumentSettings.IsTeacherOnlyFilePropertyName ||
                        this.XmlReader.LocalName == X3DocumentSettings.OldIsTeacherOnlyFilePropertyName)
                    {
                        bool isTeacherOnlyFile;
                        if (X3Serialization.TryParseBoolean(this.XmlReader.Value, out isTeacherOnlyFile))
                            documentSettings.IsTeacherOnlyFile = isTeacherOnlyFile;
                    }
                    else if (this.XmlReader.LocalName == X3DocumentSettings.IsHiddenDependencyPropertyName)
                    {
                        bool isHiddenDependency;
                        if (X3Serialization.TryParseBoolean(this.XmlReader.Value, out isHiddenDependency))
                            documentSettings.IsHiddenDependency = isHiddenDependency;
                    }
                }
                while (this.XmlReader.MoveToNextAttribute());
                // The reader is returned to the element after walking its attributes so the caller
                // continues from the element node.
                this.XmlReader.MoveToElement(); // push us back to element...
            }
            return documentSettings;
        } 
        #endregion
    }
}
