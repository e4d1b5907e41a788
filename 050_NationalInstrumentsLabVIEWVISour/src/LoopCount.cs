using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Defines the loop count built-in node.
    /// </summary>
    public class LoopCount : SimpleTunnel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoopCount"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
        public LoopCount()
        {
            this.Docking = BorderNodeDocking.Top;
            // The outer half takes an Int32 in and the inner half passes it out to the diagram.
            // Each half is 7 wide, so together they fill 14 units, with hotspots on the far left
            // and far right edges.
            this.PrimaryOuterTerminal.Direction = Direction.Input;
            this.PrimaryOuterTerminal.DataType = BuiltinDataType.Int32;
            this.PrimaryOuterTerminal.Bounds = new Rect(0d, 0d, 7d, 14d);
            this.PrimaryOuterTerminal.RelativeHotspot = new Point(0d, 0.5);
            this.InnerTerminal.Direction = Direction.Output;
            this.InnerTerminal.DataType = BuiltinDataType.Int32;
            this.InnerTerminal.Bounds = new Rect(7d, 0d, 7d, 14d);
            this.InnerTerminal.RelativeHotspot = new Point(1.0d, 0.5);
            this.EnsureView();
        }

        /// <summary>
        /// Gets a value indicating whether this node is selectable.
        /// </summary>
        public override bool Selectable
        {
            // These three overrides pin the terminal in place: it cannot be selected, resized or
            // deleted.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether a BorderNode is resizable.
        /// </summary>
        public override bool Resizable
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether a BorderNode can be deleted.
        /// </summary>
        public override bool CanDelete
        {
            get { return false; }
        }

        /// <summary>
        /// Checks the model of the node.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>true if we should continue checking the model. false otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "realtionship", Justification = "TODO")]
        public override bool CheckModel(ValidationContext context)
        {
            // Each Assert checks one structural rule and records a failure in the context;
            // checking then goes on to the base class.
            context.Assert(base.Relationship == BorderNodeRelationship.Storage && base.Multiplicity == BorderNodeMultiplicity.Single, "invalid realtionship");
            context.Assert(this.Terminals.Count == 2, "invalid terminal count");
            context.Assert((this.PrimaryOuterTerminal != null && this.PrimaryInnerTerminals.Count() == 1), "invalid inner or outer terminals");
            // This dereferences PrimaryOuterTerminal even when the previous assertion found it
            // null.
            context.Assert(this.PrimaryOuterTerminal.Direction == Direction.Input, "invalid outer terminal direction");
            context.Assert(this.InnerTerminal.Direction == Direction.Output, "invalid inner terminal direction");

            return base.CheckModel(context);
        }

        /// <summary>
        /// Ensures the view for this <see cref="LoopCount"/>.
        /// </summary>
        public override void EnsureView()
        {
            // Always resets the terminal to the fixed top-left dock, at Left 0 and Top 1,
            // regardless of its earlier position.
            this.Left = 0d;
            this.Top = 1d;
            this.Docking = BorderNodeDocking.Top;
        }

        /// <summary>
        /// Accepts a visitor of the node’s hierarchical structure.
        /// </summary>
        /// <param name="visitor">The visitor requesting access.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor visitor2 = visitor as IVirtualInstrumentVisitor;
            if (visitor2 != null)
            {
                if (visitor2.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                visitor2.VisitLoopCount(this);

                if (visitor2.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
