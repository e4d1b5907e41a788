/*
 * Converts a classic Write To Measurement File express VI call into a native
 * WriteToMeasurementFile node. Matching is limited to instance VIs whose wizard path is the exact
 * vi.lib pseudopath of the configuration VI. After the instance VI is loaded, named constants on
 * its block diagram are read one by one and copied onto the new node's properties, with numeric
 * selectors translated into selection-mode enums. When the storage_format constant does not equal
 * 2, the call is replaced by a placeholder node and an unsupported-format message is logged
 * instead.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.DataValues;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using System;
using System.Globalization;
using NationalInstruments.Conversion.Classic;
using WriteToMeasurementFile = NationalInstruments.VI.SourceModel.WriteToMeasurementFile;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Transform from classic Write To Measurement File ExVI to VB WriteToMeasurementFile node
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    internal class WriteToMeasurementFileTransform : ExpressVITransform
    {
        /// <summary>
        /// When <see langword="true"/>, <see cref="ConvertInstanceVIAsync"/> will be called to convert the
        /// <paramref name="instanceVI"/> when found via <see cref="FindClassicInstanceVIs"/>.
        /// </summary>
        /// <param name="instanceVI">The InstanceVI being transformed</param>
        protected override bool CanConvertInstanceVI(VirtualInstrumentBase instanceVI)
        {
            LVPath path;
            // The && chain short-circuits, so path is only inspected after TryGetWizardPath
            // succeeds; the string comparison is exact and case-sensitive.
            if (TryGetWizardPath(instanceVI, out path) &&
               LVPathHelper.IsPseudopath(path) &&
               LVPathHelper.LVPathToString(path) == @"<vilib>:\express\express output\ExFileWriteConfig.llb\Configure Write LabVIEW Measurement File.vi")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Transforms the provided <paramref name="instanceVI"/>.
        /// </summary>
        /// <param name="instanceVI">The InstanceVI being transformed.</param>
        /// <param name="instanceVICall">Base node of the InstanceVI being transformed.</param>
        /// <param name="context">Contains information used during conversion including the current VI being changed.</param>
        protected override async Task ConvertInstanceVIAsync(VirtualInstrumentBase instanceVI, InstrumentUse instanceVICall, BasicObjectConversionContext context)
        {
            // The instance VI must be loaded before its BlockDiagram is read; every FindConstant
            // lookup below depends on it.
            await LoadInstanceVIAsync(instanceVI);
            OHExtension blockDiagram = instanceVI.BlockDiagram;

            // Only a storage_format value of exactly 2 takes the native-node path; every other
            // value falls to the placeholder branch at the end.
            if (blockDiagram.FindConstant("storage_format").GetConstantValue<uint>() == 2)
            {
                var dialogNode = WriteToMeasurementFile.Create(ElementCreateInfo.ForNew);

                // Each list position corresponds to a terminal index of the classic call, and the
                // name at that position is the persisted terminal name on the new node. A null
                // entry means the classic terminal at that index has no counterpart and is not
                // mapped.
                var inputNames = new List<string>
                                 {
                    "Signals", // 0
                    "Reset", // 1
                    "Enable", // 2
                    null, // 3 - The Options? Boolean Array input is not created
                    "new file", // 4
                    "error in (no error)", // 5
                    null, // 6 - tstamp input is not created
                    null, // 7 - Name filter is not created
                    "File name", // 8
                    null, // 9 - tdms group is not created
                    "Comment", // 10
                    "DAQmx Task", // 11
                    null, // 12 - Data write type is not created
                    null, // 13 - LabVIEW Measurement Flags is not created
                    null, // 14 - Description is not created
                    null, // 15 - File Ref is not created
                    "File name Out", // 16
                    "Saving Data", // 17
                    null, // 18 - Stats Timing is not created
                    "error out" // 19
                };
                // Adding the node with the mapper connects the classic call's wires to the new
                // node's terminals before any properties are set. The node is placed at the
                // original call's bounds.
                context.AddNode(instanceVICall, dialogNode, instanceVICall.Bounds, new PersistedNameTerminalMapper(inputNames));

                // "x_columns" maps to the radio button enum,
                uint xColumns = blockDiagram.FindConstant("x_columns").GetConstantValue<uint>();
                // Values other than 0, 1 or 2 match no case and leave XColumns unchanged.
                switch (xColumns)
                {
                    case 0:
                        dialogNode.XColumns = XColumnsSelectionMode.Multiple;
                        break;
                    case 1:
                        dialogNode.XColumns = XColumnsSelectionMode.One;
                        break;
                    case 2:
                        dialogNode.XColumns = XColumnsSelectionMode.None;
                        break;
                }

                // "column_headings" maps to the radio button enum,
                uint columnHeadings = blockDiagram.FindConstant("column_headings").GetConstantValue<uint>();
                // As with x_columns, a value outside 0 to 2 leaves ColumnHeadings unchanged.
                switch (columnHeadings)
                {
                    case 0:
                        dialogNode.ColumnHeadings = ColumnHeadingsSelectionMode.None;
                        break;
                    case 1:
                        dialogNode.ColumnHeadings = ColumnHeadingsSelectionMode.Once;
                        break;
                    case 2:
                        dialogNode.ColumnHeadings = ColumnHeadingsSelectionMode.OnePerSegment;
                        break;
                }

                dialogNode.AllowChooseFile = blockDiagram.FindConstant("File Dialog").GetConstantValue<bool>();

                dialogNode.MultipleFile = blockDiagram.FindConstant("multi_file").GetConstantValue<bool>();

                dialogNode.Description = blockDiagram.FindConstant("Description").GetConstantValue<string>();

                ICluster configureUserDef = blockDiagram.FindConstant("Configure User Def Prop In").GetConstantValue<ICluster>();
                // The property is set only when the cluster constant has a value; otherwise
                // ConfigureProp is left unchanged.
                if (configureUserDef != null)
                {
                    // The cluster is flattened to its display text so it can be stored in a string
                    // property.
                    string configurePropString = DataDisplayHelper.DataToDisplayString(configureUserDef, 2000);
                    dialogNode.ConfigureProp = configurePropString;
                }

                dialogNode.FixedWidth = blockDiagram.FindConstant("fixed_width").GetConstantValue<bool>();

                dialogNode.SerialNumberDigits = blockDiagram.FindConstant("serno_digits").GetConstantValue<int>();

                dialogNode.TimeFormatString = blockDiagram.FindConstant("time_format_string").GetConstantValue<string>();

                // "overwrite_mode_multi" maps to the radio button enum,
                ushort overwriteModeMulti = blockDiagram.FindConstant("overwrite_mode_multi").GetConstantValue<ushort>();
                // This selector is read as a ushort, unlike x_columns and overwrite_mode, which
                // are read as uint.
                switch (overwriteModeMulti)
                {
                    case 0:
                        dialogNode.OverwriteModeMultiple = OverwriteMultipleSelectionMode.Error;
                        break;
                    case 1:
                        dialogNode.OverwriteModeMultiple = OverwriteMultipleSelectionMode.Overwrite;
                        break;
                    case 2:
                        dialogNode.OverwriteModeMultiple = OverwriteMultipleSelectionMode.Append;
                        break;
                }

                // "new_file_mode" maps to the radio button enum,
                ushort newFileMode = blockDiagram.FindConstant("new_file_mode").GetConstantValue<ushort>();
                // Values outside 0 to 2 leave NewFileMode unchanged.
                switch (newFileMode)
                {
                    case 0:
                        dialogNode.NewFileMode = NewFileSelectionMode.Time;
                        break;
                    case 1:
                        dialogNode.NewFileMode = NewFileSelectionMode.Periodically;
                        break;
                    case 2:
                        dialogNode.NewFileMode = NewFileSelectionMode.Daily;
                        break;
                }

                // "overwrite_mode" maps to the radio button enum,
                uint overwriteMode = blockDiagram.FindConstant("overwrite_mode").GetConstantValue<uint>();
                // This enum has four cases and a different order from OverwriteModeMultiple: 0 is
                // Append here but Error there.
                switch (overwriteMode)
                {
                    case 0:
                        dialogNode.OverwriteMode = OverwriteSelectionMode.Append;
                        break;
                    case 1:
                        dialogNode.OverwriteMode = OverwriteSelectionMode.Error;
                        break;
                    case 2:
                        dialogNode.OverwriteMode = OverwriteSelectionMode.Overwrite;
                        break;
                    case 3:
                        dialogNode.OverwriteMode = OverwriteSelectionMode.RenameAddSuffix;
                        break;
                }

                // The NIPath is kept because it is also used to build the file-name constant
                // below, while StaticFilePath receives its Windows-style string form.
                NIPath filePathValue = blockDiagram.FindConstant("File Path").GetConstantValue<NIPath>();
                string filePath = filePathValue.ToWindowsPath();
                dialogNode.StaticFilePath = filePath;

                // If we don't see a filename input terminal, the transform should create a static file name constant and wire it
                bool isUnwired = !instanceVICall.Terminals.Exists(t => t.OwnerSignal != null && t.TerminalName == "Filename");
                if (isUnwired)
                {
                    WireableTerminal filenameTerminal = (WireableTerminal)dialogNode.InputTerminals.ElementAt(6);
                    await MeasurementFileHelper.CreateAndWireFileNameConstantAsync(context, instanceVICall, filenameTerminal, filePathValue);
                }

                dialogNode.AskEachIteration = blockDiagram.FindConstant("Ask each iteration").GetConstantValue<bool>();

                dialogNode.LockFile = blockDiagram.FindConstant("Lock file").GetConstantValue<bool>();

                // The ten strings alternate between a boolean flag and a count. Booleans are
                // formatted with the invariant culture ("True" or "False"), and each count falls
                // back to a fixed default when its constant has no value. Example: with every flag
                // false and no count values, the joined result is
                // "False,1,False,10000,False,100,False,3600,False,0".
                string[] individualOptions = new[]
                {
                    blockDiagram.FindConstant("new_file_iter").GetConstantValue<bool>().ToString(CultureInfo.InvariantCulture),
                    blockDiagram.FindConstant("new_file_#iter").ConstantValue.TryGetValue(out object iter) ? iter.ToString() : "1",
                    blockDiagram.FindConstant("new_file_samples").GetConstantValue<bool>().ToString(CultureInfo.InvariantCulture),
                    blockDiagram.FindConstant("new_file_#iter").ConstantValue.TryGetValue(out object samples) ? samples.ToString() : "10000",
                    blockDiagram.FindConstant("new_file_size").GetConstantValue<bool>().ToString(CultureInfo.InvariantCulture),
                    blockDiagram.FindConstant("new_file_#iter").ConstantValue.TryGetValue(out object size) ? size.ToString() : "100",
                    blockDiagram.FindConstant("new_file_elaps_time").GetConstantValue<bool>().ToString(CultureInfo.InvariantCulture),
                    blockDiagram.FindConstant("new_file_#iter").ConstantValue.TryGetValue(out object elaps) ? elaps.ToString() : "3600",
                    blockDiagram.FindConstant("new_file_daily").GetConstantValue<bool>().ToString(CultureInfo.InvariantCulture),
                    blockDiagram.FindConstant("new_file_#iter").ConstantValue.TryGetValue(out object daily) ? daily.ToString() : "0",
                };
                // NewFileOptions stores these pairs as a single comma-separated string, in the
                // fixed order listed above.
                dialogNode.NewFileOptions = string.Join(",", individualOptions);

                // If the daqmx terminal exists then it is receiving a constant called "no task" and should produce a warning that the DAQmx property is not being persisted
                if (instanceVICall.Terminals.Exists(t => t.OwnerSignal != null && t.TerminalName == "DAQmx Task"))
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.MeasurementFileExpressVIDAQmxPropertyNotSupported());
                }
            }
            else
            {
                // The placeholder replaces the original call, and the logged message names the
                // Write To Measurement File node as the one whose file format is not supported.
                instanceVICall.ReplaceWithPlaceholderNode(context, ClassicNodeResources.WriteToMeasurementFile,
                    ConversionMessageFactory.MeasurementFileExpressVIFileFormatNotSupported(ClassicNodeResources.WriteToMeasurementFile));
            }
        }
    }
}
