//------------------------------------------------------------------------------------------------------
//                               THIS IS AN AUTO-GENERATED SOURCE FILE
//                                          DO NOT MODIFY
//------------------------------------------------------------------------------------------------------
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.LabVIEW;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;

namespace NationalInstruments.VI.FloatToFixed
{
    /// <summary>
    /// Represents a VI used in the FloatToFixed conversion workflow.  This element is used as a root for all
    /// state related to a FloatToFixed session.
    /// </summary>
    public class FloatToFixedVI : UserSetting
    {
        /// <summary>
        /// INTERNALHELP[FT_StaticProperty] Folder that contains the numeric profiling data used by the FloatToFixed Workflow
        /// </summary>
        private static readonly string DataSetFolderName = NumericProfilingServiceExtensions.NumericProfilingFolderName;

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] The VI name.
        /// </summary>
        public static readonly PropertySymbol VINamePropertySymbol = ExposeStaticProperty<FloatToFixedVI>("VIName", obj => obj.VIName,
            (obj, value) => { obj.VIName = (QualifiedName) value; }, PropertySerializers.QualifiedNameSerializer, QualifiedName.Empty);

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] The folder that has the numeric profiling data for this VI.
        /// </summary>
        public static readonly PropertySymbol DataSetPathPropertySymbol = ExposeStaticProperty<FloatToFixedVI>("DataSetPath", obj => obj.DataSetPath,
            (obj, value) => { obj.DataSetPath = (string)value; }, PropertySerializers.StringSerializer, string.Empty);
        
        /// <summary>
        /// INTERNALHELP[FT_Dynamic] The folder that has the numeric profiling data for this VI.
        /// </summary>
        public static readonly PropertySymbol DataSetAfterRunPathPropertySymbol = ExposeStaticProperty<FloatToFixedVI>("DataSetAfterRunPath", obj => obj.DataSetAfterRunPath,
            (obj, value) => { obj.DataSetAfterRunPath = (string)value; }, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] The folder that has the numeric profiling data for this VI.
        /// </summary>
        public static readonly PropertySymbol GoldenDataSetPathPropertySymbol = ExposeStaticProperty<FloatToFixedVI>("GoldenDataSetPath", obj => obj.GoldenDataSetPath,
            (obj, value) => { obj.GoldenDataSetPath = (string)value; }, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] The VI InstanceId file path.
        /// </summary>
        public static readonly PropertySymbol ViInstanceIdFilePathPropertySymbol = ExposeStaticProperty<FloatToFixedVI>("ViInstanceIdFilePath", obj => obj.ViInstanceIdFilePath,
            (obj, value) => { obj.ViInstanceIdFilePath = (string)value; }, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] The VI InstanceId file path.
        /// </summary>
        public static readonly PropertySymbol ViInstanceIdFileAfterRunPathPropertySymbol = ExposeStaticProperty<FloatToFixedVI>("ViInstanceIdFileAfterRunPath", obj => obj.ViInstanceIdFileAfterRunPath,
            (obj, value) => { obj.ViInstanceIdFileAfterRunPath = (string)value; }, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] The VI InstanceId file path.
        /// </summary>
        public static readonly PropertySymbol ViInstanceIdFileGoldenPathPropertySymbol = ExposeStaticProperty<FloatToFixedVI>("ViInstanceIdFileGoldenPath", obj => obj.ViInstanceIdFileGoldenPath,
            (obj, value) => { obj.ViInstanceIdFileGoldenPath = (string)value; },
            PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] The data set id.
        /// </summary>
        public static readonly PropertySymbol DataSetIdPropertySymbol = ExposeStaticProperty<FloatToFixedVI>("DataSetId", obj => obj.DataSetId,
            (obj, value) => { obj.DataSetId = (int)value; }, PropertySerializers.IntegerSerializer, -1);

        /// <summary>
        /// Gets or sets the run count after profile.
        /// </summary>
        public static readonly PropertySymbol RunCountAfterProfileIdPropertySymbol = ExposeStaticProperty<FloatToFixedVI>("RunCountAfterProfile", obj => obj.RunCountAfterProfile,
            (obj, value) => { obj.RunCountAfterProfile = (uint)value; }, PropertySerializers.UnsignedIntegerSerializer, 0U);

        /// <summary>
        /// Gets or sets the data status.
        /// </summary>
        public static readonly PropertySymbol DataStatusPropertySymbol = ExposeStaticProperty<FloatToFixedVI>("DataStatus", obj => obj.DataStatus,
            (obj, value) => { obj.DataStatus = (NumericProfilingStatus)value; }, PropertySerializers.CreateEnumSerializer<NumericProfilingStatus>(), NumericProfilingStatus.RunRequired);

        private OwnerComponentCollection _components;
        private const string ElementName = "FloatToFixedVI";

        /// <summary>
        /// The namespace must match the one on the parser factory attribute, or saved elements will
        /// not load back.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

        /// <summary>
        /// XML parser factory to create a FloatToFixedVI
        /// </summary>
        /// <param name="elementCreateInfo">Persistence container to store information about the root node.  This includes
        /// the physical code container, and the root XML node.</param>
        /// <returns>FloatToFixedVI intialized with the given element create info.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static FloatToFixedVI Create(IElementCreateInfo elementCreateInfo)
        {
            // Create the actual element
            var newInstance = new FloatToFixedVI();

            // Call init, passing scratch code container (to finish initialization)
            newInstance.Init(elementCreateInfo);

            // Init must run before the object is returned so the persistence layer can fill
            // properties into it.
            return newInstance;
        }

        private string _dataSetPath = string.Empty;

        private string _viInstanceIdFilePath = string.Empty;

        private string _dataSetAfterRunPath = string.Empty;

        private string _viInstanceIdFileAfterRunPath = string.Empty;

        private string _goldenDataSetPath = string.Empty;

        private string _viInstanceIdFileGoldenPath = string.Empty;

        /// <summary>
        /// -1 marks that no data set has been assigned; it matches the serializer default so the
        /// value round-trips.
        /// </summary>
        private int _dataSetId = -1;

        #region Constructor

        /// <summary>
        /// Used only by the XML factory; VI stays unset until loading fills the properties.
        /// </summary>
        private FloatToFixedVI()
        {
            VIName = QualifiedName.Empty;
            // The collection is owned by this element, so inserted terminals get this VI as their
            // parent.
            _components = new OwnerComponentCollection(this);
        }

        public FloatToFixedVI(Element vi, QualifiedName viName)
            : base(vi)
        {
            // The collection must exist before terminals are added, so both constructors create
            // it.
            Initialize(vi, viName);
        }

        private void Initialize(Element vi, QualifiedName viName)
        {
            VIName = viName;
            _components = new OwnerComponentCollection(this);
            VI = vi;
        }

        #endregion

        /// <summary>
        ///  INTERNALHELP[FT_Dynamic] The collection of terminals on this VI.
        /// </summary>
        public IEnumerable<FloatToFixedTerminal> Terminals => _components.OfType<FloatToFixedTerminal>();

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components;

        /// <inheritdoc/>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            // Always persisted, even with no terminals, so the path and status settings survive a
            // save.
            return false;
        }

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] Gets or sets the VI of the FloatToFixed workflow.
        /// </summary>
        public Element VI { get; set; }

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] Gets or sets VI name of the FloatToFixed workflow.
        /// </summary>
        public QualifiedName VIName { get; set; }

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] Gets or sets the path whether the data of the numeric profiling data set is stored.
        /// </summary>
        public string DataSetPath
        {
            get
            {
                // The getter rewrites the stored field, so reading the property can delete and
                // recreate the project's data folder and copy files. The result is cached, so the
                // next read sees a relative path and returns it unchanged.
                _dataSetPath = GetAbsoluteOrRelativeDataSetPath(_dataSetPath);
                return _dataSetPath;
            }
            set { _dataSetPath = value; }
        }

        // if dataset is under project root DataSets, then use relative path, if not copy it to DataSets folder first
        // then use relative path(down this, the dataset is not used for numeric profiling in this VI)
        private string GetAbsoluteOrRelativeDataSetPath(string dataSetPath)
        {
            if (string.IsNullOrEmpty(dataSetPath))
            {
                return dataSetPath;
            }
            string projPathName = null;
            if (null == Envoy)
                return dataSetPath;
            Project project = Project.GetProject(Envoy);
            if (null != project)
                projPathName = project.StoragePath;
            // Relative paths are taken as already resolved against the project and returned as is.
            // Only absolute paths go on to be moved or made relative.
            Uri datasetUri = new Uri(dataSetPath, UriKind.RelativeOrAbsolute);
            if (!datasetUri.IsAbsoluteUri)
                return dataSetPath;
            // not stand alone, give up
            if (string.IsNullOrEmpty(projPathName))
            {
                return dataSetPath;
            }

            // data set is under $(Project)\Dataset, use relative path
            if (IsDataSetUnderProject(projPathName, dataSetPath))
                return GetRelativePath(projPathName, dataSetPath);

            // copy the dataset to the project root's dataset folder
            string projDataSetPath = project.RootDirectoryPath;
            // When the project has no root directory there is nowhere to copy to, and the stored
            // path becomes empty. The data set reference is then lost on the next read.
            if (!string.IsNullOrEmpty(projDataSetPath))
            {
                // delete the old DataSets folder
                string dataSetDestFolder = LongPath.Combine(projDataSetPath, DataSetFolderName);
                // Any existing data folder is removed with all its contents before copying, so
                // files from an earlier data set never mix with the new one. This also means a
                // second path pointing into the old folder loses its files.
                if (LongPathDirectory.Exists(dataSetDestFolder))
                {
                    DeleteDirectory(dataSetDestFolder);
                }

                // copy files to project dataset folder
                CopyDirectoryToAnotherFolder(LongPath.GetDirectoryName(dataSetPath), dataSetDestFolder);

                string fileName = LongPath.GetFileName(dataSetPath);
                if (null != fileName)
                {
                    string dataSetNewPath = LongPath.Combine(dataSetDestFolder, fileName);
                    return GetRelativePath(projPathName, dataSetNewPath);
                }
                // An empty result clears the stored field through the caller's assignment.
                return string.Empty;
            }
            return string.Empty;
        }

        private bool IsDataSetUnderProject(string projectPathName, string dataSetPathName)
        {
            // The project file's directory is the root here, so the expected folder is that
            // directory plus the data folder name. The comparison ignores case to match Windows
            // paths.
            string projPath = LongPath.GetDirectoryName(projectPathName);
            if (null == projPath)
                return false;
            // Only the immediate parent is compared, so a file in a subfolder of the data folder
            // does not count as under the project.
            string datasetPath = LongPath.GetDirectoryName(dataSetPathName);
            // the dataset sits in the project root's "DataSets" folder
            return String.Equals(LongPath.Combine(projPath, DataSetFolderName), datasetPath, System.StringComparison.OrdinalIgnoreCase);
        }

        private string GetRelativePath(string projectPath, string dataSetPath)
        {
            // MakeRelativeUri resolves against the project file's own path, so its file name drops
            // out. For example, C:\P\a.lvproject and C:\P\DataSets\x.tdms give DataSets/x.tdms.
            var projUri = new Uri(projectPath);
            var datasetUri = new Uri(dataSetPath);

            Uri relativeUri = projUri.MakeRelativeUri(datasetUri);

            // Unescaping comes after the slash swap so escaped characters such as %20 become
            // spaces. The result uses Windows separators to match the stored form.
            return Uri.UnescapeDataString(ChangeSlashDirection(relativeUri.ToString()));
        }

        private string ChangeSlashDirection(string path)
        {
            var stringBuilder = new System.Text.StringBuilder();
            foreach (char i in path)
            {
                if (i == '/')
                {
                    stringBuilder.Append('\\');
                }
                else
                {
                    stringBuilder.Append(i);
                }
            }

            return stringBuilder.ToString();
        }

        private void CopyDirectoryToAnotherFolder(string directoryPath, string destFolder)
        {
            try
            {
                LongPathDirectory.CreateDirectory(destFolder);
                foreach (var file in LongPathDirectory.GetFiles(directoryPath))
                {
                    var fileName = LongPath.GetFileName(file);
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        // Copy does not overwrite, but the destination folder was just deleted, so
                        // name clashes arise only from a concurrent writer.
                        LongPathFile.Copy(file, LongPath.Combine(destFolder, fileName));
                    }
                }
            }
            catch (System.IO.IOException)
            {
                throw;
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
        }

        private void DeleteDirectory(string directoryPath)
        {
            // Recursive delete; any exception here is not caught and escapes the property getter.
            LongPathDirectory.Delete(directoryPath, true);
        }

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] Gets or sets the path whether the run time generated profiling file is stored.
        /// </summary>
        public string ViInstanceIdFilePath
        {
            get
            {
                _viInstanceIdFilePath = GetAbsoluteOrRelativeDataSetPath(_viInstanceIdFilePath);
                return _viInstanceIdFilePath;
            }
            set { _viInstanceIdFilePath = value; }
        }

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] Gets or sets the path of a data set taken after a run has occurred.  The VI should not
        /// modify the program after this data has been taken.
        /// </summary>
        public string DataSetAfterRunPath
        {
            get
            {
                _dataSetAfterRunPath = GetAbsoluteOrRelativeDataSetPath(_dataSetAfterRunPath);
                return _dataSetAfterRunPath;
            }
            set { _dataSetAfterRunPath = value; }
        }
        /// <summary>
        /// INTERNALHELP[FT_Dynamic] Gets or sets the path of a data set taken after a run has occurred.  The VI should not
        /// modify the program after this data has been taken.
        /// </summary>
        public string ViInstanceIdFileAfterRunPath
        {
            get
            {
                _viInstanceIdFileAfterRunPath = GetAbsoluteOrRelativeDataSetPath(_viInstanceIdFileAfterRunPath);
                return _viInstanceIdFileAfterRunPath;
            }
            set { _viInstanceIdFileAfterRunPath = value; }
        }

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] Gets or sets the path of the golden data set.
        /// </summary>
        public string GoldenDataSetPath
        {
            get
            {
                _goldenDataSetPath = GetAbsoluteOrRelativeDataSetPath(_goldenDataSetPath);
                return _goldenDataSetPath;
            }
            set { _goldenDataSetPath = value; }
        }

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] Gets or sets the path whether the golden profiling file is stored.
        /// </summary>
        public string ViInstanceIdFileGoldenPath
        {
            get
            {
                _viInstanceIdFileGoldenPath = GetAbsoluteOrRelativeDataSetPath(_viInstanceIdFileGoldenPath);
                return _viInstanceIdFileGoldenPath;
            }
            set { _viInstanceIdFileGoldenPath = value; }
        }

        /// <summary>
        /// INTERNALHELP[FT_Dynamic] Gets or sets the data set identifier.
        /// </summary>
        public int DataSetId
        {
            get { return _dataSetId; }
            set { _dataSetId = value; }
        }

        /// <summary>
        /// Gets or sets the run count after profile.
        /// </summary>
        public uint RunCountAfterProfile { get; set; }

        /// <summary>
        /// Gets or sets the status of the data.
        /// </summary>
        public NumericProfilingStatus DataStatus { get; set; }

        /// <summary>
        ///  INTERNALHELP[FT_AddRemoveTerminal] Add an Terminal in this VI.  This Terminal can be an input or output.
        /// </summary>
        /// <param name ="terminal">an FloatToFixedConversionWorkflow connection information</param>
        public void AddTerminal(FloatToFixedTerminal terminal)
        {
            Verifier.VerifyArgumentIsNotNull(terminal, "floatToFixedTerminal");

            // True when no existing terminal matches on id, name and golden flag together, so
            // duplicates are silently ignored. The same id with a different golden flag is kept as
            // a separate terminal.
            bool isSameTerminal = Terminals.All(t => !(t.TerminalId == terminal.TerminalId && t.TerminalName == terminal.TerminalName && t.IsGolden == terminal.IsGolden));
            if (isSameTerminal)
            {
                // Inserting at the terminal count places the new terminal after the existing
                // terminals, keeping insertion order. This assumes terminals lead the component
                // list.
                InsertComponent(Terminals.Count(), terminal);
            }
        }

        /// <summary>
        ///  INTERNALHELP[FT_AddRemoveTerminal] Remove an Terminal in this VI.  This Terminal can be an input or output.
        /// </summary>
        /// <param name ="terminal">an FloatToFixedConversionWorkflow connection information</param>
        public void RemoveTerminal(FloatToFixedTerminal terminal)
        {
            Verifier.VerifyArgumentIsNotNull(terminal, "floatToFixedTerminal");

            // Matching is by id, name and golden flag, but the passed instance is what gets
            // removed. An equal but distinct instance may therefore not be the one held in the
            // collection.
            bool contains = Terminals.Any(t => t.TerminalId == terminal.TerminalId && t.TerminalName == terminal.TerminalName && t.IsGolden == terminal.IsGolden);
            if (contains)
            {
                RemoveComponent(terminal);
            }
        }

        /// <summary>
        ///  INTERNALHELP[FT_RemoveGoldenTerminals] 
        ///  Remove the "Golden terminals" in this VI.  
        /// </summary>
        public void RemoveGoldenTerminals()
        {
            // Snapshot first, because removing while enumerating the live component sequence would
            // invalidate the enumerator.
            var terminals = Terminals.ToArray();
            foreach (var terminal in terminals)
            {
                if (terminal.IsGolden)
                {
                    RemoveTerminal(terminal);
                }
            }
        }

        /// <summary>
        ///  INTERNALHELP[FT_RemoveNonGoldenTerminals] 
        ///  Remove the "NonGolden terminals" in this VI. 
        /// </summary>
        public void RemoveNonGoldenTerminals()
        {
            // Snapshot first for the same reason as when removing golden terminals.
            var terminals = Terminals.ToArray();
            foreach (var terminal in terminals)
            {
                if (!terminal.IsGolden)
                {
                    RemoveTerminal(terminal);
                }
            }
        }
    }

    /// <summary>
    /// VIAddRemoveEventArgs is the argument passed when the VI is added/removed
    /// </summary>
    public class VIAddRemoveEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the VI
        /// </summary>
        public FloatToFixedVI VI { get; private set; }

        /// <summary>
        /// Gets the Operation (Add/Remove)
        /// </summary>
        public Operation Op { get; private set; }

        /// <summary>
        /// Op tells whether the VI was added or removed.
        /// </summary>
        public VIAddRemoveEventArgs(Operation operation,
            FloatToFixedVI floatToFixedVI)
        {
            Op = operation;
            VI = floatToFixedVI;
        }
    }
}
