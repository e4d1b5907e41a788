using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Structure with multiple cases, only one of which is visible at a time.
    /// </summary>
    public class CaseStructure : Structure
    {
        /// <summary>
        /// CaseStructure Constructor.
        /// </summary>
        public CaseStructure() : this(true) { }

        /// <summary>
        /// Remembers the position of the last selected case so ValidateSelectedCase can choose a
        /// neighbour after that case is removed. -1 means nothing has been selected yet.
        /// </summary>
        private int _selectedIndex = -1;

        /// <summary>
        /// Creates a case structure, optionally with a CaseSelector.
        /// </summary>
        /// <param name="createCaseSelector">Optionally adds a CaseSelector</param>
        protected CaseStructure(bool createCaseSelector)
        {
            // Subclasses pass false so they can supply their own selector handling. Selector then
            // stays null, and the base SelectorType accessors cannot be used without an override.
            if (createCaseSelector)
            {
                Selector = new CaseSelector();
                BorderNodes.Add(Selector);

                // Aliasing the selector's outer terminal makes it reachable through the
                // structure's own terminal collection.
                Terminals.AddAlias(Selector.PrimaryOuterTerminal);
            }
        }

        /// <summary>
        /// The node that handles selecting which case is visible at a time.
        /// </summary>
        public CaseSelector Selector { get; private set; }

        /// <summary>
        /// The legal data type of the case selector (int, string, objref etc).
        /// </summary>
        public virtual IDataType SelectorType
        {
            get { return Selector.PrimaryOuterTerminal.DataType; }
            set { Selector.PrimaryOuterTerminal.DataType = value; }
        }

        /// <summary>
        /// Gets the nested diagrams that are currently visible in this diagram.
        /// </summary>
        public override IEnumerable<NestedDiagram> VisibleNestedDiagrams
        {
            get
            {
                // Yields exactly one diagram, the backing field. It does not go through
                // SelectedCase, so it can yield null before anything has been selected.
                yield return _selectedCase;
            }
        }

        /// <summary>
        /// Gets the primary visible nested diagram.
        /// </summary>
        public override NestedDiagram PrimaryNestedDiagram
        {
            get { return SelectedCase; }
        }

        private CaseDiagram _selectedCase;

        /// <summary>
        /// Gets or sets the currently visible case.
        /// </summary>
        public virtual CaseDiagram SelectedCase
        {
            get
            {
                // Falls back lazily to the first case. This throws if there are no nested
                // diagrams, which CheckModel treats as malformed.
                if (_selectedCase == null)
                {
                    _selectedCase = (CaseDiagram)NestedDiagrams[0];
                    _selectedIndex = 0;
                }
                return _selectedCase;
            }
            set
            {
                // A null assignment is ignored, so the selection can never be cleared through this
                // setter.
                if (value != null)
                {
                    CaseDiagram oldValue = _selectedCase;
                    _selectedCase = value;
                    // Stays -1 if the value is not one of this structure's nested diagrams.
                    _selectedIndex = NestedDiagrams.IndexOf(value);
                    // With a transaction manager that has no open transaction, the change only
                    // raises a notification and is not recorded for undo. Without any transaction
                    // manager, the change is recorded directly.
                    if (TransactionManager == null || TransactionManager.IsTransactionStarted)
                    {
                        using (var transaction = TransactionManager != null && TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Needed ? TransactionManager.BeginTransaction("SelectedCase", TransactionPurpose.UserAction) : null)
                        {
                            // On undo or redo, ValidateSelectedCase runs again so a restored
                            // selection that no longer exists gets replaced.
                            TransactionRecruiter.EnlistPropertyItem(this, "SelectedCase", oldValue, _selectedCase,
                                (v, _) =>
                                {
                                    _selectedCase = v;
                                    _selectedIndex = NestedDiagrams.IndexOf(v);
                                    ValidateSelectedCase();
                                });
                            if (transaction != null)
                                transaction.Commit();
                        }
                    }
                    else
                    {
                        OnPropertyChanged("SelectedCase");
                    }
                }
            }
        }

        internal virtual void ValidateSelectedCase()
        {
            // Repairs a selection that was removed. It first takes the case that now sits at the
            // old index, which is the one that followed the removed case. If the removed case was
            // last, it takes the new last case. For example, removing index 2 of 3 selects the new
            // index 1.
            if (!NestedDiagrams.Contains(_selectedCase))
            {
                // Skip copes with a negative or too-large index. The result is null only when no
                // cases remain.
                CaseDiagram newSelection = NestedDiagrams.Skip(_selectedIndex).FirstOrDefault() as CaseDiagram ??
                    NestedDiagrams.LastOrDefault() as CaseDiagram;
                _selectedCase = newSelection;
                _selectedIndex = NestedDiagrams.IndexOf(_selectedCase);
                OnPropertyChanged("SelectedCase");
            }
        }

        /// <summary>
        /// The zero-based index of the currently visible case.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                // Calls the SelectedCase getter, so reading this property can set the first case
                // as selected as a side effect.
                return NestedDiagrams.IndexOf(SelectedCase);
            }
        }

        /// <summary>
        /// Whether the default case is included in the pattern as its range. For case structures, true. For conditional disable structures, false.
        /// </summary>
        public virtual bool PutDefaultInPattern { get { return true; } }

        private CaseDiagram _defaultCase;

        /// <summary>
        /// Gets or sets the default case used when the selector does not apply to any other diagram.
        /// </summary>
        public CaseDiagram DefaultCase
        {
            get { return _defaultCase; }
            set
            {
                // Assigning the current default again does nothing and records no transaction.
                if (value != _defaultCase)
                {
                    CaseDiagram oldValue = _defaultCase;
                    _defaultCase = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "DefaultCase", oldValue, _defaultCase, (d, _) => _defaultCase = d, TransactionHints.NonOperationalChange);
                    foreach (var diagram in NestedDiagrams)
                    {
                        // Every case is told that IsDefault changed, because any of them may now
                        // become or stop being the default.
                        TransactionRecruiter.EnlistPropertyChanged(diagram, "IsDefault"); // This will cause all the patterns to be recomputed
                    }

                    // The old and new default cases only need their patterns recomputed when the
                    // default case appears in the pattern text.
                    if (PutDefaultInPattern)
                    {
                        if (oldValue != null)
                            TransactionRecruiter.EnlistPropertyChanged(oldValue, "Pattern"); // This will cause the pattern to be recomputed
                        if (_defaultCase != null)
                            TransactionRecruiter.EnlistPropertyChanged(_defaultCase, "Pattern"); // This will cause the pattern to be recomputed
                    }
                }
            }
        }

        /// <summary>
        /// The case that follows the currently visible one.
        /// </summary>
        public CaseDiagram NextCase
        {
            get { return GetNextNestedDiagram(SelectedCase, true) as CaseDiagram; }
        }

        /// <summary>
        /// The case that preceded the currently visible one.
        /// </summary>
        public CaseDiagram PreviousCase
        {
            get { return GetPreviousNestedDiagram(SelectedCase, true) as CaseDiagram; }
        }

        /// <summary>
        /// Gets or sets the user-positioned location of the Selector.
        /// </summary>
        public Rect UserSelectorRect { get; set; }

        /// <summary>
        /// Includes the user-placed selector rectangle and all other border nodes, so a node being
        /// docked does not overlap them.
        /// </summary>
        protected IEnumerable<Rect> GetAvoidRects(BorderNode borderNode)
        {
            var rects = new List<Rect>();
            rects.Add(UserSelectorRect);
            rects.AddRange(BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds));
            return rects;
        }

        /// <summary>
        /// Gets the docking guide built for the structure.
        /// </summary>
        /// <param name="borderNode">The border node using the guide.</param>
        /// <returns>
        /// The docking guide for given bordernode.
        /// </returns>
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            // The selector may only dock on the top side. Every other border node may dock on any
            // side.
            if (borderNode is CaseSelector)
            {
                return new RectangleGuide(
                    new Rect(0, 0, Width, Height),
                    RectangleSides.Top,
                    BorderNodeDocking.Unspecified,
                    OuterBorderThickness,
                    GetAvoidRects(borderNode));
            }
            else
            {
                return new RectangleGuide(
                    new Rect(0, 0, Width, Height),
                    RectangleSides.All,
                    BorderNodeDocking.Unspecified,
                    OuterBorderThickness,
                    GetAvoidRects(borderNode));
            }
        }

        /// <summary>
        /// Creates a default tunnel.
        /// </summary>
        /// <param name="startDiagram">The nested diagram to split the tunnel from.</param>
        /// <param name="endDiagram">The nested diagram to join the tunnel to.</param>
        /// <param name="wire">The first wire in the split.</param>
        /// <returns>A case tunnel.</returns>
        public override Tunnel MakeDefaultTunnel(Diagram startDiagram, Diagram endDiagram, Wire wire)
        {
            return MakeDefaultTunnelCore<CaseTunnel>(startDiagram, endDiagram, wire);
        }

        /// <summary>
        /// Creates a default tunnel of a specific case tunnel type.
        /// </summary>
        /// <typeparam name="T">The case tunnel type to create.</typeparam>
        /// <param name="startDiagram">The nested diagram to split the tunnel from.</param>
        /// <param name="endDiagram">The nested diagram to join the tunnel to.</param>
        /// <param name="wire">The first wire in the split.</param>
        /// <returns>The default conditional tunnel.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters",
            MessageId = "wire", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "No")]
        protected CaseTunnel MakeDefaultTunnelCore<T>(Diagram startDiagram, Diagram endDiagram, Wire wire)
            where T : CaseTunnel, new()
        {
            // The tunnel spans all related diagrams. Each case can drive it, but only one value
            // leaves the structure.
            CaseTunnel conditionalTunnel = (CaseTunnel)MakeTunnel<T>(RelatedDiagrams);
            conditionalTunnel.Multiplicity = BorderNodeMultiplicity.MultipleInputsSingleOutput;
            return conditionalTunnel;
        }

        /// <summary>
        /// Accepts a visit from an element visitor
        /// </summary>
        /// <param name="visitor">The element visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor l_viVisitor)
            {
                // The visitor decides whether base traversal runs before or after the
                // case-structure callback, or not at all.
                if (l_viVisitor.BaseCalling == ElementVisitorBaseCalling.BaseBefore)
                    base.AcceptVisitor(visitor);
                l_viVisitor.VisitCaseStructure(this);
                if (l_viVisitor.BaseCalling == ElementVisitorBaseCalling.BaseAfter)
                    base.AcceptVisitor(visitor);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Ensures the view for this structure and all its children.
        /// </summary>
        public override void EnsureView()
        {
            CoreEnsureView();

            // Every case fills the same inner area: the structure's size minus the outer border on
            // each side. Only one case is shown at a time, so they all share that area.
            foreach (Diagram diagram in NestedDiagrams)
            {
                diagram.Left = OuterBorderThickness.Left;
                diagram.Top = OuterBorderThickness.Top;
                diagram.Width = Width - (OuterBorderThickness.Left + OuterBorderThickness.Right);
                diagram.Height = Height - (OuterBorderThickness.Top + OuterBorderThickness.Bottom);
            }

            // The SelectedCase getter already defaults to the first case, so this assignment
            // mostly routes the selection through the setter and its transaction logic.
            if (SelectedCase == null && NestedDiagrams.Count > 0)
            {
                SelectedCase = (CaseDiagram)NestedDiagrams[0];
            }
        }

        /// <summary>
        /// The EnsureView implementation so it may be called from subclasses.
        /// </summary>
        protected void CoreEnsureView()
        {
            base.EnsureView();
        }

        /// <summary>
        /// Checks the model correctness, and optionally marks incorrectness.
        /// </summary>
        /// <param name="context">The validation context to validate.</param>
        /// <returns>True if the model is wellformed.</returns>
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(NestedDiagrams.Count > 0, "Must have at least one case diagram.");
            return base.CheckModel(context);
        }

        /// <summary>
        /// Delete cases that do not contain any other elements.
        /// </summary>
        public void DeleteEmptyCases()
        {
            var emptyCases = (from d in NestedDiagrams
                              where !((Diagram)d).Connectables.Any()
                              select d).ToList();
            int firstToDelete = 0;
            // When every case is empty, the first one is kept so the structure still has at least
            // one case, as CheckModel requires.
            if (emptyCases.Count == NestedDiagrams.Count)
            {
                firstToDelete = 1;
            }
            for (int i = firstToDelete; i < emptyCases.Count; i++)
            {
                emptyCases[i].Delete();
            }
        }

        /// <summary>
        /// Creates a nested diagram for a new case.
        /// </summary>
        /// <returns>The new nested diagram</returns>
        public override NestedDiagram CreateNestedDiagram()
        {
            return new CaseDiagram();
        }

        /// <summary>
        /// Notifies the diagram that one of its properties changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        public override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters",
            MessageId = "diagram", Justification = "TODO")]
        internal void OnEveryDiagramRemoved(CaseDiagram diagram)
        {
            // The removed diagram is not used. Only the selection is repaired.
            ValidateSelectedCase();
        }
    }
}
