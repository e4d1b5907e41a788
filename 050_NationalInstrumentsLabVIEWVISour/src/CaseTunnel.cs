using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Configurable case tunnel.
    /// </summary>
    public class CaseTunnel : Tunnel
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public CaseTunnel()
            : base()
        {
            // Case tunnels have one terminal per nested diagram beside the outer terminal.
            Relationship = BorderNodeRelationship.Child;
            Multiplicity = BorderNodeMultiplicity.Secondary;
        }

        #region ModelProperties
        
        /// <summary>
        /// Gets the parent of this tunnel.
        /// </summary>
        public CaseStructure CaseStructure
        {
            get
            {
                if (Parent != null)
                {
                    // This cast throws if the tunnel sits on a structure that is not a
                    // CaseStructure.
                    return (CaseStructure)Parent;
                }
                return null;
            }
        }
        #endregion

        #region WireJoints

        /// <summary>
        /// Adds a terminal to the diagram.
        /// </summary>
        /// <param name="forDiagram">The NestedDiagram which the tunnel is being added to.</param>
        /// <returns>The BorderNodeTerminal that needs to be added to the diagram.</returns>
        public Terminal AddInnerTerminal(NestedDiagram forDiagram)
        {
            var newTerminal = MakePrimaryInnerTerminal(forDiagram);
            // The inner terminal always faces the opposite way to the outer one, so data entering
            // outside leaves inside.
            newTerminal.Direction = Terminal.GetOppositeDirection(PrimaryOuterTerminal.Direction);

            if (newTerminal.Direction == Direction.Input)
            {
                // Each terminal is 7 by 14 and the tunnel is 14 wide; the hotspot sits on the edge
                // facing the wire side: x 7 and hotspot 1.0 for input, x 0 and hotspot 0 for
                // output.
                newTerminal.Bounds = new Rect(7, 0, 7, 14);
                newTerminal.RelativeHotspot = new Point(1.0d, .5d);
            }
            else
            {
                newTerminal.Bounds = new Rect(0, 0, 7, 14);
                newTerminal.RelativeHotspot = new Point(0, .5d);
            }

            return newTerminal;
        }

        /// <summary>
        /// Removes the specified Terminal from the diagram.
        /// </summary>
        /// <param name="terminal">Terminal being removed</param>
        public void RemoveInnerTerminal(Terminal terminal)
        {
            // This only detaches the terminal; it does not delete wires attached to it.
            Terminals.Remove(terminal);
        }
        #endregion

        /// <summary>
        /// Gets the visible terminals.
        /// </summary>
        public override IEnumerable<Terminal> VisibleTerminals
        {
            // This needs a parent case structure; without one CaseStructure is null and this
            // throws.
            get
            {
                // always include outer terminal and the currently selected case structure terminal
                return new List<Terminal> { PrimaryOuterTerminal, GetPrimaryTerminal(CaseStructure.SelectedCase) };
            }
        }

        /// <summary>
        /// Checks the model, returning false if there was a failure
        /// </summary>
        /// <param name="context">ValidationContext related to this check</param>
        /// <returns>Whether the check passed or failed</returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "VisibleTerminals", Justification = "TODO")]
        public override bool CheckModel(ValidationContext context)
        {
            // Checks run only in the initial and complete states and when the tunnel belongs to a
            // file.
            if ((context.State == ValidationState.Complete || context.State == ValidationState.Initial) && File != null)
            {
                // Two means the outer terminal plus the selected case's terminal; a missing
                // selected case gives a null entry that still counts.
                context.Assert(VisibleTerminals.Count() == 2, "no selected case or invalid return from VisibleTerminals.");
            }

            return CoreCheckModel(context);
        }

        /// <summary>
        /// Helper that refactors the common logic that also gets called by subclasses.
        /// </summary>
        /// <param name="context">ValidationContext related to this check</param>
        /// <returns>Whether the check passed or failed</returns>
        protected bool CoreCheckModel(ValidationContext context)
        {
            if ((context.State == ValidationState.Complete || context.State == ValidationState.Initial) && File != null)
            {
                context.Assert(PrimaryOuterTerminal != null, "missing outer terminal");
                // There should be one inner terminal for each case diagram.
                context.Assert(PrimaryInnerTerminals.Count() == Structure.NestedDiagrams.Count, "missing inner terminals");
                // The terminals should be exactly the inner ones plus the single outer one; for 3
                // cases, that is 4.
                context.Assert(PrimaryInnerTerminals.Count() + 1 == Terminals.Count, "extra terminals");
            }

            return base.CheckModel(context);
        }

        /// <summary>
        /// Modifies the model so it is in a valid state
        /// </summary>
        /// <param name="context">ValidationContext related to this check</param>
        public override void EnsureModel(ValidationContext context)
        {
            // Without a structure nothing can be repaired; missing terminals are only added, never
            // removed.
            if (Structure != null)
            {
                if (PrimaryOuterTerminal == null)
                {
                    MakePrimaryOuterTerminal(Structure);
                }

                foreach (NestedDiagram diagram in Structure.NestedDiagrams)
                {
                    if (GetPrimaryTerminal(diagram) == null)
                    {
                        MakePrimaryInnerTerminal(diagram);
                    }
                }
            }
        }

        /// <summary>
        /// Causes the tunnels terminal locations to update to the correct place.
        /// </summary>
        public override void EnsureView()
        {
            base.EnsureView();
            // The base view must be ensured before terminals are laid out.
            ArrangeTerminals();
        }

        #region Visitor

        /// <summary>
        /// Allows hierarchical operations on the Model.
        /// </summary>
        /// <param name="visitor">An IElementVisitor, typically an instance of
        /// IVirtualInstrumentVisitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Virtual instrument visitors choose whether the base visit runs before or after this
            // type's visit; other visitors get only the base visit.
            var vivisitor = visitor as IVirtualInstrumentVisitor;

            if (vivisitor != null)
            {
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.VisitBefore)
                {
                    base.AcceptVisitor(vivisitor);
                }

                vivisitor.VisitCaseTunnel(this);

                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.VisitAfter)
                {
                    base.AcceptVisitor(vivisitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion
    }
}
