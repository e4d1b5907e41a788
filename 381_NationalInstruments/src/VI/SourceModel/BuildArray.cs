using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Drawing;
using NationalInstruments.VI.SourceModel.Drawing.Controls;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.VI.SourceModel.Serializers.SlotSerializers;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Build array node, which can also concatenate its inputs.
    /// </summary>
    public class BuildArray : VerticalGrowNode, IViewVerticalGrowNode
    {
        /// <summary>
        /// BuildArray vertical chunk count property symbol
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<BuildArray>(1);

        /// <summary>
        /// BuildArray concatenate inputs property symbol
        /// </summary>
        public static readonly PropertySymbol ConcatenateInputsPropertySymbol = ExposeStaticProperty<BuildArray>
            (
                "ConcatenateInputs",
                obj => obj.ConcatenateInputs,
                (obj, value) => obj.ConcatenateInputs = (bool)value, PropertySerializers.BooleanSerializer, false
            );

        /// <summary>
        /// BuildArray can toggle property symbol
        /// </summary>
        public static readonly PropertySymbol CanTogglePropertySymbol = ExposeStaticProperty<BuildArray>
            (
                "CanToggle",
                obj => obj.CanToggle,
                (obj, value) => obj.CanToggle = (bool)value, PropertySerializers.BooleanSerializer, true
            );

        /// <summary>
        /// BuildArray node terminals property symbol
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<BuildArray>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);

        #region XML parsing and creation

        const string AppendedArrayTerminalIdentifier = "outArray";

        /// <summary>
        /// Gets the ElementName for this type
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VIModelNamespaces.VINamespace); }
        }

        [XmlParserFactoryMethodAttribute(ElementName, VIModelNamespaces.VINamespace)]
        /// <summary>
        /// Creates a new BuildArray
        /// </summary>
        /// <param name="elementCreateInfo">The element create information</param>
        static public BuildArray Create(IElementCreateInfo elementCreateInfo)
        {
            BuildArray buildArray = new BuildArray();
            buildArray.Init(elementCreateInfo);
            return buildArray;
        }

        bool _canToggle = true;
        bool _canBuildArray = true;
        bool _canConcatenateInputs = true;

        /// <summary>
        /// Constructor for deserialization.
        /// </summary>
        protected BuildArray()
        {
            this.Width = 40f;
            this.AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, AppendedArrayTerminalIdentifier,
                                               TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Default, this.Width, 0)));

            _concatenateInputs = false;

            // Create 1 terminal to create the 1 chunk
            SetVerticalChunkCount(1, GrowNodeResizeDirection.Right);
            RecalculateNodeHeight();
        }

        #endregion

        const string ElementTerminalDescription = "element";
        bool _concatenateInputs;

        /// <summary>
        /// Gets or sets a value indicating whether it is a build array or a concatenate function.
        /// </summary>
        public bool ConcatenateInputs
        {
            get
            {
                return _concatenateInputs;
            }

            set
            {
                if (_concatenateInputs != value)
                {
                    // Switching to build mode needs CanBuildArray and switching to concatenate
                    // needs CanConcatenateInputs; a request not allowed is ignored silently
                    // without raising anything.
                    bool changeValueIfTrue = (this.CanBuildArray && !value) || (this.CanConcatenateInputs && value);
                    if (changeValueIfTrue)
                    {
                        bool oldValue = _concatenateInputs;
                        // The field is set before enlisting so the transaction sees both values,
                        // and undo writes only the field.
                        _concatenateInputs = value;
                        this.TransactionRecruiter.EnlistPropertyItem(this, "ConcatenateInputs", oldValue, _concatenateInputs,
                            (c, _) => _concatenateInputs = c,
                            TransactionHints.Semantic);
                    }
                }
            }
        }

        /// <summary>
        /// reflects the mode based on the build array info
        /// </summary>
        internal void ReflectMode(bool concatenateInputs, bool canBuildArray, bool canConcatenateInputs)
        {
            // Writes the fields directly, without a transaction and without the permission check
            // in ConcatenateInputs.
            this._concatenateInputs = concatenateInputs;
            // Toggling is possible only when both modes are allowed.
            this._canToggle = canBuildArray & canConcatenateInputs;
            this._canBuildArray = canBuildArray;
            this._canConcatenateInputs = canConcatenateInputs;
        }
        /// <summary>
        /// Gets or sets a value indicating whether the node can be toggled between build array and concatenate.
        /// </summary>
        public bool CanToggle
        {
            get
            {
                return _canToggle;
            }

            set
            {
                _canToggle = value;
            }
        }
        /// <summary>
        /// Gets a value indicating whether a build array can be changed to a concatenate function.
        /// </summary>
        public bool CanBuildArray
        {

            get
            {
                return _canBuildArray;
            }

        }
        /// <summary>
        /// Gets a value indicating whether a concatenate function can be changed to a build array.
        /// </summary>
        public bool CanConcatenateInputs
        {

            get
            {
                return _canConcatenateInputs;
            }

        }
        #region GetTerminals
        /// <summary>
        /// Gets the appended array terminal.
        /// </summary>
        /// <returns></returns>
        public Terminal GetAppendedArrayTerminal()
        {
            // Terminal 0 is always the appended array output, the node's single fixed terminal.
            return this.Terminals.ElementAt(0);
        }

        /// <summary>
        /// Gets the terminal for the specified element number.
        /// </summary>
        /// <returns></returns>
        public Terminal GetElementTerminal(int elementNum)
        {
            Verifier.Verify(elementNum, elementNum >= 0 && elementNum < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "elementNum");
            // Element inputs follow the one output, one per chunk, so element 2 is terminal 3.
            int index = elementNum + this.FixedTerminalCount;
            return this.Terminals.ElementAt(index);
        }

        #endregion

        /// <summary>
        /// Helper function to determine terminal help identifiers
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            if (terminal.Owner != this)
                throw new InvalidOperationException();

            if (terminal.Direction == Direction.Input)
            {
                Documentation d = new Documentation(ArrayDocumentationHelpers.CommonLookupFromResourceName(this, ElementTerminalDescription));
                // The resource name is a format string whose placeholder is filled with the
                // terminal's index, which counts the output at 0, so the first element shows as 1.
                d.Name = string.Format(CultureInfo.InvariantCulture, d.Name, terminal.Index);
                return d;
            }
            else
            {
                return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, "appended array");
            }
        }


        string TerminalHelpIdentifier(Terminal terminal)
        {
            if (terminal.Direction == Direction.Input)
                return ".element";

            return ".appended array";
        }
        /// <summary>
        /// gets the helper kind for a terminal
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// Double dispatcher, make sure that all the child objects are visited
        /// when the visitor visits this node.
        /// </summary>
        /// <param name="visitor">Element visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
                {
                    base.AcceptVisitor(vivisitor);
                }
                vivisitor.VisitBuildArray(this);
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
                {
                    base.AcceptVisitor(vivisitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }


        /// <summary>
        /// Question model as to whether it has default view geometry, and reset its view geometry if not.
        /// </summary>
        /// <param name="hints">ensure view hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.IconView)
                {
                    this.Width = 40;
                    // In icon view the output sits at the top slot on the right edge; in list view
                    // it is placed under the header.
                    this.NodeTerminals.First().Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Default, this.Width, 0);
                }
                else
                {
                    this.Width = 150;
                    this.NodeTerminals.First().Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(this.Width, ListViewHeaderHeight, 0);
                }
                // The bottom margin is added because ArrangeTerminals does not include the
                // list-view footer.
                this.Height = TerminalHotspots.ArrangeTerminals(this) + this.BottomMargin;
            }
            else
            {
                if (hints.HasBoundsHint())
                {
                    ArrangeListViewOutputs();
                }
            }
        }

        #region Properties

        /// <summary>
        /// Gets the top margin in chunk shape is for the element.
        /// </summary>
        public float TopMargin
        {
            get
            {
                if (this.Template == ViewElementTemplate.IconView)
                {
                    return 0;
                }

                return ListViewHeaderHeight;
            }
        }

        /// <summary>
        /// Gets the bottom margin in chunk shape is for the element.
        /// </summary>
        public float BottomMargin
        {
            get
            {
                if (this.Template == ViewElementTemplate.IconView)
                {
                    return 0;
                }

                return ListViewFooterHeight;
            }
        }

        /// <summary>
        /// Retrieve the vertical height of the given chunk
        /// </summary>
        /// <param name="chunkIndex">vertical chunk index</param>
        /// <returns></returns>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // Assuming uniform chunks.
            return this.TerminalHeight;
        }

        /// <summary>
        /// Gets the top offset of the specified vertical chunk
        /// </summary>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // BuildArray chunks are one terminal tall, so with icon view chunk 3 starts at 0 + 3 *
            // 10 = 30.
            return this.TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }
        #endregion

        #region IViewVerticalGrowNode Implementation

        /// <summary>
        /// The height of the node according to some number of chunks
        /// </summary>
        /// <param name="chunkCount">the specified chunk count</param>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            return this.TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + this.BottomMargin;
        }

        /// <summary>
        /// Gets the height of an individual terminal.
        /// </summary>
        public float TerminalHeight
        {
            get
            {
                return (this.Template == ViewElementTemplate.IconView) ? 10 : 15;
            }
        }

        /// <summary>
        /// Gets the offset from the top of the terminal's shape to the vertical hotspot.
        /// </summary>
        public float TerminalHotspotVerticalOffset
        {
            get
            {
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Default);
            }
        }

        #endregion

        #region VerticalGrowNode Overrides and New Members

        /// <summary>
        /// Creates the corresponding terminal's for the specified chunk
        /// </summary>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            return new List<WireableTerminal>{
                    new NodeTerminal(Direction.Input, PFTypes.Double, ElementTerminalDescription, 
                        TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Default, 0))};
        }

        /// <summary>
        /// Gets the number of terminals that exist on the node outside of the grow chunk - that is, terminals at the
        /// beginning and end of the node.
        /// </summary>
        public override int FixedTerminalCount
        {
            // the array output term
            get { return 1; }
        }

        /// <summary>
        /// minimum of 1 chunk
        /// </summary>
        public override int MinimumVerticalChunkCount
        {
            // A build array starts with at least one element input.
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of terminals in a specific vertical chunk.  The normal case
        /// is that all chunks have the same number of terminals.  If an override is
        /// created that allows chunks to have different numbers of terminals, overriding
        /// HasFixedSizeVerticalChunks is required to ensure that incorrect cached data
        /// is not used.
        /// </summary>
        /// <param name="chunkIndex"></param>
        /// <returns></returns>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // buildArray has 1 element input terminal per chunk
            return 1;
        }

        #endregion

        #region Serialization

        const string ElementName = "BuildArray";

        #endregion
    }

    /// <summary>
    /// Serializer class
    /// </summary>
    public class AutoIndexSerializer : BaseVIPropertySerializer
    {
        /// <summary>
        /// Throws if the property was attached to anything other than a LoopTunnel, so misuse is
        /// reported instead of ignored.
        /// </summary>
        private static void FixupAutoIndex(Element owner, bool autoIndex)
        {
            LoopTunnel loopTunnel = owner as LoopTunnel;
            if (loopTunnel == null)
            {
                throw new InvalidOperationException("FixupAutoIndex expects owner to be a LoopTunnel.");
            }
            loopTunnel.AutoIndex = autoIndex;
        }

        /// <summary>
        /// Generates the XML based on a symbol and value pair.
        /// </summary>
        /// <param name="symbol">Symbol containing the information necessary to generate the property's XML.</param>
        /// <param name="generator">UI wrapper containing the XML to be generated</param>
        /// <param name="value">Value of the property to be generated.</param>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            PropertySerializers.BooleanSerializer.Generate(symbol, generator, value);
        }

        /// <summary>
        /// Parses the XML inside a UI wrapper for a given symbol.
        /// </summary>
        /// <param name="symbol">Symbol containing the information necessary to parse the property's XML.</param>
        /// <param name="parser">UI wrapper containing the XML to be parsed</param>
        /// <param name="value">Value of the property.</param>
        /// <returns>True if successful otherwise false.</returns>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // Writing and reading use the plain boolean format; only parsing adds extra behavior.
            bool successfulParse = PropertySerializers.BooleanSerializer.TryParse(symbol, parser, out value);
            if (successfulParse)
            {
                // The value is captured now because the fixup runs later, after the owning element
                // has been parsed.
                bool autoIndex = (bool)value;

                // AutoIndex is applied in a post-parse fixup rather than directly, so it is set on
                // the fully loaded tunnel; nothing is registered when parsing fails.
                parser.RegisterPostParseFixup((element, services) =>
                {
                    AutoIndexSerializer.FixupAutoIndex(element, autoIndex);
                });
            }
            return successfulParse;
        }
    }
}
