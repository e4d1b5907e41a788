/*
 * Converts a classic Read From Measurement File express VI into a ReadFromMeasurementFile node.
 * CanConvertInstanceVI accepts an instance only when its wizard path is the exact pseudopath of
 * the Configure Read LabVIEW Measurement File VI. ConvertInstanceVIAsync then loads the instance
 * VI and reads its settings from named constants on its block diagram. When the storage_format
 * constant equals 2, those settings are copied onto a new node. Any other value replaces the call
 * with a placeholder node and a logged not-supported message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.DataValues;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Transforms ReadFromMeasurementFile express VIs.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ReadFromMeasurementFileTransform : ExpressVITransform
    {
        /// <inheritdoc />
        protected override bool CanConvertInstanceVI(VirtualInstrumentBase instanceVI)
        {
            LVPath classicPath;
            // All three conditions must hold: the wizard path resolves, it is a pseudopath, and
            // its string form matches exactly. Any other instance VI returns false.
            if (TryGetWizardPath(instanceVI, out classicPath) &&
                classicPath.IsPseudopath() &&
                LVPathHelper.LVPathToString(classicPath) == @"<vilib>:\express\express input\ExFileReadConfig.llb\Configure Read LabVIEW Measurement File.vi")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts the specified Express VI.
        /// </summary>
        protected override async Task ConvertInstanceVIAsync(VirtualInstrumentBase instanceVI, InstrumentUse instanceVICall, BasicObjectConversionContext context)
        {
            // The instance VI must be loaded before its BlockDiagram is read, because every
            // FindConstant below looks up a constant by name in that diagram.
            await this.LoadInstanceVIAsync(instanceVI);

            var bDiagram = instanceVI.BlockDiagram;

            //ReadFromMeasurementFile only supports binned file types and not unbinned
            if (bDiagram.FindConstant("storage_format").GetConstantValue<uint>() == 2u)
            {
                //Create a ReadFromMeasurementFile node
                var newVINode = global::NationalInstruments.VI.SourceModel.ReadFromMeasurementFile.Create(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);

                //Map terminals by persisted names so that node can be wired
                List<string> persistedName = new List<string>() { "error out", null, "File name Out", "Signals", "EOF?", "Comment", null, "Description", "error in (no error)", "File name", "Enable", "Reset" };
                // The mapper pairs terminals by position in persistedName, so the list order must
                // match the node's terminal order. A null entry leaves that position without a
                // persisted name.
                context.AddNode(instanceVICall, newVINode, instanceVICall.Bounds, new PersistedNameTerminalMapper(persistedName));
                newVINode.AllowChooseFile = bDiagram.FindConstant("file_dialog").GetConstantValue<bool>();
                newVINode.SamplesToRead = bDiagram.FindConstant("smpls_to_read").GetConstantValue<int>();
                newVINode.OverrideSamples = bDiagram.FindConstant("override_smpls").GetConstantValue<bool>();

                //Replace static path input with constant input
                var classicPath = bDiagram.FindConstant("file_path").GetConstantValue<NIPath>();
                // The classic NIPath becomes a Windows path string for StaticFilePath. The
                // unconverted classicPath is still what gets passed on for the filename constant
                // below.
                var windowsPath = classicPath.ToWindowsPath();
                newVINode.StaticFilePath = windowsPath;

                //Replace connected EFR constant with constant input
                if (!instanceVICall.Terminals.Exists(t => t.OwnerSignal != null && t.TerminalName == "Filename"))
                {
                    // A filename constant is created only when no classic terminal named Filename
                    // is wired. It goes to the new node's input terminal at index 2, so this
                    // depends on the order of InputTerminals.
                    var filenameNgTerminal = (NationalInstruments.SourceModel.WireableTerminal)newVINode.InputTerminals.ElementAt(2);
                   await MeasurementFileHelper.CreateAndWireFileNameConstantAsync(context, instanceVICall, filenameNgTerminal, classicPath);
                }
            }
            else //File Not Supported Place Holder Node
            {
                // Any storage_format value other than 2 ends here, with a placeholder named Read
                // From Measurement File and a file-format-not-supported message.
                instanceVICall.ReplaceWithPlaceholderNode(
                    context,
                    ClassicNodeResources.ReadFromMeasurementFile,
                    ConversionMessageFactory.MeasurementFileExpressVIFileFormatNotSupported(ClassicNodeResources.ReadFromMeasurementFile));
            }
        }
    }
}
