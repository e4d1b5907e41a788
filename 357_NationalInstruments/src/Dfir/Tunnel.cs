using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Passes data across the structure boundary
    /// </summary>
    public class Tunnel : BorderNode
    {
        private TunnelMode _mode;
        private bool _useDefaultIfUnwired;
        private bool _isConditional;

        /// <summary>
        /// Constructor
        /// </summary>
        public Tunnel(Structure parentStructure, Direction direction, TunnelMode mode, ValriTor outerType, ValriTor innerType)
            : this(parentStructure, direction, mode, false, outerType, innerType)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Tunnel(Structure parentStructure, Direction direction, TunnelMode mode, bool isConditional, ValriTor outerType, ValriTor innerType)
            : base(parentStructure)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");
            // Checked before any terminal is built, because the direction decides the terminal
            // layout.
            Log.Assert(2456348432, Enum.IsDefined(typeof(Direction), direction), "Tunnel assertion failure");
            Log.Assert(1665893125, Enum.IsDefined(typeof(TunnelMode), mode), "Tunnel assertion failure");
            ValriTorVerifier.VerifyTypeArgumentIsNotUnset(outerType, "outerType");
            ValriTorVerifier.VerifyTypeArgumentIsNotUnset(innerType, "innerType");

            _mode = mode;
            _isConditional = isConditional;

            // One outer terminal; each diagram gets one inner data terminal, plus a second one
            // when conditional.
            CreateStandardTerminals(direction, 1, (_isConditional) ? (uint)2 : (uint)1, outerType);
            for (int i = 0; i < parentStructure.Diagrams.Count; i++)
            {
                // Inner types are set per diagram, so a multi-diagram structure gets one data
                // terminal for each.
                GetInnerTerminal(i, 0).DataType = innerType;

                if (_isConditional)
                {
                    // The second inner terminal is the Boolean condition on every diagram.
                    GetInnerTerminal(i, 1).DataType = SolvaNia.Boolean;
                }
            }
        }

        #region Copy Semantics

        /// <summary>
        /// Copy constructor.
        /// </summary>
        protected Tunnel(Structure newParentStructure, Tunnel nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentStructure, nodeToCopy, copyInfo)
        {
            // Goes through the setters, so each differing value raises a change notification on
            // the copy.
            Mode = nodeToCopy.Mode;
            UseDefaultIfUnwired = nodeToCopy.UseDefaultIfUnwired;
            IsConditional = nodeToCopy.IsConditional;
        }

        /// <summary>
        /// Makes a copy of the border node in the destination structure node (newParentNode)
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new Tunnel((Structure)newParentNode, this, copyInfo);
        }
        #endregion

        /// <summary>
        /// How to process data across multiple iterations of a Loop.
        /// If the parent is not a Loop, the Mode has no meaning.
        /// </summary>
        public TunnelMode Mode
        {
            get
            {
                return _mode;
            }

            set
            {
                if (_mode != value)
                {
                    _mode = value;
                    // The notification name differs from the property name; listeners must
                    // subscribe to "IndexingMode".
                    NotifyPropertyChange("IndexingMode");
                }
            }
        }

        /// <summary>
        /// Whether the outer value of the Tunnel will be used if it has no wired data source.
        /// If true, the default will be the wired value that entered the structure of interest.
        /// This property is ignored if IsConditional is false.
        /// </summary>
        public bool UseDefaultIfUnwired
        {
            get
            {
                return _useDefaultIfUnwired;
            }

            set
            {
                if (_useDefaultIfUnwired != value)
                {
                    _useDefaultIfUnwired = value;
                    NotifyPropertyChange("UseDefaultIfUnwired");
                }
            }
        }

        /// <summary>
        /// Controls whether this Node passes data most similar to an If structure
        /// or a Select structure.
        /// </summary>
        public bool IsConditional
        {
            get
            {
                return _isConditional;
            }

            set
            {
                if (_isConditional != value)
                {
                    _isConditional = value;
                    NotifyPropertyChange("IsConditional");
                }
            }
        }

        /// <summary>
        /// True when the Tunnel gives only back the final value that was produced
        /// from a Loop.
        /// Aliases the Mode property.
        /// </summary>
        public bool IsLastValue
        {
            get
            {
                return (Mode == TunnelMode.LastValue);
            }
        }

        /// <summary>
        /// True when the Tunnel appends values from a multiple invocation of a Loop.
        /// Aliases the Mode property.
        /// </summary>
        public bool IsConcatenating
        {
            get
            {
                return (Mode == TunnelMode.Concatenating);
            }

            set
            {
                // Clearing this sets LastValue even when the mode was AutoIndexing.
                Mode = value ? TunnelMode.Concatenating : TunnelMode.LastValue;
            }
        }

        /// <summary>
        /// True when the Tunnel has autoindexing enabled.
        /// Aliases the Mode property.
        /// </summary>
        public bool IsAutoIndexed
        {
            get
            {
                return (Mode == TunnelMode.AutoIndexing);
            }
            set
            {
                // Clearing this likewise sets LastValue, whatever the mode was before.
                Mode = value ? TunnelMode.AutoIndexing : TunnelMode.LastValue;
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitTunnel(this);
        }

        /// <summary>
        /// Sets the direction.
        /// </summary>
        /// <param name="direction"></param>
        public void SetDirection(Direction direction)
        {
            SetStandardDirection(direction);
        }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // The base check returning true is taken to mean the types match; otherwise this cast
            // throws.
            Tunnel compareTunnel = (Tunnel)compareAgainst;
            return (Mode == compareTunnel.Mode) && (IsConditional == compareTunnel.IsConditional) && (UseDefaultIfUnwired == compareTunnel.UseDefaultIfUnwired);
        }
        
        /// <summary>
        /// Gets the terminal that passes data into the Structure.
        /// </summary>
        public Terminal GetOuterTerminal()
        {
            return GetOuterTerminal(0);
        }

        /// <summary>
        /// Gets the terminal that passes data out of the Structure for the specified diagram.
        /// </summary>
        /// <param name="diagramIndex"></param>
        public Terminal GetInnerTerminal(int diagramIndex)
        {
            return GetInnerTerminal(diagramIndex, 0);
        }

        /// <summary>
        /// Gets the terminal that passes data out of the Structure.
        /// </summary>
        public Terminal GetInnerTerminal()
        {
            // Only valid for single-diagram structures; multi-diagram ones must pass an index.
            Log.Assert(2542569616, ParentStructure.Diagrams.Count == 1, "Structure must have a single diagram.");
            return GetInnerTerminal(0, 0);
        }

    }
}
