/*
 * Supplies the node's behaviour: view layout for the icon and list templates, a terminal-kind
 * override and the build step that turns the configured node into a compiler-side node.
 * SetIconViewGeometry depends on the terminal order fixed by the constructor, and EnsureView picks
 * a layout from the hints it receives. BuildDfirNode reads every configuration property at build
 * time and passes them positionally to the compiler node's constructor.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NodeData = NationalInstruments.VI.Dfir.WriteToMeasurementFile;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    public partial class WriteToMeasurementFile
    {
        /// <summary>
        /// Arranges the positions of the input and output terminals to fit compact rectangle view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Resizes to a 40 by 40 square while keeping the current Left and Top; the hotspot
            // coordinates below all lie between 0 and 40, with x 0 the left edge, x 40 the right,
            // y 0 the top and y 40 the bottom.
            this.Bounds = new SMRect(Left, Top, 40, 40);

            // Inputs on the left, top and bottom sides of the icon
            NodeTerminal resetTerminal = _terminals.OfType<NodeTerminal>().ToArray()[0];
            // Indices follow the constructor's Add order, and each lookup re-enumerates the
            // collection into a new array; the four control and error inputs, indices 0 to 3,
            // stack down the left edge at y 5, 15, 25 and 35, ten units apart.
            resetTerminal.Hotspot = new SMPoint(0, 5);
            NodeTerminal enableTerminal = _terminals.OfType<NodeTerminal>().ToArray()[1];
            enableTerminal.Hotspot = new SMPoint(0, 15);
            NodeTerminal newFileTerminal = _terminals.OfType<NodeTerminal>().ToArray()[2];
            newFileTerminal.Hotspot = new SMPoint(0, 25);
            NodeTerminal inErrorTerminal = _terminals.OfType<NodeTerminal>().ToArray()[3];
            inErrorTerminal.Hotspot = new SMPoint(0, 35);
            NodeTerminal taskTerminal = _terminals.OfType<NodeTerminal>().ToArray()[4];
            // The task and signals inputs sit on the bottom edge at x 15 and 25, while the comment
            // and file name inputs take the top edge at x 25 and 15.
            taskTerminal.Hotspot = new SMPoint(15, 40);
            NodeTerminal commentTerminal = _terminals.OfType<NodeTerminal>().ToArray()[5];
            commentTerminal.Hotspot = new SMPoint(25, 0);
            NodeTerminal filenameTerminal = _terminals.OfType<NodeTerminal>().ToArray()[6];
            filenameTerminal.Hotspot = new SMPoint(15, 0);
            NodeTerminal signalsTerminal = _terminals.OfType<NodeTerminal>().ToArray()[7];
            signalsTerminal.Hotspot = new SMPoint(25, 40);

            // Outputs on the right side of the icon
            NodeTerminal outFilenameTerminal = _terminals.OfType<NodeTerminal>().ToArray()[8];
            // The three outputs use y 5, 15 and 25 on the right edge, level with the first three
            // input rows on the left.
            outFilenameTerminal.Hotspot = new SMPoint(40, 5);
            NodeTerminal saveDataTerminal = _terminals.OfType<NodeTerminal>().ToArray()[9];
            saveDataTerminal.Hotspot = new SMPoint(40, 15);
            NodeTerminal outErrorTerminal = _terminals.OfType<NodeTerminal>().ToArray()[10];
            outErrorTerminal.Hotspot = new SMPoint(40, 25);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence: when both a template and a bounds hint are
            // present, only the template branch runs; with neither, nothing is rearranged.
            if (hints.HasTemplateHint())
            {
                // Any template other than Icon gets the list layout.
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // On a bounds-only change ArrangeListViewOutputs runs whatever the current
                // template is.
                ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Exact, case-sensitive comparison; a terminal with this identifier gets the node's
            // SpecificKind with a ".pattern" suffix, and every other terminal falls back to the
            // base kind.
            if (terminal.TerminalIdentifier == "pattern (all files)")
            {
                return SpecificKind + ".pattern";
            }
            return base.TerminalSpecificKind(terminal);
        }
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Arguments are positional and several share a type, five strings and five Booleans,
            // so a swapped pair would still compile; keep this order matched to the compiler
            // node's constructor. The values are read when the build runs, so the compiled node
            // reflects the settings at that moment.
            return new NationalInstruments.VI.Dfir.WriteToMeasurementFile(null,
                XColumns,
                AllowChooseFile,
                ConfigureProp,
                Description,
                ColumnHeadings,
                MultipleFile,
                FixedWidth,
                SerialNumberDigits,
                TimeFormatString,
                OverwriteModeMultiple,
                NewFileMode,
                OverwriteMode,
                StaticFilePath,
                AskEachIteration,
                LockFile,
                NewFileOptions
                );
        }

    }
}
