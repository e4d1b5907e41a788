using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Advanced structure that can control its enable/disable state
    /// </summary>
    public class DisableStructure : StackedStructure
    {
        #region Constants
        /// <summary>
        /// String used to identify that a disable case is active
        /// </summary>
        public const string EnabledString = "Enabled";
        /// <summary>
        /// String used to identify that a disable case is not active
        /// </summary>
        public const string DisabledString = "Disabled";
        /// <summary>
        /// String used when it is advanced mode and has a false condition
        /// </summary>
        public const string FalseString = "False";
        /// <summary>
        /// String used when it is advanced mode and has a true condition
        /// </summary>
        public const string TrueString = "True";

        private const string ElementName = "DisableStructure";

        #endregion Constants

        #region Private Fields

        private DisableDiagram _defaultDiagram;
        private DisableDiagram _activeDiagram;
        private bool? _advancedMode;

        #endregion Private Fields

        #region Static Fields and Properties

        /// <summary>
        /// Governs whether wires should auto grow around this structure or not. By default auto grow is enabled.
        /// </summary>
        public static readonly PropertySymbol AutoGrowPropertySymbol = ExposeAutoGrowProperty<DisableStructure>(true);

        /// <summary>
        /// The name of the DisableStructureSetup. <see cref="SetupDisableStructure(DisableStructure)"/> for more info
        /// </summary>
        public static readonly string DisableStructurePostParseFixupName = LocalizationHelpers.NotLocalized("SetupDisableStructure");

        /// <summary>
        /// PSP for DefaultDiagram.
        /// </summary>
        public static readonly PropertySymbol DefaultDiagramIdReferencePropertySymbol =
            ExposeStaticProperty<DisableStructure>(
                    "Default",
                    obj => obj.DefaultDiagram,
                    (obj, value) => obj.DefaultDiagram = (DisableDiagram)value,
                    PropertySerializers.NonObservingIdentifierReferenceSerializer);

        /// <summary>
        /// Runs once parsing is done, so every tunnel and nested diagram exists. Each tunnel's
        /// first border terminal becomes the outer primary, and the rest are paired with nested
        /// diagrams in order as inner terminals.
        /// </summary>
        private static void SetupDisableStructure(DisableStructure disableStructure)
        {
            disableStructure.EnsureView(EnsureViewHints.StackOrder | EnsureViewHints.ElementSize);

            // The tunnels are copied to a list first because the loop changes terminals and
            // aliases on each one.
            foreach (var tunnel in disableStructure.BorderNodes.OfType<DisableTunnel>().ToList())
            {
                // A tunnel must have one outer terminal plus one inner terminal per diagram. For
                // example, 3 diagrams need 4 terminals, and any other count stops the parse.
                if (tunnel.Terminals.Count() != disableStructure.NestedDiagrams.Count() + 1)
                {
                    throw new InvalidParseException(LocalizationHelpers.NotLocalized("Attempting to setup tunnels on DisableStructure ID=") + disableStructure.Identifier.ToString() +
                                                    LocalizationHelpers.NotLocalized(" at post-parse fixup, DisableStructure has malformed tunnel without enough terminals."));
                }

                var primaryTerminal = tunnel.BorderNodeTerminals.First();
                primaryTerminal.Primary = true;
                primaryTerminal.Role = BorderNodeTerminalRole.Primary;
                disableStructure.AddTerminalAlias(primaryTerminal);

                // The first MoveNext skips the outer terminal, so the inner terminals line up with
                // the diagrams by position.
                var innerTerminalEnumerator = tunnel.BorderNodeTerminals.GetEnumerator();
                innerTerminalEnumerator.MoveNext();
                var diagramEnumerator = disableStructure.NestedDiagrams.GetEnumerator();
                while (innerTerminalEnumerator.MoveNext() && diagramEnumerator.MoveNext())
                {
                    innerTerminalEnumerator.Current.Primary = true;
                    innerTerminalEnumerator.Current.Role = BorderNodeTerminalRole.Inner;
                    diagramEnumerator.Current.AddTerminalAlias(innerTerminalEnumerator.Current);
                }
                // The tunnel's view is refreshed only after its roles and aliases are set, so
                // layout sees the final terminals.
                tunnel.EnsureView(EnsureViewHints.StackOrder | EnsureViewHints.ElementSize);
            }
        }
        #endregion
        #region Private XMLPersist-Related

        /// <summary>
        /// <see cref="Element.XmlElementName"/>
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Namespaces.Lv20Vi); }
        }

        /// <summary>
        /// Factory method used by <see cref="XmlParseElementFactory"/>. <see cref="Element.Init(IElementCreateInfo)"/>
        /// </summary>
        [XmlParserFactoryMethod("DisableStructure", Namespaces.Lv20Vi)]
        public new static DisableStructure Create(IElementCreateInfo elementCreateInfo)
        {
            var diagram = new DisableStructure();
            diagram.Init(elementCreateInfo);
            return diagram;
        }

        /// <summary>
        /// Custome init code for <see cref="DisableStructure"/>
        /// </summary>
        /// <param name="info">Create info</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            if (info.ForParse)
            {
                // This fixup is ordered relative to the diagram pattern fixup, and
                // SetupDisableStructure relies on that order between them.
                info.FixupRegistrar.AddPostParseFixupOrder(DisableStructurePostParseFixupName, DisableDiagramPatternSerializer.DisableDiagramPatternSerializerPostParseFixupName);
                info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) =>
                {
                    SetupDisableStructure(this);
                }, DisableStructurePostParseFixupName);
            }
        }
        #endregion

        /// <summary>
        /// Factory Constructor
        /// </summary>
        public static DisableStructure Create()
        {
            return Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// ctor
        /// </summary>
        protected DisableStructure() : base()
        {
        }

        #region Public APIs

        /// <summary>
        /// True if this DisableStructure is in advanced model.
        /// </summary>
        public bool AdvancedMode
        {
            // The value is computed lazily from the diagrams' conditions. It is not cached while
            // any diagram is still in post-parse fixup, because the conditions may not be final
            // yet. In that case the current value, or false, is returned.
            get
            {
                if (_advancedMode == null)
                {
                    if (!NestedDiagrams.OfType<DisableDiagram>().Any(x => x.InPostParseFixup))
                    {
                        _advancedMode = NestedDiagrams.OfType<DisableDiagram>().Any(x => x.ContainCustomCondition);
                    }
                    else
                    {
                        return _advancedMode.GetValueOrDefault();
                    }
                }
                return (bool)_advancedMode;
            }

            set
            {
                // A null cached value counts as false here, so setting false on an uncached
                // structure changes nothing.
                if (value != (bool)(_advancedMode == null ? false : _advancedMode))
                {
                    var oldValue = _advancedMode;
                    _advancedMode = value;
                    // The change is enlisted before conditions are rewritten, so undo restores the
                    // flag. The rewrites below enlist their own changes.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(AdvancedMode), oldValue, _advancedMode,
                        (v, r) => _advancedMode = v, TransactionHints.Semantic);
                    // This must run after _advancedMode is updated, because the rewrite branches
                    // on the new AdvancedMode.
                    RewriteConditionsToMatchAdvancedModeChange();
                }
            }
        }

        /// <summary>
        /// Default diagram. 
        /// </summary>
        public DisableDiagram DefaultDiagram
        {
            get { return _defaultDiagram; }
            set
            {
                // Reassigning the same diagram is a no-op, so IsDefaultChanged is not raised.
                if (!ReferenceEquals(value, _defaultDiagram))
                {
                    var olDefaultDiagram = _defaultDiagram;
                    _defaultDiagram = value;
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(DefaultDiagram), olDefaultDiagram, _defaultDiagram, (d, _) => _defaultDiagram = d, TransactionHints.Semantic);
                    // Both the old and the new default are notified, and either may be null.
                    olDefaultDiagram?.IsDefaultChanged();
                    _defaultDiagram?.IsDefaultChanged();
                }
            }
        }

        /// <summary>
        /// Create a new DisableDiagram with the <param name="pattern" />. If the inputted string is one of the valid terminal condition, 
        /// the terminal pattern of this disable diagram is set to its corresponding terminal condition.
        /// </summary>
        public DisableDiagram CreateDisableDiagram(string pattern)
        {
            var disableDiagram = DisableDiagram.Create(ElementCreateInfo.ForNew);
            AddDisableDiagram(disableDiagram);
            // The pattern is set after the diagram is added, so normalization runs with the
            // diagram already owned by this structure.
            disableDiagram.SetAndNormalizePattern(pattern);
            return disableDiagram;
        }

        /// <summary>
        /// The active disable diagram. ActiveDiagram is the diagram that is currently running, not the diagram we are editing.
        /// </summary>
        public DisableDiagram ActiveDiagram
        {
            get
            {
                return _activeDiagram;
            }
            set
            {
                // Unlike DefaultDiagram, there is no equality check, so setting the same diagram
                // still enlists a change and notifies it twice.
                var oldActiveDiagram = _activeDiagram;
                _activeDiagram = value;
                TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(ActiveDiagram), oldActiveDiagram, _activeDiagram, (a, _) => _activeDiagram = a, TransactionHints.Semantic);
                oldActiveDiagram?.IsActiveChanged();
                _activeDiagram?.IsActiveChanged();
            }
        }

        /// <summary>
        /// The one that is being edited currently in an IDE
        /// </summary>
        public DisableDiagram SelectedDisableDiagram
        {
            get { return (DisableDiagram)SelectedDiagram; }
            set { SelectedDiagram = value; }
        }

        /// <summary>
        /// Call this method when AdvancedModeProperty is changed
        /// </summary>
        public void IsAdvanceModeChanged()
        {
            if (!NestedDiagrams.OfType<DisableDiagram>().Any(x => x.InPostParseFixup))
            {
                AdvancedMode = NestedDiagrams.OfType<DisableDiagram>().Any(x => x.ContainCustomCondition);
            }
        }

        /// <summary>
        /// Is the active disable diagram set or not?
        /// </summary>
        /// <returns>Return true if ActiveDiagram is not null</returns>
        public bool HasActiveDiagram()
        {
            return null != ActiveDiagram;
        }

        /// <summary>
        /// Is the default disable diagram set or not?
        /// </summary>
        /// <returns>Return true if DefaultDiagram is not null</returns>
        public bool HasDefaultDiagram()
        {
            return null != DefaultDiagram;
        }

        /// <summary>
        /// get the inner terminal on an disable diagram
        /// </summary>
        /// <param name="tunnel">The disable tunnel who owns the terminal</param>
        /// <returns>The inner terminal on the ActiveDiagram. Is nulll if ActiveDiagram is not setted</returns>
        public Terminal GetInnerTerminalOnActiveDiagram(StackedStructureTunnel tunnel)
        {
            if (HasActiveDiagram())
            {
                // First throws if the active diagram holds none of this tunnel's inner terminals.
                return (ActiveDiagram).Terminals.OfType<BorderNodeTerminal>().Intersect(tunnel.InnerTerminals).First();
            }
            return null;
        }

        #endregion Public APIs

        #region Public overrides

        /// <summary>
        /// Returns true if the content is on a disable diagram
        /// </summary>
        /// <param name="content">The content to be checked</param>
        /// <returns>True if the content resides in an enabled disable diagram</returns>
        public static bool IsContentOnEnabledDiagram(Content content)
        {
            // All is true when there are no ancestor disable diagrams, so content outside any
            // disable structure counts as enabled.
            return content.GetAncestors(StopAtAncestor.Attributes).OfType<DisableDiagram>().All(diagram => diagram.IsActive);
        }

        /// <summary>
        /// return the new guid fo the BorderNode
        /// </summary>
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            var maxValues = GetMaxXYForBorderNode(this, borderNode);
            var bordersToClip = RectangleSides.Left | RectangleSides.Right | RectangleSides.Top | RectangleSides.Bottom;
            var bottom = maxValues.Y + borderNode.Height + OuterBorderThickness.Bottom;
            var right = maxValues.X + borderNode.Width + OuterBorderThickness.Right;

			// The guide starts at the structure's origin and extends far enough to contain the
			// farthest border node plus its size and the outer border.
			var guide = new RectangleBorderNodeGuide(new SMRect(0, 0, right, bottom), bordersToClip, BorderNodeDocking.None, OuterBorderThickness, GetAvoidRects(borderNode));
            guide.EdgeOverflow = 4;
            return guide;
        }

        /// <summary>
        /// <see cref="Structure.MakeDefaultBorderNode(Diagram, Diagram, Wire, StructureIntersection)" />
        /// </summary>
        public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram, Wire wire, StructureIntersection intersection)
        {
            return this.MakeDefaultTunnelCore<DisableTunnel>(startDiagram, endDiagram, wire);
        }

        /// <summary>
        /// <see cref="Element.AcceptVisitor(IElementVisitor)"/>
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vIVisitor = visitor as IVirtualInstrumentVisitor;
            if (vIVisitor != null)
            {
                if (vIVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }
                vIVisitor.VisitDisableStructure(this);
                if (vIVisitor.BaseCalling == ElementVisitorBaseCalling.After)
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
        /// <see cref="Element.EnsureView(EnsureViewHints)" />
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            CoreEnsureView();
            foreach (var nestedDiagram in this.NestedDiagrams)
            {
                var vIDiagram = (Diagram)nestedDiagram;
                vIDiagram.Left = OuterBorderThickness.Left;
                vIDiagram.Top = OuterBorderThickness.Top;
                vIDiagram.Width = Width - (OuterBorderThickness.Left + OuterBorderThickness.Right);
                vIDiagram.Height = Height - (OuterBorderThickness.Top + OuterBorderThickness.Bottom);
            }
            // When nothing is selected, the first diagram is selected after layout, so a non-empty
            // structure always ends up with a selection.
            if (null == SelectedDiagram && NestedDiagrams.Any())
            {
                SelectedDiagram = NestedDiagrams.ElementAt(0);
            }
        }

        /// <summary>
        /// Core logics of EnsureView.
        /// </summary>
        protected void CoreEnsureView()
        {
            base.EnsureView(EnsureViewHints.ElementSize | EnsureViewHints.StackOrder);
        }

        /// <summary>
        /// <see cref="Element.CheckModel(ValidationContext)"/>
        /// </summary>
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(this.NestedDiagrams.Any(), "Must have at least one disable diagram.");
            return base.CheckModel(context);
        }

        /// <summary>
        /// Creates a new <see cref="DisableDiagram"/>, that will be added to this disable structure.
        /// </summary>
        public override NestedDiagram CreateNestedDiagram()
        {
            return DisableDiagram.Create(ElementCreateInfo.ForNew);
        }
        #endregion Public overrides

        #region Add & Remove related

        /// <summary>
        /// Add a disable diagram to the disable structure, and also</para>
        /// If wireLinkedTunnel is true, wire tunnels to the disable diagram
        /// </summary>
        /// <param name="disableDiagram">The disable diagram to be added</param>
        /// <param name="wireLinkedTunnels">whether link the inner terminals of tunnels</param>
        public void AddDisableDiagram(DisableDiagram disableDiagram, bool wireLinkedTunnels)
        {
            // The bounds must be copied before the diagram is added, because once it is added,
            // NestedDiagrams.FirstOrDefault could return the new diagram itself.
            this.UpdateBoundsForNewDisableDiagram(disableDiagram);
            AddComponent(disableDiagram);
            foreach (var node in this.BorderNodes)
            {
                var t = node as DisableTunnel;
                // A diagram that already has a terminal on this tunnel is skipped, so each tunnel
                // keeps one inner terminal per diagram.
                if (t != null && t.GetPrimaryTerminal(disableDiagram) == null)
                {
                    t.AddInnerTerminal(disableDiagram);
                }
            }
            if (wireLinkedTunnels)
            {
                this.WireLinkedTunnels(disableDiagram);
            }
        }

        /// <summary>
        /// Add a disable diagram to the disable structure, and also wire tunnels to the disable diagram
        /// </summary>
        /// <param name="disableDiagram">The disable diagram to be added</param>
        public void AddDisableDiagram(DisableDiagram disableDiagram)
        {
            this.AddDisableDiagram(disableDiagram, true);
        }

        /// <summary>
        /// Insert a disable diagram to the disable structure at the specified location, and also</para>
        /// If wireLinkedTunnel is true, wire tunnels to the disable diagram
        /// </summary>
        /// <param name="index">The insert index where the disable diagram will be insert into</param>
        /// <param name="disableDiagram">The disable diagram</param>
        /// <param name="wireLinkedTunnels">whether link the inner terminals of tunnels</param>
        public void InsertDisableDiagram(int index, DisableDiagram disableDiagram, bool wireLinkedTunnels)
        {
            this.UpdateBoundsForNewDisableDiagram(disableDiagram);
            this.ComponentsForModify.InsertTyped(index, disableDiagram);
            foreach (var node in this.BorderNodes)
            {
                var t = node as DisableTunnel;
                if (t != null && t.GetPrimaryTerminal(disableDiagram) == null)
                {
                    var newTerminal = t.AddInnerTerminal(disableDiagram);
                    // The new inner terminal takes its hotspot from another diagram's terminal, so
                    // the tunnel's inner position stays the same across diagrams.
                    var lastDiagramTerminal = t.InnerTerminals.FirstOrDefault(t2 => t2 != newTerminal);
                    if (lastDiagramTerminal != null && newTerminal.Hotspot != lastDiagramTerminal.Hotspot)
                    {
                        newTerminal.Hotspot = lastDiagramTerminal.Hotspot;
                    }
                }
            }
            if (wireLinkedTunnels)
            {
                this.WireLinkedTunnels(disableDiagram);
            }
        }

        /// <summary>
        /// Insert a disable diagram to the disable structure at the specified location, and also wire tunnels to the disable diagram
        /// </summary>
        /// <param name="index">The insert index where the disable diagram will be insert into</param>
        /// <param name="disableDiagram">The disable diagram</param>
        public void InsertDisableDiagram(int index, DisableDiagram disableDiagram)
        {
            this.InsertDisableDiagram(index, disableDiagram, true);
        }
        /// <summary>
        /// This will make sure the sizes of the disable diagram matches the other nested diagrams
        /// </summary>
        /// <param name="disableDiagram"></param>
        protected void UpdateBoundsForNewDisableDiagram(DisableDiagram disableDiagram)
        {
            var otherDiagram = this.NestedDiagrams.FirstOrDefault();
            if (otherDiagram != null)
            {
                disableDiagram.Bounds = otherDiagram.Bounds;
            }
            else
            {
                this.EnsureView(EnsureViewHints.ElementSize | EnsureViewHints.StackOrder);
            }
        }
        
        /// <summary>
        /// remove a disable diagram from the disable structure, and also try to make sure there exists a default case. Does not remove sub-components.
        /// </summary>
        /// <param name="disableDiagram">The disable diagram to be removed</param>
        public bool RemoveDisableDiagram(DisableDiagram disableDiagram)
        {
            // The last remaining diagram is never removed, and false is returned instead.
            if (this.NestedDiagrams.HasMoreThan(1))
            {
                // Selection moves off the diagram before it is removed, so the selection never
                // points at a removed diagram.
                if (this.SelectedDiagram == disableDiagram)
                {
                    this.SelectedDiagram = NextDiagram;
                }
                bool ret = RemoveComponent(disableDiagram);
                if (ret)
                {
                    foreach (Terminal t in disableDiagram.Terminals)
                    {
                        // Inner terminals are disconnected and detached from their tunnels, so
                        // each tunnel's terminal count stays at the diagram count plus one.
                        t.ConnectedTerminal = null;
                        DisableTunnel tunnel = t.Owner as DisableTunnel;
                        if (tunnel != null)
                        {
                            tunnel.RemoveInnerTerminal(t);
                        }
                    }

                    var listOfDisableDiagrams = NestedDiagrams.OfType<DisableDiagram>();
                    // Logic of safe fallback to default case
                    if (listOfDisableDiagrams.HasExactly(1))
                    {
                        var finalRemaining = listOfDisableDiagrams.First();
                        if (DefaultDiagram == finalRemaining)
                        {
                            // A sole remaining default with no conditions is made Enabled, so some
                            // diagram still runs.
                            if (finalRemaining.Conditions.All(c => string.IsNullOrEmpty(c.Condition)))
                            {
                                finalRemaining.SetAndNormalizePattern(EnabledString);
                            }
                        }
                    }
                    //Updated the status of the diagram, if necessary
                    IsAdvanceModeChanged();

                    // The default is cleared after the mode is recomputed, so IsAdvanceModeChanged
                    // still sees the removed default.
                    if (disableDiagram == DefaultDiagram)
                    {
                        DefaultDiagram = null;
                    }
                }

                return ret;
            }
            return false;
        }

        /// <summary>
        /// Remove all empty disable diagrams from the disable structure, keeping one if all of them are empty
        /// </summary>
        public void DeleteEmptyDisableDiagrams()
        {
            List<NestedDiagram> temp = NestedDiagrams.Where(d => !d.Connectables.Any()).ToList();
            // When every diagram is empty, the loop starts at 1 so the first one is kept. For
            // example, 3 empty out of 3 removes 2.
            for (int i = temp.Count == NestedDiagrams.Count() ? 1 : 0; i < temp.Count; i++)
            {
                var diagram = (DisableDiagram)(temp[i]);
                this.RemoveDisableDiagram(diagram);
            }
        }

        /// <summary>
        /// Switch the disable state of the disable diagrams. if the inputted disable diagram is DefaultDiagram, 
        /// then will rewrite the status of all disable diagrams to make sure every disable diagram have right patterns.
        /// </summary>
        /// <returns>Whether clicking this button is able to make a change to the selected DisableDiagram's pattern.</returns>
        public bool MakeEnableDisableDiagrams(DisableDiagram disableDiagram)
        {
            // In advanced mode nothing changes and false is returned, because conditions are
            // user-written there.
            if (!AdvancedMode)
            {
                var cntOfDisableDiagrams = this.NestedDiagrams.Count();
                // With more than two diagrams, at most one is Enabled. Clicking a different
                // diagram moves Enabled to it, and clicking the active one disables it.
                if (cntOfDisableDiagrams > 2)
                {
                    var oldDisableDiagram = this.ActiveDiagram;
                    var newDisableDiagram = disableDiagram;
                    if (newDisableDiagram != null)
                    {
                        if (newDisableDiagram != oldDisableDiagram)
                        {
                            oldDisableDiagram?.SetAndNormalizePattern(DisabledString);
                            newDisableDiagram.SetAndNormalizePattern(EnabledString);
                        }
                        else
                        {
                            newDisableDiagram.SetAndNormalizePattern(DisabledString);
                        }
                    }
                }
                else if (cntOfDisableDiagrams == 2)
                {
                    // With exactly two diagrams, the clicked one toggles and the other takes the
                    // opposite pattern.
                    var disableDiagram1 = this.NestedDiagrams.First() as DisableDiagram;
                    var disableDiagram2 = this.NestedDiagrams.Skip(1).First() as DisableDiagram;
                    if (disableDiagram1 != null && disableDiagram2 != null)
                    {
                        var newDisableDiagram = disableDiagram;
                        // The two diagrams are compared by Index rather than by reference.
                        var oldDisableDiagram = (disableDiagram1.Index == newDisableDiagram.Index)
                            ? (DisableDiagram)disableDiagram2
                            : (DisableDiagram)disableDiagram1;
                        if (newDisableDiagram.Pattern == EnabledString)
                        {
                            newDisableDiagram.SetAndNormalizePattern(DisabledString);
                            if (oldDisableDiagram.Pattern != EnabledString)
                            {
                                oldDisableDiagram.SetAndNormalizePattern(EnabledString);
                            }
                        }
                        else
                        {
                            newDisableDiagram.SetAndNormalizePattern(EnabledString);
                            if (oldDisableDiagram.Pattern != DisabledString)
                            {
                                oldDisableDiagram.SetAndNormalizePattern(DisabledString);
                            }
                        }
                    }
                }
                else
                {
                    // This is reached with one diagram, which flips between Enabled and Disabled.
                    // With zero diagrams it does nothing.
                    this.SwapDisableDiagrams(DisableStructure.EnabledString, DisableStructure.DisabledString);
                }
            }
            return !AdvancedMode;
        }

        /// <summary>
        /// Switch the disable state of the disable diagrams
        /// </summary>
        /// <returns>Whether clicking this button is able to make a change to the selected DisableDiagram's pattern.</returns>
        public bool MakeEnableDisableDiagrams()
        {
            return this.MakeEnableDisableDiagrams(this.SelectedDisableDiagram);
        }
        
        /// <summary>
        /// Used to switch the active disable diagram between the two given patterns
        /// </summary>
        /// <param name="pattern1"></param>
        /// <param name="pattern2"></param>
        private void SwapDisableDiagrams(string pattern1, string pattern2)
        {
            foreach (var disableDiagram in this.NestedDiagrams)
            {
                var diagram = disableDiagram as DisableDiagram;
                if (diagram != null)
                {
                    // Any pattern other than pattern1 becomes pattern1.
                    diagram.SetAndNormalizePattern(diagram.Pattern == pattern1 ? pattern2 : pattern1);
                }
            }
        }
        #endregion

        #region Advanced Mode-related logic

        /// <summary>
        /// Update the disable diagrams with the proper TRUE/FALSE or Enabled/Disabled pattern when the advancedMode is changed 
        /// </summary>
        private void RewriteConditionsToMatchAdvancedModeChange()
        {
            // Diagrams with no conditions or with custom conditions are left untouched. The query
            // is lazy, so it is re-evaluated after each rewrite below.
            var diagramsToChange = NestedDiagrams.OfType<DisableDiagram>().Where((d) => d.Conditions.Any() && !d.ContainCustomCondition);
            if (AdvancedMode)
            {
                //Going from simple to advanced mode
                foreach (var diagram in diagramsToChange)
                {
                    if (diagram.Pattern.Equals(EnabledString))
                    {
                        // In advanced mode the Enabled diagram becomes the default case with an
                        // empty condition.
                        diagram.SetAndNormalizePattern(string.Empty);
                        DefaultDiagram = diagram;
                    }
                    else if (diagram.Pattern.Equals(DisabledString))
                    {
                        diagram.SetAndNormalizePattern(FalseString);
                    }
                }
            }
            else
            {
                //Going from advanced to simple mode
                foreach (var diagram in diagramsToChange.Where(d => d.Pattern.Equals(TrueString) || d.Pattern.Equals(FalseString)))
                {
                    diagram.SetAndNormalizePattern(diagram.Pattern.Equals(TrueString) ? EnabledString : DisabledString);
                }
                if (DefaultDiagram != null)
                {
                    // If no diagram ended up Enabled, the former default becomes Enabled, so
                    // simple mode keeps one running diagram.
                    if (!diagramsToChange.Any(d => d.Pattern.Equals(EnabledString)))
                    {
                        DefaultDiagram.SetAndNormalizePattern(EnabledString);
                    }
                }
                // Simple mode never keeps a DefaultDiagram.
                DefaultDiagram = null;
            }
        }

        #endregion Advanced Mode-related logic
    }
}
