/*
 * Shared factory that prepares and creates the converters turning global VI front-panel controls
 * into shared resource collection tags. CreateDependencies must run for a global VI before
 * CreateConverterInstance. It walks the front panel, picks a typedef-backed or simple type
 * converter for each controller, and gathers their file dependencies. CreateConverterInstance
 * hands that per-VI converter map, together with the shared name set, to a new
 * DataCommsGlobalVIConverter. Names are added to the set here and removed by the converter as it
 * makes tags. A second controller with the same key therefore gets no type converter, and the
 * converter reports it as a duplicate.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Composition;
using NationalInstruments.DataComms;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
    /// <summary>
    /// This converter converts globals into shared resource collections.
    /// </summary>
    [Export(typeof(IGlobalConverterFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DataCommsTagGlobalConverterFactory : IGlobalConverterFactory
    {
        /// <summary>
        /// Outer key is the global VI, inner key its controller. Filled by CreateDependencies and
        /// read by CreateConverterInstance.
        /// </summary>
        private readonly Dictionary<GlobalVirtualInstrument, Dictionary<FrontPanelController, GlobalControllerTypeConverter>> _globalControllerConverters =
            new Dictionary<GlobalVirtualInstrument, Dictionary<FrontPanelController, GlobalControllerTypeConverter>>();

        /// <summary>
        /// One set shared by every converter this factory creates. Each key is the VI path
        /// concatenated with the control name.
        /// </summary>
        private readonly HashSet<string> _uniqueControlNamesList = new HashSet<string>();

        public ClassicFileConverter CreateConverterInstance(ICompositionHost host, ConversionEntry conversionEntry, GlobalVirtualInstrument globalVI)
        {
            // The dictionary indexer throws if CreateDependencies has not yet run for this
            // globalVI.
            return new DataCommsGlobalVIConverter(host, conversionEntry, globalVI, _globalControllerConverters[globalVI], _uniqueControlNamesList);
        }

        public FileDependenciesSet CreateDependencies(ICompositionHost host, GlobalVirtualInstrument globalVI)
        {
            // Replaces any map left from an earlier call for the same VI.
            _globalControllerConverters[globalVI] = new Dictionary<FrontPanelController, GlobalControllerTypeConverter>();
            var dependencies = new HashSet<FileDependency>();

            BasicObjectHeapTraverser.Traverse(globalVI.FrontPanel, obj =>
            {
                var frontPanelController = obj as FrontPanelController;
                if (frontPanelController != null)
                {
                    CreateConverterForController(host, globalVI, frontPanelController, dependencies);
                }
            });

            return new StaticFileDependenciesSet(dependencies.ToArray());
        }

        private void CreateConverterForController(ICompositionHost host, GlobalVirtualInstrument globalVI, FrontPanelController frontPanelController,
            HashSet<FileDependency> dependencies)
        {
            {
                // This logic ensures that we don't create a converter for the same controller multiple times:
                var controlName = frontPanelController.VI.Path + frontPanelController.Name;
                // For example, path "C:\g.vi" and control "x" give the key "C:\g.vix". If that key
                // is already in the set, the controller gets no converter and adds no
                // dependencies.
                var addSuccess = _uniqueControlNamesList.Add(controlName);

                if (!addSuccess)
                {
                    return;
                }
            }

            var dataType = TypeConverter.TryConvert(frontPanelController.Type, host, globalVI.ErrorLog).ConvertedType;
            // Typedef types take the typedef route only for "Real Matrix" arrays. Other types take
            // it when they are not simple and their data display converts to a valid type
            // definition. Everything else uses the simple converter.
            if (dataType.IsTypedef()
                ? IsCGTypedefNotMigratingIntoNGTypedefAutomatically(frontPanelController.Type)
                : !DataCommsResourceCommands.IsSimpleType(dataType) && frontPanelController.DataDisplay.ConvertsToValidTypeDefinitionType())
            {
                //Typedefs in the core data are waiting to be resolved--so we have to wait for the linker to run using the Typedef converter.

                // make custom control for converters.  this control is one of a kind--to represent the typedef of the controller
                var name = DataCommsGlobalVIConverter.ReplaceInvalidCharacters(frontPanelController.Name);
                var classicFileManager = host.GetSharedExportedValue<ClassicFileManager>();
                // The .ctl path is made unique among in-memory files and placed in the global VI's
                // directory.
                var controllerTypePath = classicFileManager.CreateUniqueInMemoryFilePath(CreateClassicTypedefName(globalVI.Path, name),
                    globalVI.Path.GetDirectoryName());

                var controllerTypeControl = new CustomControl(host, controllerTypePath, frontPanelController)
                {
                    OwningFile = globalVI
                };
                classicFileManager.RegisterInMemoryFile(controllerTypePath, controllerTypeControl);
                // Linking the qualified name to the in-memory path lets the typedef converter's
                // dependency on this control be found.
                globalVI.AddLinkedQualifiedName(controllerTypeControl.QualifiedName, controllerTypePath);

                // This converter waits for the custom control's TypeRefinement signature before it
                // can report the type.
                _globalControllerConverters[globalVI][frontPanelController] = new TypedefControllerTypeConverter(controllerTypeControl);
            }
            else
            {
                //Simple type is immediately resolvable so it sidesteps the typedef conversion.
                _globalControllerConverters[globalVI][frontPanelController] = new SimpleControllerTypeConverter(frontPanelController);
            }

            // add the dependencies associated with the GlobalControllerTypeConverter.
            dependencies.AddRange(_globalControllerConverters[globalVI][frontPanelController].Dependencies);
        }

        /// <summary>
        /// For example, "Globals.vi" with "Speed" gives "GlobalsSpeed.ctl". No separator is added.
        /// </summary>
        internal static string CreateClassicTypedefName(LVPath globalVIPath, string validTypedefFileName)
        {
            return globalVIPath.GetFileNameWithoutExtension() + validTypedefFileName + ".ctl";
        }

        private bool IsCGTypedefNotMigratingIntoNGTypedefAutomatically(BaseType type)
        {
            // Requires both the exact name "Real Matrix" and an ArrayType, so a non-array with
            // that name still returns false.
            if (type.Name.Equals("Real Matrix") && type is ArrayType)
            {
                return true;
            }
            return false;
        }
    }
}
