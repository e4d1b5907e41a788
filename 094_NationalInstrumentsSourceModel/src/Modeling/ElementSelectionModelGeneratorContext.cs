using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Info on what wires are allowed to be generated
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
    public class SelectedWireableInfo
    {
        /// <summary>
        /// Creates a new <see cref="SelectedWireableInfo"/> with an identifier that just matches the model
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        public SelectedWireableInfo(Wireable wireable, Rect boundsInRoot)
            : this(wireable, boundsInRoot, wireable.Identifier)
        {

        }
        /// <summary>
        /// Creates a new <see cref="SelectedWireableInfo"/>
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        public SelectedWireableInfo(Wireable wireable, Rect boundsInRoot, string newWireableId)
        {
            Wireable = wireable;
            BoundsInRoot = boundsInRoot;
            NewWireableId = newWireableId;
        }
        /// <summary>
        /// Gets the model of the selected <see cref="Wireable"/>
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        public Wireable Wireable { get; private set; }
        /// <summary>
        /// Gets the bounds of the selected <see cref="Wireable"/> in the root coordinate space
        /// </summary>
        public Rect BoundsInRoot { get; private set; }
        /// <summary>
        /// Gets or sets a new wireable ID for the <see cref="Wireable"/>
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        public string NewWireableId { get; set; }
    }

    /// <summary>
    /// Info on what merged wires are allowed to be generated
    /// </summary>
    public class SelectedWireSplitInfo
    {
        /// <summary>
        /// Creates a new <see cref="SelectedWireSplitInfo"/>
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        public SelectedWireSplitInfo(string splitWireId, string wireableId, string terminalId)
        {
            SplitWireId = splitWireId;
            WireableId = wireableId;
            TerminalId = terminalId;
        }
        /// <summary>
        /// Gets the Id of the split wire
        /// </summary>
        public string SplitWireId { get; private set; }
        /// <summary>
        /// Gets the Id of the terminal's parent
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        public string WireableId { get; private set; }
        /// <summary>
        /// Gets the Id of the terminal
        /// </summary>
        public string TerminalId { get; private set; }
    }

    /// <summary>
    /// Info on what wires are allowed to be generated
    /// </summary>
    public class SelectedWireInfo
    {
        /// <summary>
        /// Creates a new <see cref="SelectedWireInfo"/>
        /// </summary>
        public SelectedWireInfo(string wireId, WireJoint startJoint, Point startPointInRoot, IEnumerable<SelectedWireSplitInfo> splits, bool requiresJointMappings)
        {
            WireId = wireId;
            StartJoint = startJoint;
            StartPointInRoot = startPointInRoot;
            Splits = splits;
            RequiresJointMappings = requiresJointMappings;
        }
        /// <summary>
        /// Gets the Id of the wire
        /// </summary>
        public string WireId { get; private set; }
        /// <summary>
        /// Gets the starting joint of the wire
        /// </summary>
        public WireJoint StartJoint { get; private set; }
        /// <summary>
        /// Gets the location of the start of the wire
        /// </summary>
        public Point StartPointInRoot { get; private set; }
        /// <summary>
        /// Gets a list of all the wire splits that can be generated
        /// </summary>
        public IEnumerable<SelectedWireSplitInfo> Splits { get; private set; }
        /// <summary>
        /// Gets whether the start joint must be mapped to a generated joint
        /// </summary>
        public bool RequiresJointMappings { get; private set; }
        /// <summary>
        /// Gets or sets the new start joint index
        /// </summary>
        public int NewStartJointIndex { get; set; }
    }

    /// <summary>
    /// A specialized model generator context that allows for generating only selected elements.
    /// </summary>
    public class ElementSelectionModelGeneratorContext : IModelGeneratorContext
    {
        /// <summary>
        /// Constructs a new model generator context.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        public ElementSelectionModelGeneratorContext(IEnumerable<SelectedWireInfo> wireInfo, IEnumerable<SelectedWireableInfo> wireableInfo)
        {
            // The arguments are copied into new lists here, so later changes to the caller's
            // sequences are not seen; the Splits sequence inside each info is kept as given, not
            // copied.
            _wireInfo = new List<SelectedWireInfo>(wireInfo);
            _wireableInfo = new List<SelectedWireableInfo>(wireableInfo);
        }
        /// <summary>
        /// Stores a wire joint mapping (can be joints to new wireables, not necessarily in the same wire)
        /// </summary>
        public void MergeJointMapping(string wireId, Dictionary<WireJoint, WireJoint> oldToNewJointMapping)
        {
            // First throws if no selected wire has this id, so this must only be called for wires
            // that were selected; an unknown id is an error here, unlike in the Map methods.
            SelectedWireInfo selInfo = _wireInfo.First(i => i.WireId == wireId);
            if (selInfo.RequiresJointMappings)
            {
                // The indexer throws if the start joint has no entry in the mapping, so any wire
                // marked RequiresJointMappings needs its start joint included in the mapping
                // passed in.
                WireJoint newJoint = oldToNewJointMapping[selInfo.StartJoint];
                // The index is taken in the new joint's own wire, which may differ from the
                // original wire; MapWireStartJointIndex later returns this stored value as is.
                selInfo.NewStartJointIndex = newJoint.Wire.Joints.IndexOf(newJoint);
            }
        }
        /// <summary>
        /// Checks if a wire to the given terminal should be generated
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        public bool ShouldGenerateWireForTerminal(string wireId, string wireableId, string terminalId)
        {
            SelectedWireInfo wireInfo = _wireInfo.FirstOrDefault(w => w.WireId == wireId);
            if (wireInfo != null)
            {
                // A selected wire with no splits is generated at every terminal; splits narrow
                // generation to the listed wireable and terminal pairs.
                if (!wireInfo.Splits.Any())
                {
                    return true;
                }
                // Both ids must match the same split entry; a match on only the wireable or only
                // the terminal does not count.
                return wireInfo.Splits.Any(s => s.WireableId == wireableId && s.TerminalId == terminalId);
            }
            // Wires that were not selected are never generated, even though joints on them may
            // still be (see ShouldGenerateJointForTerminal).
            return false;
        }
        /// <summary>
        /// Checks if a split located at the given terminal should be generated
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        public bool ShouldGenerateJointForTerminal(string wireableId, string terminalId)
        {
            //A wire joint should be generated for any wire direct to or from a wireable we are extracting (even if the wire isn't selected
            return _wireableInfo.Any(f => f.Wireable.Identifier == wireableId);
        }
        /// <summary>
        /// Maps the source wire id to the destination wire id
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        public string MapWireIdentifier(string wireId, string wireableId, string terminalId)
        {
            // Falls back to the original id for unselected wires and for selected wires without
            // splits, so unchanged wires keep their identity.
            SelectedWireInfo wireInfo = _wireInfo.FirstOrDefault(w => w.WireId == wireId);
            if (wireInfo != null)
            {
                if (!wireInfo.Splits.Any())
                {
                    return wireId;
                }
                // First throws if no split matches the pair, so this should only be reached for
                // terminals that ShouldGenerateWireForTerminal accepted. If several splits match,
                // the earliest in the list wins.
                return wireInfo.Splits.First(s => s.WireableId == wireableId && s.TerminalId == terminalId).SplitWireId;
            }
            return wireId;
        }

        /// <summary>
        /// Maps the source wire start location to the destination start location
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification="TODO")]
        public Point MapWireStartPoint(string wireId, Point defaultPoint)
        {
            SelectedWireInfo wireInfo = _wireInfo.FirstOrDefault(w => w.WireId == wireId);
            // Only selected wires get the stored root-space start point; all others keep the
            // caller's default.
            return wireInfo == null ? defaultPoint : wireInfo.StartPointInRoot;
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public int MapWireStartJointIndex(string wireId, int defaultJointIndex)
        {
            SelectedWireInfo wireInfo = _wireInfo.FirstOrDefault(w => w.WireId == wireId);
            if (wireInfo != null)
            {
                // When mapping is required, the index set by MergeJointMapping is used; before
                // that call it is still 0, the int default.
                if (wireInfo.RequiresJointMappings)
                {
                    return wireInfo.NewStartJointIndex;
                }
                // Otherwise the index is that of the original start joint in its own wire, or the
                // caller's default when no start joint was recorded. Example: a start joint third
                // in its wire's Joints yields 2; IndexOf yields -1 if the joint is no longer in
                // that list.
                return wireInfo.StartJoint == null ? defaultJointIndex : wireInfo.StartJoint.Wire.Joints.IndexOf(wireInfo.StartJoint);
            }
            return defaultJointIndex;
        }
        /// <summary>
        /// Maps the source wireable identifier to the destination identifier
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        public string MapWirableIdentifier(Wireable wireable)
        {
            // Matching is by reference equality on the model, not by identifier, so a different
            // object with the same identifier is treated as unselected.
            SelectedWireableInfo wireableInfo = _wireableInfo.FirstOrDefault(f => f.Wireable == wireable);
            // Unselected wireables keep their original identifier; selected ones get
            // NewWireableId, which equals the original when built with the two-argument
            // constructor.
            return wireableInfo == null ? wireable.Identifier : wireableInfo.NewWireableId;
        }

        /// <summary>
        /// Maps the source view element bounds to the destination bounds
        /// </summary>
        public Rect MapViewElementBounds(IViewElement viewElement)
        {
            // The casts force a reference comparison between the stored wireable and the view
            // element; only the same object gets the recorded bounds.
            SelectedWireableInfo wireableInfo = _wireableInfo.FirstOrDefault(f => (object)f.Wireable == (object)viewElement);
            // Bounds of selected elements come from the root coordinate space captured at
            // selection time; all other elements keep their current Bounds.
            return wireableInfo == null ? viewElement.Bounds : wireableInfo.BoundsInRoot;
        }
        private List<SelectedWireInfo> _wireInfo;
        private List<SelectedWireableInfo> _wireableInfo;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="TODO")]
        private Dictionary<string, Dictionary<WireJoint, WireJoint>> _jointsMappings = new Dictionary<string, Dictionary<WireJoint, WireJoint>>();
    }
}
