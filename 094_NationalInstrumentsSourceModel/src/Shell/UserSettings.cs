using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// This class is used to store views for a specific element in a document.
    /// 
    /// It is not generic, because we need to serialize a mixed content combination
    /// of these views.
    /// </summary>
    public class UserSetting : ISerializableUserSetting
    {        
        private Element _element;
        private string _key;
        private string _serializedRoot;
        private string _serializedPath;

        /// <summary>
        /// Main constructor.
        /// </summary>
        public UserSetting()
        {
        }

        /// <summary>
        /// Initializing constructor.
        /// </summary>
        /// <param name="element">
        /// The element that the user setting is for.
        /// </param>
        /// <param name="key">
        /// The user setting's key.
        /// </param>
        public UserSetting(Element element, string key)
        {
            Element = element;
            Key = key;
        }
        #region IUserSetting Members

        /// <summary>
        /// Gets the element that user setting is for.
        /// </summary>
        public Element Element
        {
            get
            {
                return _element;
            }
            private set
            {
                _element = value;
            }
        }

        /// <summary>
        /// Gets the key for the user setting, usually the name of the property the setting controls.
        /// </summary>
        public string Key
        {
            get
            {
                return _key;
            }
            private set
            {
                _key = value;
            }
        }

        /// <summary>
        /// Raised when a property on an object changes.
        /// This is used in data bindings to detect when a bound property has changed.
        /// </summary>
	    [SuppressMessage(
            "NationalInstruments.MeasurementStudio.Libraries",
            "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property changed helper function.
        /// </summary>
        /// <param name="property">The property that changed.</param>
        protected void NotifyPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    
        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Gets a schema for the object.
        /// </summary>
        /// <returns>Returns null.</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Peforms deserialization.
        /// </summary>
        /// <param name="reader">The xml reader to parse from.</param>
        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // The element's local name becomes the key. Root and Path are read while the reader is
            // still on the start tag, before ReadStartElement moves past it. OnReadXml also sees
            // the reader on the start tag.
            Key = reader.LocalName;
            _serializedRoot = reader.GetAttribute("Root");
            _serializedPath = reader.GetAttribute("Path");
            OnReadXml(reader);
            reader.ReadStartElement();
        }

        /// <summary>
        /// Performs serialization.
        /// </summary>
        /// <param name="writer">The xml writer to write xml to.</param>
        public void WriteXml(XmlWriter writer)
        {
            String rootString = null;

            var sourceFile = Element as NationalInstruments.SourceModel.Modeling.SourceFile;
            var envoy = Element as Envoys.Envoy;
            var definition = Element as Modeling.Definition;
            var project = Element as Envoys.Project;
            var qualifiedObject = Element.GetFirstSelfAndAncestorOfType<Naming.IQualifiedObject>();

            // The order matters when an element matches several types. SourceFile wins over Envoy,
            // Envoy over Project, and Project over Definition. The qualified ancestor is used only
            // when none of them match.
            if (sourceFile != null)
            {
                rootString = "SourceFile";
            }
            else if (envoy != null)
            {
                rootString = "Envoy";
            }
            else if (project != null)
            {
                rootString = "Project";
            }
            else if (definition != null)
            {
                rootString = "Definition";
            }
            else if (qualifiedObject != null)
            {
                // Root is one of four fixed words or the encoded qualified name. BindToItem must
                // recognise the same words, and resolves anything else as a qualified name.
                rootString = qualifiedObject.Name.ToEncodedString();
            }

            if (!String.IsNullOrEmpty(rootString))
            {
                writer.WriteAttributeString("Root", rootString);
            }

            var connectable = Element as Connectable;
            if (connectable != null)
            {
                // Path is written only for a Connectable. BindToItem uses it only when Root
                // resolved to a RootDiagram.
                writer.WriteAttributeString("Path", connectable.IdentifierPath);
            }

            OnWriteXml(writer);
        }

        /// <summary>
        /// Binds the object to it's parent item in the document.
        /// </summary>
        /// <param name="item">The parent document item.</param>
        public void BindToItem(Envoy item)
        {
            // A null or empty Root leaves Element unchanged, which is null for a setting built
            // with the parameterless constructor.
            if (_serializedRoot == "Envoy")
            {
                Element = (Element)item;
            }
            else if (_serializedRoot == "Project")
            {
                Element = item.Project;
            }
            else if (_serializedRoot == "SourceFile")
            {
                Element = item.File;
            }
            else if (_serializedRoot == "Definition")
            {
                Element = item.Definition;
            }
            else if (!String.IsNullOrEmpty(_serializedRoot))
            {
                // If nothing resolves, or the result is not an Element, Element becomes null, and
                // the serializer then does not store the setting.
                Element = item.Definition.Resolve(new Naming.QualifiedName(_serializedRoot)).FirstOrDefault() as SourceModel.Modeling.Element;
            }

            var designView = Element as RootDiagram;
            if (!String.IsNullOrEmpty(_serializedPath) && designView != null)
            {
                // The diagram is replaced by the connectable found at the stored path.
                Element = designView.GetConnectableWithPath(_serializedPath);
            }
            OnBindToItem(item);
        }

        /// <summary>
        /// Performs deserialization.
        /// </summary>
        /// <param name="reader">The xml reader to parse from.</param>
        protected virtual void OnReadXml(XmlReader reader)
        {
        }

        /// <summary>
        /// Performs serialization.
        /// </summary>
        /// <param name="writer">The xml writer to write xml to.</param>
        protected virtual void OnWriteXml(XmlWriter writer)
        {
        }

        /// <summary>
        /// Called when the object has been bound to its parent document item.
        /// </summary>
        /// <param name="item">The parent document item.</param>
        protected virtual void OnBindToItem(Envoy item)
        {
        }

        #endregion
        /// <summary>
        /// Initializes the user setting.
        /// </summary>
        /// <param name="element">The element the user setting is for.</param>
        protected virtual void Initialize(Element element)
        {
            Element = element;
        }
    }

    /// <summary>
    /// User settings manager initialization class
    /// </summary>
    /// <requiredInitialization><see cref="UserSettingsSerializer"/>.</requiredInitialization>
    [System.ComponentModel.Composition.Export(typeof(IProjectServiceInitialization))]
    [ProvidedInterface("NationalInstruments.SourceModel.Envoys.IUserSettingsManager")]
    [ImmediateBind(true)]
    public class UserSettingsManagerInitialization : ProjectServiceInitialization<UserSettingsManager>
    {
    }

    /// <summary>
    /// UserSettingsManager class
    /// </summary>
    /// <requiredInitialization>
    /// <element>UserSettingsSerializer</element>
    /// </requiredInitialization>
    public class UserSettingsManager : ProjectService, IUserSettingsManager
    {
        [System.ComponentModel.Composition.Import]
        public UserSettingsSerializer UserSettingsSerializer { get; set; }

        /// <summary>
        /// Settings are indexed by element and then by key, and are also kept in the flat
        /// observable _settings list. Each setting is in both, once.
        /// </summary>
        private readonly Dictionary<Element, Dictionary<string, IUserSetting>> _settingsDictionary = new Dictionary<Element, Dictionary<string, IUserSetting>>();

        private readonly ObservableCollection<IUserSetting> _settings = new ObservableCollection<IUserSetting>();

        private string _encodedName;

        public override void Attach(Envoy associatedItem)
        {
            base.Attach(associatedItem);
            UserSettingsSerializer.AddUserSettingManager(this);

            var definition = associatedItem.Definition;
            // Pruning of disconnected settings is hooked up only when the item has a definition.
            if (definition != null)
            {
                associatedItem.Definition.TransactionManager.OutermostTransactionEnding += HandleTransactionManager_OutermostTransactionEnding;
            }
        }

        public override void Detach()
        {
            // The serializer keeps this manager registered unless the item was deleted.
            if (AssociatedItem.IsDeleted)
            {
                UserSettingsSerializer.RemoveUserSettingManager(this);
            }

            // Store this for later in case this Manager needs to get resurrected after its item is deleted (in a close/undo scenario).
            EncodedName = AssociatedItem.Name.ToEncodedString();  
            base.Detach();
        }

        internal string EncodedName
        {
            get
            {
                if (AssociatedItem != null)
                {
                    return AssociatedItem.Name.ToEncodedString();
                }
                else
                {
                    return _encodedName;
                }
            }
            private set
            {
                _encodedName = value;
            }
        }

        #region IUserSettingsManager Members

        public void SetUserSetting(IUserSetting setting)
        {
            SetSetting(setting, true);
        }

        public IUserSetting GetUserSetting(Element element, string name)
        {
            IUserSetting setting = null;
            Dictionary<string, IUserSetting> elementSettings = null;

            if (_settingsDictionary.TryGetValue(element, out elementSettings))
            {
                elementSettings.TryGetValue(name, out setting);
            }

            return setting;
        }

        public void ClearUserSetting(Element element, string key)
        {
            ClearSetting(element, key, true);
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public IEnumerable<IUserSetting> Settings
        {
            get
            {
                return _settings;
            }
        }

        #endregion

        private void SetSetting(IUserSetting setting, bool notify)
        {
            if (setting == null)
            {
                throw new ArgumentException("Can't set null setting. Call ClearSetting if that is your intention.");
            }
            var settingElement = setting.Element;

            Dictionary<string, IUserSetting> elementSettings = null;

            // The setting's Element must not be null, because a null dictionary key throws.
            if (!_settingsDictionary.TryGetValue(settingElement, out elementSettings))
            {
                elementSettings = new Dictionary<string, IUserSetting>();
                _settingsDictionary.Add(settingElement, elementSettings);
            }

            IUserSetting oldSetting = null;
            // Replacing a key removes the previous instance from the flat list, so _settings holds
            // one entry per element and key.
            if (elementSettings.TryGetValue(setting.Key, out oldSetting))
            {
                _settings.Remove(oldSetting);
            }

            elementSettings[setting.Key] = setting;
            _settings.Add(setting);

            // For now, we need to notify for all settings explicitly,
            // because HasUserSetting must be True when we start applying bindings.
            // If we had a way to apply bindings after user settings have been deserialized,
            // we could skip these explicit notifications.
            if (notify)
            {
                // A property named by the key is raised on the element, so bindings see the new
                // setting.
                setting.Element.OnPropertyChanged(setting.Key);
            }
        }

        private void ClearSetting(Element element, string name, bool notify)
        {
            Dictionary<string, IUserSetting> elementSettings = null;

            if (_settingsDictionary.TryGetValue(element, out elementSettings))
            {
                IUserSetting setting = null;
                elementSettings.TryGetValue(name, out setting);
                // Clearing a missing element or key does nothing and raises no notification.
                if (setting != null)
                {
                    elementSettings.Remove(name);
                    _settings.Remove(setting);
                    if (notify)
                    {
                        element.OnPropertyChanged(name);
                    }
                }
            }
        }

        // Clean up settings for disconnected elements
        // This check only runs when the "outermost transaction" - the one that's not in a transaction -  
        // ends.  It's an arbitrary choice where to put this code - it just runs sometime after
        // the controller is sure that stuff was disconnected.
        void HandleTransactionManager_OutermostTransactionEnding(object sender, TransactionEventArgs e)
        {
            // ToArray takes a snapshot, because the loop removes keys from _settingsDictionary,
            // and enumerating Keys while removing throws. Only Content keys that are no longer
            // Attached are pruned. Other elements are never pruned here.
            IEnumerable<Element> disconnectedContent = _settingsDictionary.Keys.OfType<Content>().
                                                            Where(content => content.State != ContentState.Attached).
                                                                ToArray();

            foreach(var item in disconnectedContent)
            {
                Dictionary<string, IUserSetting> disconnectedSettings = null;
                if(_settingsDictionary.TryGetValue(item, out disconnectedSettings))
                {
                    // Each setting also leaves the flat list, keeping both collections in step.
                    disconnectedSettings.Values.ForEach(setting => _settings.Remove(setting));
                }

                _settingsDictionary.Remove(item);
            }
        }
    }

    public static class UserSettingsExtensions
    {
        /// <summary>
        /// Finds the user settings manager.
        /// </summary>
        /// <param name="element">The element.</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SourceFile", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public static IUserSettingsManager GetUserSettingsManager(this Element element)
        {
            var projectItem = NationalInstruments.SourceModel.Envoys.Envoy.GetProjectItem(element);
            if (projectItem == null)
            {
                if (element is Project)
                {
                    // A Project has no project item of its own, so its ProjectSettings item
                    // supplies the manager.
                    projectItem = ((Project)element).ProjectItems.FirstOrDefault(item => item is ProjectSettings);
                }
                if (projectItem == null)
                {
                    throw new InvalidOperationException("User settings not supported on Element's that aren't in a SourceFile/on a project item.");
                }
            }

            // This returns null if the item offers no IUserSettingsManager service.
            return projectItem.QueryService<IUserSettingsManager>().FirstOrDefault();
        }

        /// <summary>
        /// Sets the user setting.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="setting">The setting.</param>
        public static void SetUserSetting(this Element element, IUserSetting setting)
        {
            var settingsManager = element.GetUserSettingsManager();
            settingsManager.SetUserSetting(setting);
        }

        /// <summary>
        /// Gets the user setting.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        public static IUserSetting GetUserSetting(this Element element, string name)
        {
            // The lookup is keyed by this element, not by the element stored in any setting.
            return element.GetUserSettingsManager().GetUserSetting(element, name);
        }

        /// <summary>
        /// Clears the user setting.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="key">The key.</param>
        public static void ClearUserSetting(this Element element, string key)
        {
            var settingsManager = element.GetUserSettingsManager();
            settingsManager.ClearUserSetting(element, key);
        }

        /// <summary>
        /// Gets the user settings.
        /// </summary>
        /// <param name="element">The element.</param>
        public static IEnumerable<IUserSetting> GetUserSettings(this Element element)
        {
            var settingsManager = element.GetUserSettingsManager();
            // This returns every setting held by the manager, not only those for this element.
            return settingsManager.Settings;
        }
    }

    [System.ComponentModel.Composition.Export(typeof(UserSettingsSerializer))]
    public class UserSettingsSerializer : System.ComponentModel.Composition.IPartImportsSatisfiedNotification
    {
        [System.ComponentModel.Composition.Import]
        public Composition.ICompositionHost Host { get; set; }
        [System.ComponentModel.Composition.Import]
        public IDocumentManager DocumentManager { get; set; }
        const string UserSettingsFileExtension = ".lvsuo";

        [SuppressMessage(
            "NationalInstruments.MeasurementStudio.Libraries",
            "LRF001:ConstFieldsShouldBePascalCased",
            Justification = "TODO")]
        const string XMLElementName = "File";
        
        Project _project;

        /// <summary>
        /// Gets or sets the project.
        /// </summary>
        /// <value>The project.</value>
        public Project Project
        {
            get { return _project; }
            private set
            {
                // Switching projects saves, forgets every registered manager and cached XML, and
                // then starts loading the new project's file. Loading completes later in a
                // callback.
                if (_project != value)
                {
                    SaveProjectSettings();
                    _project = value;
                    _projectSettings.Clear();
                    _serializedSettings.Clear();
                    LoadProjectSettings();
                }
            }
        }

        List<UserSettingsManager> _projectSettings = new List<UserSettingsManager>();
        Dictionary<String, String> _serializedSettings = new Dictionary<String, String>();

        internal void AddUserSettingManager(UserSettingsManager manager)
        {
            _projectSettings.Add(manager);
            DeserializeForManager(manager);
        }

        internal void RemoveUserSettingManager(UserSettingsManager manager)
        {
            _projectSettings.Remove(manager);
        }

        void SaveProjectSettings()
        {
            var settings = _projectSettings.
                            SelectMany(item => item.Settings).
                            OfType<ISerializableUserSetting>();

            if (settings.Any())
            {
                // For now we don't save anything.
                // Deserialization is kept because the user settings are still bound.
            }
        }

        void LoadProjectSettings()
        {
            if (Project != null && Project.StorageManager != null)
            {
                // The settings file sits beside the project with its extension swapped. For
                // example, Proj/My.lvproj becomes Proj/My.lvsuo.
                var path = System.IO.Path.ChangeExtension(Project.StoragePath, UserSettingsFileExtension);
                if (!String.IsNullOrEmpty(path))
                {
                    Project.StorageManager.
                        OpenReadStream(path, Host.Dispatcher, LoadSettingsComplete);
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "I think this is wrong?")]
        void LoadSettingsComplete(System.IO.Stream stream, Exception errorInfo)
        {
            if (stream != null)
            {
                using (stream)
                {
                    var settings = new System.Xml.XmlReaderSettings
                    {
                        IgnoreComments = true,
                        IgnoreWhitespace = true,
                        ConformanceLevel = System.Xml.ConformanceLevel.Fragment
                    };
                    using (var reader = System.Xml.XmlReader.Create(stream, settings))
                    {
                        // These two reads step onto the outer wrapper and then its first child.
                        // The loop expects that child to be a File element.
                        reader.Read();
                        reader.Read();
                        while (reader.LocalName == XMLElementName)
                        {
                            var key = reader.GetAttribute(KeyAttribute.XMLAttributeName);
                            // Each File needs the key attribute, because a null dictionary key
                            // throws. ReadOuterXml also advances to the next sibling, which drives
                            // the loop. With duplicate keys, the last one wins.
                            _serializedSettings[key] = reader.ReadOuterXml();
                        }
                    }
                }

                // Managers registered before the file arrived are deserialized here. Those added
                // later are deserialized in AddUserSettingManager.
                _projectSettings.ForEach(manager => DeserializeForManager(manager));
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Ilikeit.")]
        void DeserializeForManager(UserSettingsManager manager)
        {
            String serializedSettings = null;
            // The File key attribute must match the item's encoded name.
            if (_serializedSettings.TryGetValue(manager.AssociatedItem.Name.ToEncodedString(), out serializedSettings))
            {
                using (var stringReader = new System.IO.StringReader(serializedSettings))
                {
                    var reader = System.Xml.XmlReader.Create(stringReader);
                    reader.Read();   // "<File>"
                    reader.Read();   // "<key"
                                     // while we're in the key element...
                    while (!reader.EOF && (reader.LocalName != XMLElementName))
                    {
                        string settingName = reader.LocalName;

                        // Get the correspondig IUserSetting object...
                        try
                        {
                            var exports = Host.CompositionContainer.
                                    GetExports<IUserSetting, IUserSettingInfo>();

                            // The element's local name selects the exported setting by its Key
                            // metadata. The first match wins.
                            var exportsForName = exports.FirstOrDefault(e => e.Metadata.Key == settingName);
                            if (exportsForName != null)
                            {
                                var userSetting = exportsForName.Value as ISerializableUserSetting;
                                if (userSetting != null)
                                {
                                    userSetting.ReadXml(reader);
                                    userSetting.BindToItem(manager.AssociatedItem);
                                }
                                else
                                {
                                    reader.ReadStartElement();
                                }

                                // A setting whose binding resolved no element is dropped.
                                if (exportsForName.Value.Element != null)
                                {
                                    // This path notifies the element, so the setting exists before
                                    // bindings are applied.
                                    manager.SetUserSetting(exportsForName.Value);
                                }

                                if (reader.NodeType != System.Xml.XmlNodeType.Element &&
                                    reader.LocalName != XMLElementName)
                                {
                                    throw new InvalidOperationException("User setting parse error - did not end up in correct state after parsing: " + settingName);
                                }
                            }
                            else
                            {
                                reader.ReadStartElement();
                            }
                        }
                        catch (Exception)
                        {
                            // After any failure, the reader moves past the current start tag so
                            // the remaining settings are still read.
                            reader.ReadStartElement();
                        }
                    }
                }
            }
        }

        public void OnImportsSatisfied()
        {
            DocumentManager.PropertyChanged += HandleDocumentManagerPropertyChanged;
            // This picks up the project already active at composition time. Later changes arrive
            // through the Project property change.
            Project = DocumentManager.ActiveProject;
        }

        void HandleDocumentManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Project")
            {
                Project = DocumentManager.ActiveProject;
            }
        }
    }
}
