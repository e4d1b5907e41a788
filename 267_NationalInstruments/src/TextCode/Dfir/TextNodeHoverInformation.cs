using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Dfir
{
    public static class ScriptingHelpers
    {
        /// <summary>
        /// A connected input gets only a name association, and an unconnected one gets only a
        /// constant, never both.
        /// </summary>
        static void AssociateInputTerminalAndEnsureConnected(this DecompositionTerminalAssociator associator, Terminal pluginNodeTerminal, Terminal scriptedTerminal, object defaultValue)
        {
            // If the input is connected, just add the association rule
            if (pluginNodeTerminal.IsConnected)
            {
                associator.AssociateTerminalByIdentifier(pluginNodeTerminal.Name, scriptedTerminal);
            }
            else
            {
                // If it is not connected, wire it to a constant of the appropriate type
                var constant = Constant.Create(scriptedTerminal.ParentDiagram, defaultValue, scriptedTerminal.DataType);
                WiringHelpers.WireTogether(constant.OutputTerminal, scriptedTerminal, SourceModelIdSource.NoSourceModelId);
            }
        }

        /// <summary>
        /// Associates the <paramref name="scriptedTerminal" /> with the <see cref="pluginNodeTerminal"/> or adds a constant wire with default value if the <paramref name="pluginNodeTerminal"/> is not connected.
        /// </summary>
        /// <param name="associator">The associator.</param>
        /// <param name="pluginNodeTerminal">The plugin node terminal.</param>
        /// <param name="scriptedTerminal">The scripted terminal.</param>
        public static void AssociateInputTerminalAndEnsureConnected(this DecompositionTerminalAssociator associator, Terminal pluginNodeTerminal, Terminal scriptedTerminal)
        {
            // The default value is built from the plugin terminal's type, while the constant is
            // typed with the scripted terminal's type, so the two types are assumed to match.
            AssociateInputTerminalAndEnsureConnected(associator, pluginNodeTerminal, scriptedTerminal, pluginNodeTerminal.DataType.CreateDefaultValue());
        }

        public static ErrorStructureHelper CreateErrorHandler(this DecompositionTerminalAssociator associator, Node node, Diagram diagram)
        {
            return new ErrorStructureHelper(associator, node, diagram);
        }

        /// <summary>
        /// This maps Dfir directions to source model directions and is the inverse of the overload
        /// below. Any other value throws ArgumentException.
        /// </summary>
        public static NationalInstruments.SourceModel.Direction Translate(this NationalInstruments.Dfir.Direction direction)
        {
            switch (direction)
            {
                case Direction.Output:
                    return NationalInstruments.SourceModel.Direction.Output;
                case Direction.Input:
                    return NationalInstruments.SourceModel.Direction.Input;
                case Direction.In_LinkedVariable:
                    return NationalInstruments.SourceModel.Direction.InLinkedVariable;
                case Direction.Out_LinkedVariable:
                    return NationalInstruments.SourceModel.Direction.OutLinkedVariable;
                default:
                    throw new System.ArgumentException("direction cannot be translated!".NotLocalized(), "direction".NotLocalized());
            }
        }

        /// <summary>
        /// This is the reverse mapping. Both overloads must be changed together so that a round
        /// trip returns the starting direction.
        /// </summary>
        public static NationalInstruments.Dfir.Direction Translate(this NationalInstruments.SourceModel.Direction direction)
        {
            switch (direction)
            {
                case NationalInstruments.SourceModel.Direction.Output:
                    return Direction.Output;
                case NationalInstruments.SourceModel.Direction.Input:
                    return Direction.Input;
                case NationalInstruments.SourceModel.Direction.OutLinkedVariable:
                    return Direction.Out_LinkedVariable;
                case NationalInstruments.SourceModel.Direction.InLinkedVariable:
                    return Direction.In_LinkedVariable;
                default:
                    throw new System.ArgumentException("direction cannot be translated!".NotLocalized(), "direction".NotLocalized());
            }
        }


        public static readonly string ErrorCodeName = "Error Code".NotLocalized();
    }

    public class ErrorStructureHelper
    {
        /// <summary>
        /// The order matters. The structure and its error tunnels must exist before the error
        /// wiring and associations, and the remaining tunnels are added after them.
        /// </summary>
        public ErrorStructureHelper(DecompositionTerminalAssociator associator, Node node, Diagram diagram)
        {
            _tunnelToTerminalMap = new Dictionary<Terminal, Tunnel>();

            int codeIndex;
            int errorIndex;
            Terminal errorTerminal;
            Tunnel errorInTunnel;
            Tunnel errorOutTunnel;

            Structure = diagram.CreateErrorCaseStructure(out codeIndex, out errorIndex, out errorTerminal, out errorInTunnel, out errorOutTunnel);

            // The diagram indices come from the creation call, so error and code diagrams are not
            // assumed to sit at fixed positions.
            ErrorDiagram = Structure.Diagrams[errorIndex];
            CodeDiagram = Structure.Diagrams[codeIndex];

            ErrorInTunnel = errorInTunnel;
            ErrorOutTunnel = errorOutTunnel;

            // An unconnected error input is fed a default error constant so that the error
            // terminal of the case structure always has a source. A connected one is instead
            // associated with the node's error-in by name.
            if (!node.GetTerminalByName(TextCodeNode.ErrorInIdentifier).IsConnected)
            {
                var constant = Constant.Create(errorTerminal.ParentDiagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);
                WiringHelpers.WireTogether(constant.OutputTerminal, errorTerminal, SourceModelIdSource.NoSourceModelId);
            }
            else
            {
                associator.AssociateTerminalByIdentifier(TextCodeNode.ErrorInIdentifier, errorTerminal);
            }
            
            // Map the error dataflow terminals on
            associator.AssociateTerminalByIdentifier(TextCodeNode.ErrorOutIdentifier, ErrorOutTunnel.GetOuterTerminal());

            // Create the rest of the tunnels
            foreach (var terminal in node.Terminals.Where(t => !t.DataType.IsError()))
            {
                // Each tunnel takes the node terminal's direction, and its outer and inner types
                // are both the terminal's data type.
                var tunnel = Structure.CreateTunnel(terminal.Direction, TunnelMode.LastValue, terminal.DataType, terminal.DataType);

                associator.AssociateTerminalByIdentifier(terminal.Name, tunnel.GetOuterTerminal());

                // The map is keyed by the node terminal so that later scripting can find the inner
                // terminal from the node terminal alone.
                _tunnelToTerminalMap[terminal] = tunnel;
            }
        }

        private readonly Dictionary<Terminal, Tunnel> _tunnelToTerminalMap;

        private CaseStructure Structure { get; set; }
        private Tunnel ErrorInTunnel { get; set; }
        private Tunnel ErrorOutTunnel { get; set; }

        public Diagram ErrorDiagram { get; private set; }
        public Diagram CodeDiagram { get; private set; }

        public Terminal GetErrorIn(Diagram diagram)
        {
            // First throws InvalidOperationException when the diagram is not one of the
            // structure's inner diagrams.
            return ErrorInTunnel.OutputTerminals.First(t => t.ParentDiagram == diagram);
        }

        public Terminal GetErrorOut(Diagram diagram)
        {
            return ErrorOutTunnel.InputTerminals.First(t => t.ParentDiagram == diagram);
        }

        /// <summary>
        /// Gets the tunnel terminal in or out of the internal script diagram, using the <see cref="TerminalVariable.TerminalIdentifier"/> to correctly map the source model variable to the the terminal
        /// </summary>
        /// <param name="nodeTerminal">The node terminal.</param>
        /// <param name="diagram">The diagram.</param>
        public Terminal GetTunnelTerminalFromNodeTerminal(Terminal nodeTerminal, Diagram diagram)
        {
            if (nodeTerminal.DataType.IsError())
            {
                // Every error-typed terminal whose direction is not exactly In, linked-variable
                // directions included, resolves to the error-out tunnel.
                return nodeTerminal.Direction == Direction.Input ? GetErrorIn(diagram) : GetErrorOut(diagram);
            }
            // The map holds only the non-error terminals of the node given to the constructor. Any
            // other terminal throws KeyNotFoundException. The inner terminal is chosen by the
            // index of the diagram, so the diagram must belong to this structure.
            return _tunnelToTerminalMap[nodeTerminal].GetInnerTerminal(diagram.Index);
        }
    }

    /// <summary>
    /// A semantic-tag for validation errors of variables
    /// </summary>
    public struct VariableInfoTag : System.IEquatable<VariableInfoTag>
    {
        private readonly System.Type _ownerType;
        private readonly string _tag;

        /// <summary>
        /// Initializes a new instance of the <see cref="VariableInfoTag"/> struct given the
        /// associated <paramref name="ownerType"/> and the <paramref name="tag"/> name
        /// </summary>
        /// <param name="ownerType">The type that typically uses validation-tags, typically the director</param>
        /// <param name="tag">The name of the tag related to the <paramref name="ownerType"/></param>
        public VariableInfoTag(System.Type ownerType, string tag)
        {
            _tag = tag;
            _ownerType = ownerType;
        }

        /// <summary>
        /// Gets owner type 
        /// </summary>
        public System.Type Owner { get { return _ownerType; } }

        /// <summary>
        /// Gets the tag name 
        /// </summary>
        public string Tag { get { return _tag; } }

        /// <summary>
        /// Compares two <see cref="VariableInfoTag"/> objects by comparing owner type and tag
        /// </summary>
        /// <param name="first"><see cref="VariableInfoTag"/> to compare</param>
        /// <param name="second"><see cref="VariableInfoTag"/> to compare</param>
        /// <returns>True if they are equal, false otherwise</returns>
        public static bool operator==(VariableInfoTag first, VariableInfoTag second)
        {
            // The static string.Equals lets null tags compare equal without throwing. Owner is
            // compared with Type equality, so both the type and the name must match.
            return string.Equals(first.Tag, second.Tag) && first.Owner == second.Owner;
        }

        /// <summary>
        /// Compares two VariableInfoTag objects by comparing owner type and tag
        /// </summary>
        /// <param name="first">VariableInfoTag to compare</param>
        /// <param name="second">VariableInfoTag to compare</param>
        /// <returns>True if they aren't equal, false otherwise</returns>
        public static bool operator!=(VariableInfoTag first, VariableInfoTag second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Compares two VariableInfoTag objects by comparing owner type and tag
        /// </summary>
        /// <param name="other">VariableInfoTag to compare</param>
        /// <returns>True if they are equal, false otherwise</returns>
        public bool Equals(VariableInfoTag other)
        {
            return this == other;
        }

        /// <summary>
        /// Compares this object to another object by comparing owner type and tag
        /// </summary>
        /// <param name="obj">The object to compare this object to</param>
        /// <returns>True if they are equal, false otherwise</returns>
        public override bool Equals(object obj)
        {
            // A null or non-tag object gives false, and a boxed tag is unboxed and compared by
            // owner and tag.
            return obj is VariableInfoTag && Equals((VariableInfoTag)obj);
        }

        /// <summary>
        /// Returns the hash-code of this VariableInfoTag object by looking 
        /// at the owner type and tag
        /// </summary>
        /// <returns>This object's hash-code</returns>
        public override int GetHashCode()
        {
            // The seed is 17 * 23 = 391, so the hash is (391 + owner hash) * 23 + tag hash. Only
            // the first sum is wrapped in unchecked. A null Owner or Tag throws here, which
            // includes a default-constructed tag, so such a tag cannot go into the HashSet in
            // VariableInfo.
            return unchecked(17 * 23 + Owner.GetHashCode()) * 23 + Tag.GetHashCode();
        }

        /// <summary>
        /// Returns a string representing this VariableInfoTag object that looks like "OwnerType::Tag"
        /// </summary>
        /// <returns>This object as a string</returns>
        public override string ToString()
        {
            // Type.ToString gives the full type name, so DuplicateTag prints as that name of
            // TextCodeDfirNode followed by "::DuplicateName".
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}::{1}", Owner, Tag);
        }
    }

    /// <summary>
    /// A class that represents what was collected from the source model variables on a node
    /// </summary>
    public class VariableInfo : System.IEquatable<VariableInfo>
    {
        private System.Collections.Generic.HashSet<VariableInfoTag> _tags;

        /// <summary>
        /// Initializes a new instance of the <see cref="VariableInfo"/> class given a source model variable
        /// </summary>
        public VariableInfo(Variable variable)
        {
            // This throws ArgumentException for any direction other than the four In/Out kinds.
            Direction = ScriptingHelpers.Translate(variable.Direction);
            DataType = variable.DataType;
            Name = variable.Name;
            TerminalIdentifier = variable.TerminalIdentifier;
            var linkedVariable = variable as TerminalVariable;
            // A variable that is not a TerminalVariable always counts as type-fixed.
            IsTypeFixed = linkedVariable == null || linkedVariable.IsTypeFixed;
        }

        /// <summary>
        /// Gets the direction of the source model variable
        /// </summary>
        public NationalInstruments.Dfir.Direction Direction { get; protected set; }

        /// <summary>
        /// Gets the data type of the source model variable
        /// </summary>
        public DataTypes.ValriTor DataType { get; protected set; }

        /// <summary>
        /// Gets the name of the source model variable 
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// Gets the terminal identifier of the source model variable
        /// </summary>
        public string TerminalIdentifier { get; protected set; }

        /// <summary>
        /// A collection of semantic-tags the variable has
        /// </summary>
        public System.Collections.Generic.IEnumerable<VariableInfoTag> SemanticTags { get { return Tags; } }

        /// <summary>
        /// Gets whether the variable has no semantic-tags
        /// </summary>
        public bool IsValid { get { return _tags == null || !Tags.Any(); } }

        /// <summary>
        /// Indicates if the data type of the variable is fixed by a parent script node
        /// </summary>
        public bool IsTypeFixed { get; protected set; }

        /// <summary>
        /// The set is created on first access. IsValid checks the field first so that a query on an
        /// untagged variable allocates nothing, but SemanticTags, AddTag and HasTag always create
        /// the set.
        /// </summary>
        private System.Collections.Generic.ISet<VariableInfoTag> Tags { get { return _tags ?? (_tags = new System.Collections.Generic.HashSet<VariableInfoTag>()); } }

        /// <summary>
        /// This method typically is used to get the data type of the variable
        /// </summary>
        /// <param name="terminal">The dfir terminal for a source model variable</param>
        protected internal virtual void UpdateFromTerminal(Terminal terminal)
        {
            // Only the data type is refreshed from the terminal. Name, direction and identifier
            // keep the values taken from the source model variable.
            DataType = terminal.DataType;
        }

        /// <summary>
        /// This method is used to apply a semantic tag to the variable info object
        /// </summary>
        /// <param name="tag">The tag to add</param>
        public virtual void AddTag(VariableInfoTag tag)
        {
            // Because the store is a set, adding the same owner and tag twice keeps one entry.
            Tags.Add(tag);
        }

        /// <summary>
        /// This method is used to see if the object has a semantic tag
        /// </summary>
        /// <param name="tag">The tag to check for</param>
        public bool HasTag(VariableInfoTag tag)
        {
            return Tags.Contains(tag);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is VariableInfo && Equals((VariableInfo)obj);
        }

        /// <summary>
        /// Compares two <see cref="VariableInfo"/> objects
        /// </summary>
        public bool Equals(VariableInfo other)
        {
            // Semantic tags are not part of equality, so two infos that differ only in validation
            // tags are equal. A null Name or TerminalIdentifier on this object throws. The other
            // != null check goes through the overloaded operators and ends because they cast to
            // object before testing for null.
            return other != null && Direction == other.Direction && DataType == other.DataType && IsTypeFixed == other.IsTypeFixed && Name.Equals(other.Name) && TerminalIdentifier.Equals(other.TerminalIdentifier);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // DataType is part of the hash and UpdateFromTerminal can change it. An info kept in a
            // hashed collection must not be updated while it is stored there, or it can no longer
            // be found.
            return Direction.GetHashCode() ^ DataType.GetHashCode() ^ IsTypeFixed.GetHashCode() ^ Name.GetHashCode() ^ TerminalIdentifier.GetHashCode();
        }

        /// <summary>
        /// Checks to see if two <see cref="VariableInfo" /> objects are equal
        /// </summary>
        /// <returns>True if they are equal, false otherwise</returns>
        public static bool operator==(VariableInfo first, VariableInfo second)
        {
            // The cast to object stops this null test from calling this operator again.
            if ((object)first == null)
            {
                return (object)second == null;
            }
            return first.Equals(second);
        }

        /// <summary>
        /// Checks to see if two <see cref="VariableInfo" /> objects are not equal
        /// </summary>
        public static bool operator!=(VariableInfo first, VariableInfo second)
        {
            return !(first == second);
        }
    }

    /// <summary>
    /// The semantic-tags for validation errors of variables
    /// </summary>
    public static class SemanticTags
    {
        /// <summary>
        /// A tag for duplicate names
        /// </summary>
        public static readonly VariableInfoTag DuplicateTag = new VariableInfoTag(typeof(TextCodeDfirNode), "DuplicateName");

        /// <summary>
        /// A tag for invalid names
        /// </summary>
        public static readonly VariableInfoTag InvalidNameTag = new VariableInfoTag(typeof(TextCodeDfirNode), "InvalidName");

        /// <summary>
        /// A tag for names that conflict with LabVIEW terminology
        /// </summary>
        public static readonly VariableInfoTag ConflictingNameTag = new VariableInfoTag(typeof(TextCodeDfirNode), "ConflictingName");

        /// <summary>
        /// A tag for names that are set to default
        /// </summary>
        public static readonly VariableInfoTag DefaultNameTag = new VariableInfoTag(typeof(TextCodeDfirNode), "DefaultName");

        /// <summary>
        /// A tag for names that are empty
        /// </summary>
        public static readonly VariableInfoTag EmptyNameTag = new VariableInfoTag(typeof(TextCodeDfirNode), "EmptyName");

        /// <summary>
        /// A helper method to check if a <see cref="VariableInfo"/> instance has the duplicate tag
        /// </summary>
        /// <param name="variable">The object to check</param>
        /// <returns>True if it has the tag, false otherwise</returns>
        public static bool IsDuplicate(this VariableInfo variable)
        {
            // Each check compares by owner and name, so an equal tag built elsewhere with the same
            // owner type and name also matches.
            return variable.HasTag(DuplicateTag);
        }

        /// <summary>
        /// A helper method to check if a <see cref="VariableInfo"/> instance has the invalid name tag
        /// </summary>
        /// <param name="variable">The object to check</param>
        /// <returns>True if it has the tag, false otherwise</returns>
        public static bool HasInvalidName(this VariableInfo variable)
        {
            return variable.HasTag(InvalidNameTag);
        }

        /// <summary>
        /// A helper method to check if a <see cref="VariableInfo"/> instance has the conflicting name tag
        /// </summary>
        /// <param name="variable">The object to check</param>
        /// <returns>True if it has the tag, false otherwise</returns>
        public static bool HasConflictingName(this VariableInfo variable)
        {
            return variable.HasTag(ConflictingNameTag);
        }

        /// <summary>
        /// A helper method to check if a <see cref="VariableInfo"/> instance has the empty name tag
        /// </summary>
        /// <param name="variable">The object to check</param>
        /// <returns>True if it has the tag, false otherwise</returns>
        public static bool HasEmptyName(this VariableInfo variable)
        {
            return variable.HasTag(EmptyNameTag);
        }

        /// <summary>
        /// A helper method to check if a <see cref="VariableInfo"/> instance has the default name tag
        /// </summary>
        /// <param name="variable">The object to check</param>
        /// <returns>True if it has the tag, false otherwise</returns>
        public static bool HasUnacceptableDefaultName(this VariableInfo variable)
        {
            return variable.HasTag(DefaultNameTag);
        }
    }
}
