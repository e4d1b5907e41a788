using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;

namespace NationalInstruments.VI.FloatToFixed
{    
    /// <summary>
    /// Manager class for hosting components related to the float to fixed tool.
    /// </summary>
    public class FloatToFixedManager : UserSetting
    {
        /// <summary>
        /// Produces fourteen digits with no separators (year down to seconds). Because every field
        /// is fixed width, the strings sort in time order.
        /// </summary>
        public static readonly string DataSetTimeFormat = LocalizationHelpers.NotLocalized("yyyyMMddHHmmss"); 
               
        /// <summary>
        /// Event to notify when a VI is added or removed.
        /// </summary>
        public event EventHandler<VIAddRemoveEventArgs> VIAddedOrRemoved;

        private readonly OwnerComponentCollection _components;

        /// <summary>
        /// The element name for serialization of <see cref="FloatToFixedManager"/>.
        /// </summary>
        private const string ElementName = "FloatToFixedManager";

        /// <summary>
        /// The schema namespace used for serialization of <see cref="FloatToFixedManager"/>.
        /// </summary>
        private const string SchemaNamespace = "http://www.vendor.example/LabVIEW.VI";

        /// <summary>
        /// Gets the XML name for the current instance of
        /// a particular <see cref="FloatToFixedManager"/>.
        /// </summary>
        /// <value> <see cref="XName"/> object representing element
        ///  name used to serialize a <see cref="FloatToFixedManager"/>.</value>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(FloatToFixedManager.ElementName, SchemaNamespace);
            }
        }

        /// <summary>
        /// Creates an instance of the manager.
        /// </summary>
        /// <param name="elementCreateInfo"> The <see cref="IElementCreateInfo"/> associated with this manager.
        /// </param>
        [XmlParserFactoryMethod(ElementName, SchemaNamespace)]
        public static FloatToFixedManager Create(IElementCreateInfo elementCreateInfo)
        {
            FloatToFixedManager manager = new FloatToFixedManager();
            manager.Init(elementCreateInfo);
            return manager;
        }

        private readonly HashSet<IReferencedFileService> _loadedSourceFiles = new HashSet<IReferencedFileService>();

        /// <summary>
        /// Creates FloatToFixedManager for serialization
        /// </summary>
        private FloatToFixedManager()
        {
            // The parameterless constructor serves the XML factory and starts with an empty update
            // time, matching the property's serialized default.
            this.UpdateTime = string.Empty;
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Creates an instance of the float to fixed manager
        /// as part of a project.
        /// </summary>
        /// <param name="project">The project associated with the float to fixed manager.</param>
        public FloatToFixedManager(Project project)
            : base(project)
        {            
           // This constructor binds the manager to the project through the base class. Components
           // are still owned by the manager itself.
           _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Returns all FloatToFixedVIs.
        /// </summary>
        /// <value>
        /// An enumerable of all floatToFixedVIs which are present.
        /// </value>
        public IEnumerable<FloatToFixedVI> VIs
        {
            get
            {
                return _components.OfType<FloatToFixedVI>();
            }
        }

        /// <summary>
        /// Gets an enumerable containing the 'children' of this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _components;
            }
        }

        /// <summary>
        /// Returns a value indicating whether or not this element should be generated.
        /// </summary>
        /// <param name="options">
        /// An <see cref="ElementGenerationOptions"/> object which provides
        /// elements specific generation support.
        /// </param>
        /// <returns>true if the element should not be generated, false otherwise.</returns>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            // The manager is skipped in generation when none of its components would be generated,
            // for example when it holds no VIs.
            return !ComponentsForGenerate(options).Any();
        }

        /// <summary>
        /// Returns all loaded sourceFileEnvoys
        /// </summary>
        public HashSet<IReferencedFileService> LoadedSourceFiles
        {
            get
            {
                return _loadedSourceFiles;
            }
        }

        /// <summary>
        /// Gets or sets the last update time of this FloatToFixedManager.
        /// </summary>
        public string UpdateTime { get; set; }

        #region Static Properties

        /// <summary>
        /// Exposed static <see cref="PropertySymbol"/> type representing the update time.
        /// </summary>
        public static readonly PropertySymbol UpdateTimePropertySymbol =
            Element.ExposeStaticProperty<FloatToFixedManager>("UpdateTime",
            o => o.UpdateTime,
            (o, v) => o.UpdateTime = (string)v,
            PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// Exposed static <see cref="PropertySymbol"/> type representing the data status.
        /// </summary>
        public static readonly PropertySymbol DataStatusPropertySymbol =
            Element.ExposeStaticProperty<FloatToFixedManager>("DataStatus",
            o => o.DataStatus,
            (o, v) => o.DataStatus = (NumericProfilingStatus)v,
            PropertySerializers.CreateEnumSerializer<NumericProfilingStatus>(),
            NumericProfilingStatus.RunRequired);

        /// <summary>
        /// Gets or sets DataStatus
        /// </summary>
        public NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.NumericProfilingStatus DataStatus { get; set; }
        /// <summary>
        /// Static method to get the <see cref="FloatToFixedManager"/> instance used
        /// within the project.
        /// </summary>
        /// <param name="element"> The element used to retrieve project information.</param>
        /// <returns> The <see cref="FloatToFixedManager"/> instance if in
        /// project context, else null.</returns>
        public static FloatToFixedManager GetFloatToFixedManager(Element element)
        {
            Project project = Project.GetProject(element);

            FloatToFixedManager manager = null;
            // A missing or default project yields null, so callers outside a real project get no
            // manager.
            if (project != null && !project.IsDefault)
            {
                manager = project.GetUserSetting(ElementName) as FloatToFixedManager;

                // The manager is created on first request and stored as a user setting, so later
                // calls return that same instance.
                if (manager == null)
                {
                    manager = new FloatToFixedManager(project);
                    project.SetUserSetting(manager);
                }
            }
            return manager;
        }

        /// <summary>
        /// Sets the update time to the current time.
        /// </summary>
        public void UpdateManagerTime()
        {
            // UTC together with invariant culture keeps the stamp independent of machine time zone
            // and locale.
            UpdateTime = DateTime.UtcNow.ToString(DataSetTimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Raises add or remove events.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnVIAddedOrRemoved(VIAddRemoveEventArgs e)
        {
            VIAddedOrRemoved?.Invoke(this, e);
        }

        /// <summary>
        /// Adds the FloatToFixedVI to the Database.
        /// </summary>
        /// <param name="floatToFixedVI"> The <see cref="FloatToFixedVI"/> to be added to the manager.</param>
        public void AddVI(FloatToFixedVI floatToFixedVI)
        {
            Verifier.VerifyArgumentIsNotNull(floatToFixedVI, nameof(floatToFixedVI));

            // Entries are unique per Envoy. A duplicate is not inserted again, but the Add event
            // below still fires for it.
            if (this.VIs.All(t => t.Envoy != floatToFixedVI.Envoy))
            {
                // Inserting at index VIs.Count() appends the entry after every existing
                // FloatToFixedVI component.
                this.InsertComponent(this.VIs.Count(), floatToFixedVI);
                this.UpdateManagerTime();
                // Subscribing here lets a detaching envoy remove its own entry through
                // VIDetachingHandler.
                this.AddDetachingListener(floatToFixedVI.Envoy);
                var refFileService = floatToFixedVI.Envoy.GetReferencedFileService();
                if (refFileService != null)
                {
                    LoadedSourceFiles.Add(refFileService);
                }
            }
            // This runs whether or not the VI was actually inserted, so listeners may see Add for
            // an entry that already existed.
            OnVIAddedOrRemoved(new VIAddRemoveEventArgs(Operation.Add, floatToFixedVI));
        }

        /// <summary>
        /// Removes the FloatToFixedVI from the Database.
        /// </summary>
        /// <param name="floatToFixedVI"> The <see cref="FloatToFixedVI"/> to be removed from the manager.</param>
        public void RemoveVI(FloatToFixedVI floatToFixedVI)
        {
            Verifier.VerifyArgumentIsNotNull(floatToFixedVI, nameof(floatToFixedVI));

            this.RemoveComponent(floatToFixedVI);
            this.UpdateManagerTime();
            // Unsubscribing mirrors AddVI, so a removed entry no longer reacts to its envoy
            // detaching.
            this.RemoveDetachingListener(floatToFixedVI.Envoy);
            OnVIAddedOrRemoved(new VIAddRemoveEventArgs(Operation.Remove, floatToFixedVI));
        }

        /// <summary>
        /// Removes the floatToFixedVI having the same name from the Database.
        /// </summary>
        /// <param name="viName"> The <see cref="QualifiedName"/> of the FloatToFixedVI.</param>
        public void RemoveVI(QualifiedName viName)
        {
            var vi = this.VIs.FirstOrDefault(i => i.VIName == viName);
            if (vi == null)
            {
                return;
            }
            this.RemoveVI(vi);
        }

        /// <summary>
        /// Add handle for VI detaching event.
        /// </summary>
        /// <param name="envoy">Reference to envoy listening.</param>
        public void AddDetachingListener(Envoy envoy)
        {
            // Delegates compare by target and method, so the separate instance created in
            // RemoveDetachingListener still unsubscribes this handler.
            envoy.Detaching += new EventHandler(this.VIDetachingHandler);
        }

        /// <summary>
        /// Resets all  floatToFixedVI.
        /// </summary>
        public void ResetAllFloatToFixedVI()
        {
            foreach (var vi in this.VIs)
            {
                if (vi == null)
                {
                    return;
                }

                var numericProfilingService = vi.Envoy.GetNumericProfilingService();
                if (numericProfilingService != null)
                {
                    // Flushing drops the profiling data the service holds, so the cleared paths
                    // below are not reloaded from it.
                    numericProfilingService.Flush();
                }
                vi.DataSetAfterRunPath = string.Empty;
                vi.ViInstanceIdFileAfterRunPath = string.Empty;
                vi.GoldenDataSetPath = string.Empty;
                vi.ViInstanceIdFileGoldenPath = string.Empty;
                // The run count restarts from the envoy's current profiling count, so later runs
                // are counted from this reset.
                vi.RunCountAfterProfile = vi.Envoy.GetNumericProfilingRunCount();
                // After a reset every entry needs a new run before results are valid again.
                vi.DataStatus = NumericProfilingStatus.RunRequired;
            }
        }

        /// <summary>
        /// Remove handle for VI detaching event.
        /// </summary>
        /// <param name="envoy">Reference to envoy.</param>
        private void RemoveDetachingListener(Envoy envoy)
        {
            envoy.Detaching -= new EventHandler(this.VIDetachingHandler);
        }

        /// <summary>
        /// Callback handler for VI detaching event.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void VIDetachingHandler(object sender, EventArgs e)
        {
            Envoy vi = sender as Envoy;

            // Without a transaction manager no transaction can be opened, so the entry is left in
            // place.
            if (vi != null && this.TransactionManager != null)
            {
                using (IActiveTransaction transaction = this.TransactionManager.BeginTransaction(
                    "Add float to fixed VIs", TransactionPurpose.User))
                {
                    // The removal looks the entry up by the envoy's current name, not by the envoy
                    // itself.
                    this.RemoveVI(vi.Name);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Adds supported floating VIs to the data base.
        /// </summary>
        /// <param name="document"> The <see cref="Document"/> to which the data is being saved.</param>
        /// <param name="diagrams"> The <see cref="DataflowDocument"/> to be checked for presence floats
        /// on the block diagram.</param>
        internal static void AddFloatToFixedVIs(Document document, IEnumerable<DiagramInstance> diagrams)
        {
            if (document is DataflowDocument)
            {
                FloatToFixedManager manager = GetFloatToFixedManager(document.Envoy);
                if (manager == null)
                {
                    return;
                }
                using (IActiveTransaction transaction = manager.TransactionManager.BeginTransaction(
                "Add float to fixed VIs", TransactionPurpose.User))
                {
                    foreach (var diagram in diagrams)
                    {
                        Envoy target = diagram.QualifiedTarget;
                        // Only referenced-file envoys that expose a profiling service are added.
                        // Type definitions are never added.
                        if (target != null && target.IsReferencedFileEnvoy() && target.GetNumericProfilingService() != null
                        && !(target.ReferenceDefinition is TypeDefinition))
                        {
                            manager.AddVI(new FloatToFixedVI(target, target.Name));
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Removes supported floating VIs to the data base.
        /// </summary>
        /// <param name="document"> The <see cref="Document"/>  to which the data is being saved.</param>
        /// <param name="diagrams"> The <see cref="DataflowDocument"/> to be checked for presence floats
        /// on the block diagram.</param>
        internal static void RemoveFloatToFixedVIs(Document document, IEnumerable<DiagramInstance> diagrams)
        {
            if (document is DataflowDocument)
            {
                FloatToFixedManager manager = GetFloatToFixedManager(document.Envoy);
                if (manager == null)
                {
                    return;
                }
                using (IActiveTransaction transaction = manager.TransactionManager.BeginTransaction(
                    "Remove float to fixed VIs", TransactionPurpose.User))
                {
                    foreach (var diagram in diagrams)
                    {
                        Envoy target = diagram.QualifiedTarget;
                        // Removal matches by name only, so the profiling-service and
                        // type-definition filters used when adding are not needed here.
                        if (target != null && target.IsReferencedFileEnvoy())
                        {
                            manager.RemoveVI(target.Name);
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Renames the name of a referenced FloatToFixedVI.
        /// </summary>
        /// <param name="service"> The <see cref="NumericProfilingService"/> of the VI which was renamed.</param>
        public static void RenameVI(NumericProfilingService service)
        {
            if (service.AssociatedEnvoy == null)
            {
                return;
            }
            var envoy = service.AssociatedEnvoy;
            var manager = GetFloatToFixedManager(envoy);
            if (manager == null)
            {
                return;
            }
            foreach (var floatToFixedVI in manager.VIs)
            {
                // Matching is by Envoy. An entry whose name already equals the envoy's name is
                // skipped, so repeated calls do no work.
                if (service.AssociatedEnvoy == floatToFixedVI.Envoy &&
                    floatToFixedVI.VIName != envoy.Name)
                {
                    // Both first name segments are read before VIName is overwritten, because the
                    // rename notification below needs the old one.
                    var oldName = floatToFixedVI.VIName.First;
                    var newName = envoy.Name.First;

                    floatToFixedVI.VIName = envoy.Name;
                    // The service reloads the stored paths first so it holds the data-set files
                    // that OnReferencedFileRenamed then renames.
                    service.LoadDataSet(floatToFixedVI.DataSetPath, floatToFixedVI.DataSetAfterRunPath,
                        floatToFixedVI.GoldenDataSetPath, floatToFixedVI.DataSetId, floatToFixedVI.Terminals,
                        floatToFixedVI.RunCountAfterProfile,
                        floatToFixedVI.ViInstanceIdFilePath, floatToFixedVI.ViInstanceIdFileAfterRunPath,
                        floatToFixedVI.ViInstanceIdFileGoldenPath);
                    service.OnReferencedFileRenamed(oldName, newName);

                    // The stored paths are replaced only for data sets that are file based. Any
                    // other kind leaves the previous paths untouched.
                    if (service.DataSet is FileDataSet)
                    {
                        floatToFixedVI.DataSetPath = (service.DataSet as FileDataSet).FileName;
                        floatToFixedVI.ViInstanceIdFilePath = (service.DataSet as FileDataSet).VIInstancedIdFileName;
                    }

                    if (service.DataSetAfterRun is FileDataSet)
                    {
                        floatToFixedVI.DataSetAfterRunPath = (service.DataSetAfterRun as FileDataSet).FileName;
                        floatToFixedVI.ViInstanceIdFileAfterRunPath =
                            (service.DataSetAfterRun as FileDataSet).VIInstancedIdFileName;
                    }

                    if (service.DataSetGolden is FileDataSet)
                    {
                        floatToFixedVI.GoldenDataSetPath = (service.DataSetGolden as FileDataSet).FileName;
                        floatToFixedVI.ViInstanceIdFileGoldenPath =
                         (service.DataSetGolden as FileDataSet).VIInstancedIdFileName;
                    }

                    // Analysis runs again only after all paths are written back, so it sees the
                    // renamed files.
                    service.DoAnalysisAsync();
                }
            }
        }

        /// <summary>
        /// Adds a terminal to the list of terminals of referenced FloatToFixedVI.
        /// </summary>
        /// <param name="viName"> The <see cref="QualifiedName"/> to of the FloatToFixedVI.</param>
        /// <param name="terminal"> The <see cref="FloatToFixedTerminal"/> to be added to the VI.</param>
        public void AddTerminal(QualifiedName viName, FloatToFixedTerminal terminal)
        {
            var vi = this.VIs.FirstOrDefault(i => i.VIName == viName);
            if (vi == null)
            {
                return;
            }
            vi.AddTerminal(terminal);
        }

        /// <summary>
        /// Gets the data set id of the corresponding VI.
        /// </summary>
        /// <param name="viName"> The <see cref="QualifiedName"/> to of the FloatToFixedVI.</param>
        public int GetVIDataSetId(QualifiedName viName)
        {
            var vi = this.VIs.FirstOrDefault(i => i.VIName == viName);
            if (vi == null)
            {
                // -1 signals that no entry has this name. Real data-set ids are returned
                // unchanged.
                return -1;
            }
            return vi.DataSetId;
        }

        /// <summary>
        /// Gets the run count after profiling of the corresponding VI.
        /// </summary>
        /// <param name="viName">The <see cref="QualifiedName"/> to of the FloatToFixedVI.</param>
        public uint GetRunCount(QualifiedName viName)
        {
            var vi = this.VIs.FirstOrDefault(i => i.VIName == viName);
            if (vi == null)
            {
                // 0 is returned both when no entry exists and when an entry has no runs after
                // profiling.
                return 0;
            }
            return vi.RunCountAfterProfile;
        }

        /// <summary>
        /// Gets the last instantly added data set of the corresponding FloatToFixedVI.
        /// </summary>
        /// <param name="viName"> The <see cref="QualifiedName"/> to of the FloatToFixedVI.</param>
        public string GetVIDataSet(QualifiedName viName)
        {
            var vi = this.VIs.FirstOrDefault(i => i.VIName == viName);
            if (vi == null)
            {
                return null;
            }
            return ToAbsolutePath(vi, vi.DataSetPath);
        }

        /// <summary>
        /// Gets the instance Id file.
        /// </summary>
        /// <param name="viName">The <see cref="QualifiedName"/> to of the FloatToFixedVI.</param>
        public string GetVIInstanceIdFilePath(QualifiedName viName)
        {
            var vi = this.VIs.FirstOrDefault(i => i.VIName == viName);
            if (vi == null)
            {
                return null;
            }
            return ToAbsolutePath(vi, vi.ViInstanceIdFilePath);
        }

        /// <summary>
        /// Gets the last data set after run of the corresponding FloatToFixedVI.
        /// </summary>
        /// <param name="viName"> The <see cref="QualifiedName"/> to of the FloatToFixedVI.</param>
        public string GetVIDataSetAfterRun(QualifiedName viName)
        {
            var vi = this.VIs.FirstOrDefault(i => i.VIName == viName);
            if (vi == null)
            {
                return null;
            }
            return ToAbsolutePath(vi, vi.DataSetAfterRunPath);
        }

        /// <summary>
        /// Gets the afterRun instance Id file.
        /// </summary>
        /// <param name="viName">The <see cref="QualifiedName"/> to of the FloatToFixedVI.</param>
        public string GetVIInstanceIdFileAfterRunPath(QualifiedName viName)
        {
            var vi = this.VIs.FirstOrDefault(i => i.VIName == viName);
            if (vi == null)
            {
                return null;
            }
            return ToAbsolutePath(vi, vi.ViInstanceIdFileAfterRunPath);
        }

        /// <summary>
        /// Gets the data set to be taken as golden of the corresponding FloatToFixedVI.
        /// </summary>
        /// <param name="viName"> The <see cref="QualifiedName"/> to of the FloatToFixedVI.</param>
        public string GetVIGoldenDataSet(QualifiedName viName)
        {
            var vi = this.VIs.FirstOrDefault(i => i.VIName == viName);
            if (vi == null)
            {
                return null;
            }
            return ToAbsolutePath(vi, vi.GoldenDataSetPath);
        }

        /// <summary>
        /// Gets the set of instance id for data set to be taken as golden.
        /// </summary>
        /// <param name="viName">The <see cref="QualifiedName"/> to of the FloatToFixedVI.</param>
        public string GetVIInstanceIdFileGoldenPath(QualifiedName viName)
        {
            var vi = this.VIs.FirstOrDefault(i => i.VIName == viName);
            if (vi == null)
            {
                return null;
            }
            return ToAbsolutePath(vi, vi.ViInstanceIdFileGoldenPath);
        }

        /// <summary>
        /// Gets full absolute path of a file path
        /// </summary>
        /// <param name="floatToFixedVI">Float to fixed vi</param>
        /// <param name="dataSetPath">File path to convert</param>
        private string ToAbsolutePath(FloatToFixedVI floatToFixedVI, string dataSetPath)
        {
            // A null VI or an empty path yields null rather than a path.
            if (floatToFixedVI == null || string.IsNullOrEmpty(dataSetPath))
            {
                return null;
            }
            string projectPath = null;
            Project project = Project.GetProject(floatToFixedVI.Envoy);

            if (project != null)
            {
                projectPath = project.RootDirectoryPath;
            }

            // An absolute path is returned unchanged. A relative one is joined to the project
            // root, for example "data/run.ds" under the root becomes root\data\run.ds. A relative
            // path with no project root yields null.
            Uri dsPath = new Uri(dataSetPath, UriKind.RelativeOrAbsolute);
            if (dsPath.IsAbsoluteUri)
            {
                return dataSetPath;
            }
            else if (string.IsNullOrEmpty(projectPath))
            {
                return null;
            }
            else
            {
                return LongPath.Combine(projectPath, dataSetPath);
            }
        }

        /// <summary>
        /// Gets the FloatToFixedVI corresponding to  given QualifiedName.
        /// </summary>
        /// <param name="viName"> The <see cref="QualifiedName"/> to of the FloatToFixedVI.</param>
        public FloatToFixedVI GetFloatToFixedVI(QualifiedName viName)
        {
            return this.VIs.FirstOrDefault(i => i.VIName == viName);
        }

        /// <summary>
        /// Gets the terminals of a particular referenced FloatToFixedVI.
        /// </summary>
        /// <param name="viName"> The <see cref="QualifiedName"/> to of the FloatToFixedVI.</param>
        public IEnumerable<FloatToFixedTerminal> GetVITerminals(QualifiedName viName)
        {
            var vi = this.VIs.FirstOrDefault(i => i.VIName == viName);
            if (vi == null)
            {
                return null;
            }
            return vi.Terminals;
        }

        /// <summary>
        /// Gets a terminal of a particular FloatToFixedVI.
        /// </summary>
        /// <param name="viName"> The <see cref="QualifiedName"/> to of the FloatToFixedVI.</param>
        /// <param name="terminalId"> Terminal id of the terminal.</param>
        /// <param name="terminalName"> Terminal name of the terminal.</param>
        public FloatToFixedTerminal GetVITerminal(QualifiedName viName, uint terminalId, string terminalName)
        {
            // check only on ID and name as it's all we have in the datapoints.
            var terminals = GetVITerminals(viName);
            if (terminals == null)
            {
                return null;
            }
            // Only the id and the name are compared. Golden terminals are never returned, so a
            // golden and a non-golden terminal may share an id and a name.
            return terminals.FirstOrDefault(
                        t => t.TerminalId.IdValue == terminalId &&
                        t.TerminalName == terminalName &&
                        !t.IsGolden);
        }

        /// <summary>
        /// Checks if the document is in the data base.
        /// </summary>
        public bool IsTheDocumentProfiled(Document document)
        {
            if (document == null)
            {
                return false;
            }
            // Names are compared by their string forms, so two equal-looking QualifiedName values
            // match even if they are different objects.
            return this.VIs.FirstOrDefault(t => t.VIName.ToString().Equals(document.Envoy.Name.ToString())) != null;
        }

        /// <summary>
        /// Updates FixedPointParameters of the selected multiple FloatToFixedVI
        /// </summary>
        /// <param name="fixedPointParameters">FixedPointParameters of FloatToFixedVI</param>
        public void UpdateFixedParametersForVIs(FixedPointParameters fixedPointParameters)
        {
            foreach (var vi in this.VIs)
            {
                if (vi.Envoy.GetReferencedFileService() != null)
                {
                    var envoy = vi.Envoy;

                    // A file that is not loaded is loaded asynchronously, and the update then runs
                    // later on the platform dispatcher. Other VIs in the loop proceed meanwhile,
                    // so completion order is not guaranteed.
                    if (!envoy.QueryService<IReferencedFileService>().FirstOrDefault().ReferencedFileLoaded)
                    {
                        // The current entry is captured into its own local for use in the load
                        // callback.
                        var floatToFixedVI = vi;
                        envoy.BeginLoad((file, ex) =>
                        {
                            // When loading fails the parameters are not applied, but the loaded
                            // file is still disposed.
                            if (ex == null)
                            {
                                ContinueUpdatingFixedParameters(fixedPointParameters, floatToFixedVI);
                            }

                            // The file handed back by the load is disposed in both outcomes so it
                            // is not held open.
                            file?.Dispose();
                        }, PlatformDispatcher.Current);
                    }
                    else
                    {
                        ContinueUpdatingFixedParameters(fixedPointParameters, vi);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the document and updates the FixedPoint parameters
        /// </summary>
        /// <param name="fixedPointParameters">FixedPointParameters of FloatToFixedVI</param>
        /// <param name="floatToFixedVI">Selected Viname</param>
        private void ContinueUpdatingFixedParameters(FixedPointParameters fixedPointParameters,
            FloatToFixedVI floatToFixedVI)
        {
            // BindDocument may return null. Its result is also passed on as a DataflowDocument,
            // which becomes null for other document kinds and is then ignored.
            var doc = this.Host.GetSharedExportedValue<IDocumentManager>().BindDocument(floatToFixedVI.Envoy);
            if (doc == null)
            {
                return;
            }
            UpdateFixedPointParameters(doc as DataflowDocument, fixedPointParameters, false);
        }

        /// <summary>
        /// Updates the number representation of Wire datatypes.
        /// </summary>
        /// <param name="document"> The <see cref="DataflowDocument"/> which has been opened.</param>
        /// <param name="fxpParameters"> The current <see cref="FixedPointParameters"/>.</param>
        /// <param name="updateHierarchy"> 'True' if should apply the changes to all encountered hierarchy file refs</param>
        internal static void UpdateFixedPointParameters(DataflowDocument document, FixedPointParameters fxpParameters, bool updateHierarchy)
        {
            if (document == null)
            {
                return;
            }
            var functionDef = document.DataflowFunctionDefinition;
            if (functionDef == null)
            {
                return;
            }

            // In hierarchy mode only the definitions reported by LoadHierarchy are changed. This
            // method does not assign the parameters to functionDef directly.
            if (updateHierarchy)
            {
                SetFixedPointParametersOnHierarchy(functionDef, fxpParameters);
                return;
            }

            // Each definition receives its own copy, so later changes to the caller's object do
            // not leak into the document.
            functionDef.FixedPointParameters = new FixedPointParameters(fxpParameters);
        }

        /// <summary>
        /// Updates the fixed point parameters on the macros in the hierarchy of the parent document. This will also trigger semantic analysis
        /// so the children are correctly updated.
        /// </summary>
        /// <param name="vi">The parent vi (defn) to start the update on, should be open.</param>
        /// <param name="fxpParameters">Parameters to set on the macros.</param>
        private static void SetFixedPointParametersOnHierarchy(FunctionDefinition vi, FixedPointParameters fxpParameters)
        {
            var docManager = vi.Host.GetSharedExportedValue<IDocumentManager>();
            if (docManager == null)
            {
                return;
            }
            // Only source-file references have a hierarchy to load. Anything else is left
            // unchanged.
            if (!vi.Envoy.IsSourceFileReference())
            {
                return;
            }
            vi.Envoy.LoadHierarchy(false, dependencies =>
            {
                foreach (var dependency in dependencies)
                {
                    var locked = dependency.LockedSourceFile;
                    // A dependency that failed to load still holds a lock, which is released
                    // before the dependency is skipped.
                    if (dependency.Exception != null)
                    {
                        locked.Dispose();
                        continue;
                    }
                    var doc = docManager.BindDocument(locked.Envoy) as DataflowDocument;
                    // The lock is released as soon as the document is bound. The bound document is
                    // what is edited afterwards.
                    locked.Dispose();
                    if (doc == null)
                    {
                        continue;
                    }
                    var defn = doc.DataflowFunctionDefinition;
                    if (defn == null)
                    {
                        continue;
                    }
                    defn.FixedPointParameters = new FixedPointParameters(fxpParameters);
                   
                    // Assigning the parameters alone does not recompute wire types. The internal
                    // transaction enlists the definition for semantic analysis so dependent data
                    // types update.
                    using (var transaction = defn.TransactionManager.BeginTransaction(
                    "Dummy Transaction", TransactionPurpose.Internal))
                    {
                        defn.TransactionRecruiter.EnlistToTriggerSemanticAnalysis(defn, "DummyProperty");
                        transaction.Commit();
                    }
                  
                }
            });
        }
        #endregion
    }
}
