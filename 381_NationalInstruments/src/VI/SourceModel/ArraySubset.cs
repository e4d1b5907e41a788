using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Globalization;
using System.ComponentModel.Composition;
using System.Xml.Linq;     
using NationalInstruments;
using NationalInstruments.Core; 
using NationalInstruments.Composition;
using NationalInstruments.Annotations;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.Core.ResourceManagement;
using NationalInstruments.ErrorHandling;
using NationalInstruments.Editor;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.VI.SourceModel; // To access IVirtualInstrumentVisitor


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// ArraySubset VI Server Class
    /// Represents an array subset function in LabVIEW VI block diagrams.
    /// </summary>
    [ExportOverloadInformation("NI:ArraySubset")]
    public class ArraySubset : GrowNode, IRankAdaptiveNode // Implementing IRankAdaptiveNode
    {
        // Terminal identification constants
        private const string InputArrayTerminalIdentifier = "array";
        /// <summary>
        /// Terminal order is fixed: array, subarray, then an index and a length for each dimension
        /// in turn. Every position calculation in this class depends on that order.
        /// </summary>
        private const string OutputArrayTerminalIdentifier = "subarray";
        private const string LengthTerminalIdentifierPrefix = "length";
        private const string LengthTerminalIdentifierFormat = "length{0}";
        private const string IndexTerminalIdentifierPrefix = "index";
        private const string IndexTerminalIdentifierFormat = "index{0}";
        /// <summary>
        /// The dynamic terminal for a dimension d sits at 2 + 2d for its index and 3 + 2d for its
        /// length.
        /// </summary>
        private const int FixedTerminalCount = 2; // array input and subarray output

        // Internal fields
        private int _rank;

        // XML element name for serialization
        private const string ElementName = "ArraySubset";

        /// <summary>
        /// Gets the XML element name for the element.
        /// </summary>
        /// <value>The XML element name.</value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Parser function associated with the element found on disk.
        /// </summary>
        /// <param name="elementCreateInfo">The model information for the element</param>
        /// <returns>The created element</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ArraySubset Create(IElementCreateInfo elementCreateInfo)
        {
            ArraySubset newInstance = new ArraySubset();
            // Init runs after the constructor, which has already built the rank 1 terminal layout.
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }

        /// <summary>
        /// Constructor for new ArraySubset instances.
        /// </summary>
        protected ArraySubset() : base()
        {
            // Create the array input terminal
            this.AddComponent(new NodeTerminal(
                Direction.Input,
                PFTypes.DoubleArray1D, // Default to double array for now
                InputArrayTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0)));

            // Create the subarray output terminal
            this.AddComponent(new NodeTerminal(
                Direction.Output,
                PFTypes.DoubleArray1D, // Default to double array for now
                OutputArrayTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0)));

            // -----------------------------------------------
            // Create the initial "fixed" dynamic terminals
            // -----------------------------------------------
            // Index terminal
            var indexIdentifier = string.Format(CultureInfo.InvariantCulture, IndexTerminalIdentifierFormat, 0);
            // The rank 1 index and length terminals are created here, which is why _rank starts at
            // 1 rather than 0.
            this.AddComponent(new NodeTerminal(
                Direction.Input,
                PFTypes.Int32,
                indexIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2)));

            // Length terminal
            var lengthIdentifier = string.Format(CultureInfo.InvariantCulture, LengthTerminalIdentifierFormat, 0);
            this.AddComponent(new NodeTerminal(
                Direction.Input,
                PFTypes.Int32,
                lengthIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3)));

            // Set default rank (1D array -> rank 1)
            _rank = 1;

            // Apply icon view geometry (40px icon)
            SetIconViewGeometry();
        }

        /// <summary>
        /// Configures the ArraySubset for icon view presentation.
        /// Sets up compact 40px icon with hotspots maintained for wiring.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Node width is 40px for icon view
            this.Width = 40.0f;
            // This relies on NodeTerminals listing the array input first and the subarray output
            // second.
            NodeTerminal[] terminals = this.NodeTerminals.ToArray();
            // First terminal (array input)
            terminals[0].Hotspot = TerminalHotspots.Input1;
            // Second terminal (subarray output) at right edge
            terminals[1].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);

            // Arrange dynamic terminals vertically stacked compactly (icon view)
            ArrangeDynamicTerminals();
        }

        /// <summary>
        /// Gets the array input terminal.
        /// </summary>
        public Terminal GetInputArrayTerminal()
        {
            return this.Terminals.ElementAt(0);
        }

        /// <summary>
        /// Gets the subarray output terminal.
        /// </summary>
        public Terminal GetOutputArrayTerminal()
        {
            return this.Terminals.ElementAt(1);
        }

        /// <summary>
        /// Gets the index terminal for a specific dimension.
        /// </summary>
        /// <param name="dimension">The dimension (0-based).</param>
        public Terminal GetIndexTerminal(int dimension)
        {
            Verifier.Verify(dimension, dimension >= 0 && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");
            // For example, dimension 1 maps to component 4, and its length terminal to 5.
            return this.Terminals.ElementAt(FixedTerminalCount + (2 * dimension));
        }

        /// <summary>
        /// Gets the length terminal for a specific dimension.
        /// </summary>
        /// <param name="dimension">The dimension (0-based).</param>
        public Terminal GetLengthTerminal(int dimension)
        {
            Verifier.Verify(dimension, dimension >= 0 && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");
            return this.Terminals.ElementAt(FixedTerminalCount + (2 * dimension) + 1);
        }

        /// <summary>
        /// Determines if a terminal position corresponds to an index terminal.
        /// </summary>
        private bool IsIndexTerminalPosition(int terminalPosition)
        {
            int relativePosition = terminalPosition - FixedTerminalCount;
            // Positions below FixedTerminalCount give a negative value and are rejected, so the
            // array and subarray terminals are never classified as index or length terminals.
            return relativePosition >= 0 && (relativePosition % 2 == 0);
        }

        /// <summary>
        /// Determines if a terminal position corresponds to a length terminal.
        /// </summary>
        private bool IsLengthTerminalPosition(int terminalPosition)
        {
            int relativePosition = terminalPosition - FixedTerminalCount;
            return relativePosition >= 0 && (relativePosition % 2 == 1);
        }

        /// <summary>
        /// Create documentation information specific to this instance of an ArraySubset terminal.
        /// </summary>
        /// <param name="terminal">The terminal that is to receive the documentation information. This parameter must not be Null</param>
        /// <returns>Documentation information specific to this instance of a terminal</returns>
        /// <exception cref="InvalidOperationException">If the terminal parameter is not a terminal owned by this ArraySubset</exception>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            string resourceName;

            // Since we use integer indices to reference the terminal positions, we need
            // to make a special substitution for the resource name to get the desired text
            // for the ToolTip on each terminal.
            int resourceNameLocalizer = -1;

            if (terminal == GetInputArrayTerminal())
            {
                resourceName = InputArrayTerminalIdentifier;
            }
            else if (terminal == GetOutputArrayTerminal())
            {
                resourceName = OutputArrayTerminalIdentifier;
            }
            else
            {
                // The position is taken from Components, so it only matches terminal positions
                // while the terminals are the only components, in the order described above.
                int terminalPosition = Components.IndexOf(terminal);

                if (this.Rank == 1)
                {
                    resourceName = this.IsIndexTerminalPosition(terminalPosition) ?
                        IndexTerminalIdentifierPrefix : LengthTerminalIdentifierPrefix;
                }
                else if (this.IsIndexTerminalPosition(terminalPosition))
                {
                    // For rank above 1 the dimension number is recovered from the position. For
                    // example, position 6 gives (6 - 2) / 2 = 2. The helper then supplies a named
                    // resource and a substitution.
                    var indexPair = ArrayDocumentationHelpers.HandleCommonNamedIndexConversion((terminalPosition - FixedTerminalCount) / 2, this.Rank);
                    resourceName = indexPair.ResourceName;
                    resourceNameLocalizer = indexPair.TerminalSubstitution;
                }
                else
                {
                    resourceName = LengthTerminalIdentifierPrefix;
                }
            }

            // A value of -1 means no substitution was requested.
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName, resourceNameLocalizer);
        }

        /// <summary>
        /// Returns a nullable text-key representing a logical subkind for the terminal parameter.
        /// </summary>
        /// <param name="terminal">The terminal to classify. This parameter must not be null</param>
        /// <returns>A key string, or null.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // First, classify the terminal based on its position in the element's Components-list:
            int componentIndex = Components.IndexOf(terminal);

            // if the terminal is an index or length terminal, append to element kind
            if (IsIndexTerminalPosition(componentIndex))
            {
                return SpecificKind + ".index";
            }
            else if (IsLengthTerminalPosition(componentIndex))
            {
                return SpecificKind + ".length";
            }

            // or forward on to the base implementation (allowing developers to extend the specific
            // kinds with portions that are independent of specific component position:
            return base.TerminalSpecificKind(terminal);
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The Visitor to be accepted.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;

            if (viVisitor != null)
            {
                // The base visit runs before or after the subclass visit as the visitor asks. A
                // visitor that is not a VI visitor receives only the base visit.
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeSubclass)
                {
                    // Note that the logic for visting the base class is usually not
                    // needed since you are usually overriding the one method that
                    // the base calls.
                    base.AcceptVisitor(visitor);
                }

                viVisitor.VisitArraySubset(this);

                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.AfterSubclass)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Ensures that this element has the correct view defined.
        /// </summary>
        /// <param name="hints">Geometry hints for how much work to do</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // Check if this element has been specified for icon view, or has not
                // been initialized with a ViewElementTemplate.
                if (Template == ViewElementTemplate.Icon)
                {
                    // Icon view with 40px compact geometry
                    SetIconViewGeometry();
                }
                else
                {
                    // Full list view with expanded terminals
                    NodeTerminal[] terminals = this.NodeTerminals.ToArray();

                    // Place the two static terminals in the first list position:
                    terminals[0].Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
                    terminals[1].Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);

                    // the rest of the dynamically added terminals will begin in the second heading position
                    for (uint i = 2; i < terminals.Length; ++i)
                    {
                        // Dynamic terminals take list rows 1 onward. Row 0 is shared by the array
                        // input and subarray output.
                        terminals[i].Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 1 + (i - 2));
                    }

                    // Size the height to be just tall enough to contain the terminal positions.
                    Height = ListViewHeaderHeight + (TerminalHotspots.LargeTerminalSize * (1 + (2 * Rank))) + ListViewFooterHeight;

                    // Set a reasonable default width
                    Width = 150.0f;
                }
            }
            else if (hints.HasBoundsHint())
            {
                // Make sure the outputs are sized to line up and eliminate extra space
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Arranges dynamic terminals vertically stacked in the compact icon.
        /// </summary>
        private void ArrangeDynamicTerminals()
        {
            // Arrange dynamic terminals starting after the 2 fixed terminals
            var dynamicTerminals = this.NodeTerminals.Skip(FixedTerminalCount);
            // Terminals are stacked two small-terminal sizes apart, and the node height follows
            // the returned total.
            float totalHeight = TerminalHotspots.ArrangeTerminalsVertically(
                dynamicTerminals,
                2 * TerminalHotspots.SmallTerminalSize,
                TerminalSize.Small,
                TerminalVerticalPlacement.Column);

            // Set node bounds to contain all terminals
            Bounds = new SMRect(Left, Top, 40.0f, totalHeight);
        }

        /// <summary>
        /// Gets or sets the rank (number of dimensions) of the ArraySubset.
        /// Rank determines the number of index and length terminals (2 * Rank total dynamic terminals).
        /// </summary>
        public int Rank
        {
            get { return _rank; }
            set
            {
                // Returning early on an unchanged rank avoids a redundant undo entry and a
                // redundant relayout.
                if (_rank == value) 
                    return; // No change needed

                int oldRank = _rank;
                int newRank = value;
                int delta = newRank - oldRank;

                // Determine whether to add or remove terminals
                bool isAdding = true;
                // When adding, new terminals go after the last existing dimension. For example,
                // going from rank 1 to 3 inserts at positions 4, 5, 6 and 7.
                int terminalPosition = FixedTerminalCount + (2 * oldRank);
                
                if (delta < 0)
                {
                    isAdding = false;
                    // This equals FixedTerminalCount + 2 * newRank and is not used for removal.
                    // removePos below carries the position instead.
                    terminalPosition = FixedTerminalCount + (2 * (oldRank + delta));
                }

                // Add or remove terminals
                if (isAdding)
                {
                    // Add new index and length terminals for higher rank
                    for (int dimension = 0; dimension < delta; dimension++)
                    {
                        int position = terminalPosition + (2 * dimension);
                        
                        // Add index terminal
                        var indexIdentifier = string.Format(CultureInfo.InvariantCulture, IndexTerminalIdentifierFormat, oldRank + dimension);
                        var indexTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, indexIdentifier);
                        this.InsertTerminal(position, indexTerminal);
                        // The length terminal follows its index terminal directly, which keeps the
                        // index-then-length pairing.
                        position++;

                        // Add length terminal
                        var lengthIdentifier = string.Format(CultureInfo.InvariantCulture, LengthTerminalIdentifierFormat, oldRank + dimension);
                        var lengthTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, lengthIdentifier);
                        this.InsertTerminal(position, lengthTerminal);
                    }
                }
                else
                {
                    // Remove existing terminals for lower rank
                    int removeCount = Math.Abs(delta);
                    // Each removal shifts later terminals down, so deleting twice at the same
                    // position removes the index and length pair of one dimension. This repeats
                    // until only newRank pairs remain.
                    int removePos = FixedTerminalCount + (2 * newRank);
                    
                    for (int i = 0; i < removeCount; i++)
                    {
                        // Remove the index and length terminals of one dimension
                        this.RemoveComponent(this.Terminals.ElementAt(removePos));
                        // The same index is used again on purpose, because the first removal moved
                        // the length terminal into this slot.
                        this.RemoveComponent(this.Terminals.ElementAt(removePos));
                    }
                }

                // Update the internal rank field
                _rank = newRank;

                // Record the property change for undo/redo support
                this.TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(Rank),
                    oldRank,
                    newRank,
                    (r, _) => _rank = r,
                    TransactionHints.Semantic);

                // Reapply layout based on current template
                if (this.Template == ViewElementTemplate.Icon)
                {
                    // The icon layout is rebuilt directly, and any other template falls through to
                    // the list layout in EnsureView.
                    ArrangeDynamicTerminals();
                }
                else
                {
                    EnsureView(EnsureViewHints.FrontPanelSize);
                }
            }
        }

        #region Dynamic Properties

        /// <summary>
        /// The rank property definition.
        /// </summary>
        public static readonly PropertySymbol RankPropertySymbol = ExposeStaticProperty<ArraySubset>(
            nameof(Rank),
            obj => obj.Rank,
            (obj, value) => obj.Rank = (int)value,
            PropertySerializers.IntegerSerializer,
            1);

        /// <summary>
        /// The Node.NodeTerminals property definition (Allows per-node terminal serialization)
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<ArraySubset>(
            PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);

        #endregion
    }
}
