using NationalInstruments.Fpga.DataTypes;
using NationalInstruments.Restricted.Fpga.Compiler;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities
{
    public class BreadcrumbsAttribute : IAttributeCopier<BreadcrumbsAttribute>
    {
        public BreadcrumbsAttribute()
        {
            // Starts empty so the first Update applies the source model id check and the annotator
            // adds no breadcrumb line.
            Breadcrumbs = string.Empty;
        }

        public string Breadcrumbs { get; private set; }

        public void Update(string prefix, Node node)
        {
            // The first prefix is recorded only for a node with source model ids. Once any text
            // exists, every later prefix is prepended without that check.
            if (string.IsNullOrEmpty(Breadcrumbs))
            {
                if (node.SourceModelIds.Any())
                {
                    Breadcrumbs = prefix;
                }
            }
            else
            {
                // Prefixes accumulate outermost first. For example, Update("A/") on a node with
                // ids gives "A/", then Update("B/") gives "B/A/".
                Breadcrumbs = prefix + Breadcrumbs;
            }
        }

        public void CopyAttributeFieldsTo(BreadcrumbsAttribute destination, NodeCopyInfo copyInfo)
        {
            destination.Breadcrumbs = Breadcrumbs;
        }
    }

    /// <summary>
    /// Miscellaneous debugging aids for the FPGA Compiler.
    /// 
    /// NOTE: The only methods that Compiler Developers should care about are:
    ///     - Visualize
    ///     - VisualizeWithSimpleAnnotator
    ///     - VisualizeWithCompilerAnnotator
    /// </summary>
    public static class DfirDebugHelpers
    {
        private static bool _useCompilerAnnotator = false;

        /// <summary>
        /// Get a dot graph defby the DfirRoot.
        /// </summary>
        /// <param name="vi">The representation of the VI to visualize.</param>
        public static string Visualize(DfirRoot vi)
        {
            return DotGraphGenerator.GetDotString(vi);
        }

        /// <summary>
        /// Get a dot graph defby the DfirRoot using the SimpleAnnotator.
        /// </summary>
        /// <param name="vi">The representation of the VI to visualize.</param>
        /// <param name="showWires">True to show second tier wire annotations.</param>
        public static string VisualizeWithSimpleAnnotator(DfirRoot vi, bool showWires)
        {
            return DotGraphGenerator.GetDotString(vi, new CompilerAnnotator(showWires));
        }

        /// <summary>
        /// Get a dot graph defby the DfirRoot using the SimpleAnnotator.
        /// </summary>
        /// <param name="vi">The representation of the VI to visualize.</param>
        public static string VisualizeWithSimpleAnnotator(DfirRoot vi)
        {
            return VisualizeWithSimpleAnnotator(vi, false);
        }

        /// <summary>
        /// Get a dot graph defby the DfirRoot using the CompilerAnnotator.
        /// </summary>
        /// <param name="vi">The representation of the VI to visualize.</param>
        /// <param name="showWires">True to show second tier wire annotations.</param>
        /// <param name="showConstants">True to show first tier const annotations.</param>
        public static string VisualizeWithCompilerAnnotator(DfirRoot vi, bool showWires, bool showConstants)
        {
            // The flag is inverted because the base annotator takes a hide flag rather than a show
            // flag.
            return DotGraphGenerator.GetDotString(vi, new DSPDCompilerDotAnnotator(showWires, !showConstants));
        }

        /// <summary>
        /// Get a dot graph defby the DfirRoot using the CompilerAnnotator.
        /// </summary>
        /// <param name="vi">The representation of the VI to visualize.</param>
        public static string VisualizeWithCompilerAnnotator(DfirRoot vi)
        {
            return VisualizeWithCompilerAnnotator(vi, false, false);
        }

        /// <summary>
        /// Prepares the file name postfix for a DFIR root dot file and selects the compiler annotator.
        /// No file is written.
        /// </summary>
        /// <param name="dfirRoot">The representation of the VI.</param>
        /// <param name="fileNamePostfix">The postfix for the file name.</param>
        public static void DSPDWriteDotFile(this DfirRoot dfirRoot, string fileNamePostfix)
        {
            if (dfirRoot != null)
            {
                // remove slashes, as our specification doesn't want directories
                fileNamePostfix = fileNamePostfix.Replace('\\', '$');

                _useCompilerAnnotator = true;
            }
        }
    }

    /// <summary>
    /// Subclass of CompilerAnnotator that provides additional node annotations.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class DSPDCompilerDotAnnotator : CompilerAnnotator
    {
        public DSPDCompilerDotAnnotator(bool showWires)
            : base(showWires)
        {
        }

        public DSPDCompilerDotAnnotator(bool showWires, bool hideConstants)
            : base(showWires, hideConstants)
        {
        }

        // Annote the dot graph for various CompilerDeveloper attributes
        public override NodeAnnotation GetNodeAnnotation(Node node)
        {
            var dotAnnotation = base.GetNodeAnnotation(node);

            // Get the Breadcrumb attributes
            string breadcrumbs = DotGraphGenerator.Escape(node.DfirRoot.GetBreadcrumbAttributes(node).Breadcrumbs);
            // Tack the breadcrumbs onto this node
            if (!breadcrumbs.IsEmpty())
            {
                dotAnnotation.Text = $"{dotAnnotation.Text}\\n{breadcrumbs}";
            }

            // Get the attributes for the node and append the debugging output
            if (node.DfirRoot.HasNamedBaseAttributeToken(DspDiagramAttributeTokenNames.ActorAttributesTokenName))
            {
                var nodeAttribues = node.DfirRoot.GetActorAttributes(node);
                if (nodeAttribues != null)
                {
                    dotAnnotation.Text += $@"\n{DotGraphGenerator.Escape(nodeAttribues.ToString())}";
                    // Wires get no execution time or initiation interval text.
                    if (!(node is Wire))
                    {
                        dotAnnotation.Text += DotGraphGenerator.Escape($@" ET: {nodeAttribues.ExecutionTime.MaximumValue}");
                        dotAnnotation.Text += DotGraphGenerator.Escape($@" II: {nodeAttribues.InitiationInterval.MaximumValue}");
                    }
                    if (nodeAttribues.InputTerminalsDSPDOrdered.Any())
                    {
                        dotAnnotation.Text += $@"\n{DotGraphGenerator.Escape(" InIDs: ")}";
                        // Terminal ids are listed in ActorAttributes' DSPD order, each padded with
                        // spaces.
                        foreach (Terminal inTerm in nodeAttribues.InputTerminalsDSPDOrdered)
                        {
                            dotAnnotation.Text += $@"{DotGraphGenerator.Escape($" {inTerm.UniqueId} ")}";
                        }
                    }
                    if (nodeAttribues.OutputTerminalsDSPDOrdered.Any())
                    {
                        dotAnnotation.Text += $@"\n{DotGraphGenerator.Escape(" OutIDs: ")}";
                        foreach (Terminal outTerm in nodeAttribues.OutputTerminalsDSPDOrdered)
                        {
                            dotAnnotation.Text += $@"{DotGraphGenerator.Escape($" {outTerm.UniqueId} ")}";
                        }
                    }
                }

            }

            if (node is NationalInstruments.Fpga.Dfir.FifoResource)
            {
                dotAnnotation.Text += DotGraphGenerator.Escape($@"{node}");
            }

            return dotAnnotation;
        }

        public override string GetTerminalString(Terminal terminal)
        {
            var msg = base.GetTerminalString(terminal);
            msg += $@"\n";
            msg += DotGraphGenerator.Escape($"{NationalInstruments.Restricted.Fpga.Dfir.TransformHelper.GetTerminalName(terminal)} ID:{terminal.UniqueId}");
            // The FIFO and fixed array texts are appended directly after the ID text with no
            // separator.
            if (terminal.DataType.IsFifoType())
            {
                msg += DotGraphGenerator.Escape($"Fifo[{terminal.DataType.GetFifoElementType()}]");
            }
            if (terminal.DataType.IsFixedSizeArray())
            {
                msg += DotGraphGenerator.Escape($"FixedArray[{terminal.DataType.GetRankSizes().Sum()}] of {terminal.DataType.GetElementType()}");
            }

            // Tested first so rendering a terminal never creates the terminal token.
            if (terminal.DfirRoot.HasNamedBaseAttributeToken(DspDiagramAttributeTokenNames.TerminalAttributesTokenName))
            {
                TerminalAttributes terminalAttributes = terminal.DfirRoot.GetTerminalAttributes(terminal);
                if (terminalAttributes != null)
                {
                    msg += $@"\n{DotGraphGenerator.Escape(terminalAttributes.ToString())}";
                }
            }

            return msg;
        }
    }
}
