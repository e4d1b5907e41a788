using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Class of node that represents the Class and Property access of Unbundle and Set Field.
    /// </summary>
    public sealed class UnbundleBundleReadPoser : BorderNode, IReadPoser, IPropertyNode
    {
        private List<PropertyItemTerminalWrapper> _items;

        private PropertyNodeInstance _instance;

        private UnbundleBundleReadPoser(InPlaceElementStructure newParentInPlaceElementStructure, UnbundleBundleReadPoser nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentInPlaceElementStructure, nodeToCopy, copyInfo)
        {
            // Terminals are copied by the base, so the copy takes the terminal at the same index
            // instead of creating one.
            InstanceInTerminal = Terminals[nodeToCopy.InstanceInTerminal.Index];
            InstanceDataType = nodeToCopy.InstanceDataType;
            Instance = nodeToCopy.Instance;
            CallingScopeDeclaringType = nodeToCopy.CallingScopeDeclaringType;
            CallingScopeName = nodeToCopy.CallingScopeName;

            // Property item terminals begin after the one instance terminal and keep their order
            // from the source node.
            int currentOffset = PropertyItemsTerminalOffset;
            foreach (var item in nodeToCopy.PropertyItems)
            {
                CopyPropertyItem(Terminals[currentOffset], item);
                currentOffset++;
            }

            UpdateTerminalsCount();

            // The write poser link is restored only when the write poser was copied too; otherwise
            // the copy has none.
            if (copyInfo.TryGetMappingFor(nodeToCopy.WritePoser, out var mappedWrite))
            {
                WritePoser = (UnbundleBundleWritePoser)mappedWrite;
                WritePoser.ReadPoser = this;
            }
            // Registering with the structure last means the copy is fully set up before the
            // structure sees it.
            newParentInPlaceElementStructure.AssociateReadPoser(this);
        }

        private PropertyItemTerminalWrapper CopyPropertyItem(Terminal existingTerminal, PropertyItemTerminalWrapper itemToCopy)
        {
            var newItem = PropertyItemTerminalWrapper.Copy(this, itemToCopy, existingTerminal);
            return AddPropertyItem(newItem);
        }

        private UnbundleBundleReadPoser(InPlaceElementStructure parentStructure, PropertyNodeInstance instance)
            : base(parentStructure)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, nameof(parentStructure));

            Direction = Direction.Input;

            // Sets the terminal counts before the instance terminal is created, when there are no
            // output chunks yet.
            UpdateTerminalsCount();

            InstanceInTerminal = CreateTerminal(Direction.Input, "instance");
            // The instance is wrapped anew before CallingScope is set, and its setter syncs the
            // instance terminal type.
            Instance = new PropertyNodeInstance(instance);
            CallingScopeDeclaringType = NationalInstruments.Compiler.DeclaringTypeHelper.GetDeclaringType(parentStructure.DfirRoot);
            CallingScopeName = parentStructure.DfirRoot.Name.SourceName;

            parentStructure.AssociateReadPoser(this);
        }

        /// <summary>
        /// Returns or set the instance data type for array type instances
        /// </summary>
        public ValriTor InstanceDataType
        {
            get => Instance.Type;
            set
            {
                // The type is compared against the terminal rather than the stored instance, so no
                // change event fires when the terminal already has it.
                if (!InstanceInTerminal.DataType.Equals(value))
                {
                    // The instance is copied, changed and written back, so the change reaches the
                    // stored field and not just a local copy.
                    var instance = _instance;
                    instance.Type = value;
                    _instance = instance;
                    InstanceInTerminal.DataType = value;
                    NotifyPropertyChange(nameof(InstanceDataType));
                }
            }
        }

        /// <summary>
        /// Specifies the caller's declaring type of this node
        /// </summary>
        public ValriTor CallingScopeDeclaringType
        {
            get;
            private set;
        }

        /// <summary>
        /// Specifies the caller's name of this node
        /// </summary>
        public QualifiedName CallingScopeName { get; }

        /// <summary>
        /// Returns or set the specified property instance
        /// </summary>
        public PropertyNodeInstance Instance
        {
            get => _instance;
            set
            {
                _instance = value;
                // Setting the type through InstanceDataType keeps the instance terminal type in
                // step with the new instance.
                InstanceDataType = value.Type;
            }
        }

        /// <inheritdoc />
        public void ToggleHasSubItemTerminal(bool hasSubItemTerminal, ValriTor terminalType)
        {
            // Not implemented
        }

        /// <summary>
        /// Returns the property items on this node
        /// </summary>
        public EnumerableView<PropertyItemTerminalWrapper> PropertyItems => new EnumerableView<PropertyItemTerminalWrapper>(_items);

        /// <summary>
        /// The list is created on first use, so a node that has never had an item has a null list
        /// behind PropertyItems.
        /// </summary>
        private List<PropertyItemTerminalWrapper> PropertyItemsList => _items ?? (_items = new List<PropertyItemTerminalWrapper>());

        /// <summary>
        /// Returns the number of inner terminals before the property items on this node
        /// </summary>
        public int PropertyItemsTerminalOffset => 1;

        private void UpdateTerminalsCount()
        {
            // Every output terminal counts as one inner chunk; the only outer terminal is the
            // instance input.
            InnerTerminalsPerDiagramCount = NumberOfChunks;
            OuterTerminalsCount = 1;
        }

        /// <summary>
        /// Returns the instance in terminal
        /// </summary>
        public Terminal InstanceInTerminal { get; private set; }

        /// <summary>
        /// Returns the number of chunks currently on the node
        /// </summary>
        public int NumberOfChunks => OutputTerminals.Count;

        /// <summary>
        /// Creates an non-empty <see cref="UnbundleBundleReadPoser"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException">If <paramref name="parentStructure"/> is null.</exception>
        public static UnbundleBundleReadPoser Create(InPlaceElementStructure parentStructure, PropertyNodeInstance instance)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, nameof(parentStructure));
            return new UnbundleBundleReadPoser(parentStructure, instance);
        }

        /// <inheritdoc/>
        protected override void DisconnectAdditionalReferencesFromParent()
        {
            ((InPlaceElementStructure)ParentStructure).DisassociateReadPoser(this);
            base.DisconnectAdditionalReferencesFromParent();
        }

        /// <summary>
        /// Adds a chunk
        /// </summary>
        public void AddChunk()
        {
            // The name uses the chunk count before the new terminal is added, so chunks are named
            // c0t, c1t and so on.
            CreateTerminal(Direction.Output, $"c{NumberOfChunks}t");
            UpdateTerminalsCount();
            NotifyPropertyChange(nameof(NumberOfChunks));
        }

        /// <summary>
        /// Returns the element's output chunk terminal for the given chunk
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">If chunk is out of range.</exception>
        public Terminal GetElementOutTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            return OutputTerminals.ElementAt(chunk);
        }

        /// <inheritdoc/>
        /// <exception cref="ArgumentOutOfRangeException">If <paramref name="diagramIndex"/> is out of range.</exception>
        protected override Terminal GetInnerTerminalInternal(int diagramIndex, int terminalIndex)
        {
            // A poser has a single inner diagram, so only index 0 is accepted.
            Verifier.Verify(diagramIndex, diagramIndex == 0, ExceptionGenerator.ArgumentOutOfRange, $"{nameof(diagramIndex)} for a poser node must be 0!");
            return OutputTerminals[terminalIndex];
        }

        /// <inheritdoc/>
        protected override Terminal GetOuterTerminalInternal(int terminalIndex)
        {
            return InputTerminals[terminalIndex];
        }

        /// <inheritdoc/>
        protected override bool IsOuterInternal(Terminal terminal)
        {
            return terminal.Direction == Direction.Input;
        }

        /// <inheritdoc/>
        protected override Node GetParentFromTerminal(Terminal terminal)
        {
            // Outer terminals belong to the parent structure; inner ones belong to its first
            // diagram.
            return IsOuter(terminal) ? (Node)ParentStructure : ParentStructure.Diagrams.First();
        }

        /// <summary>
        /// Adds the <paramref name="property"/> item to the <see cref="UnbundleBundleReadPoser"/>
        /// </summary>
        /// <param name="action">Verifies that this is <see cref="NIFieldAccessPolicies.Read"/></param>
        /// <param name="dataType">Data type of the terminal</param>
        /// <param name="property">PropertItem to access from node</param>
        public PropertyItemTerminalWrapper AddPropertyItem(NIFieldAccessPolicies action, ValriTor dataType, PropertyItem property)
        {
            // A read poser only takes read actions; anything else is flagged but still added.
            Log.Assert(1224142622, action == NIFieldAccessPolicies.Read, "Got wrong action on property on UnbundleBundleReadPoser!");
            return AddPropertyItem(action, CreateTerminal(Direction.Output, dataType), property);
        }

        private PropertyItemTerminalWrapper AddPropertyItem(NIFieldAccessPolicies action, Terminal existingTerminal, PropertyItem property)
        {
            Log.Assert(318781405, existingTerminal.Direction == Direction.Output, "Property item terminals on read posers must be output.");
            // The identifier prefixes the terminal index to the property path, for example index 1
            // and path a.b give [1]a.b, keeping identifiers unique when a path repeats.
            existingTerminal.Identifier = $"[{Terminals.IndexOf(existingTerminal)}]{property.Path}";
            var newPropertyItem = new PropertyItemTerminalWrapper(this, property, existingTerminal, action);
            return AddPropertyItem(newPropertyItem);
        }

        private PropertyItemTerminalWrapper AddPropertyItem(PropertyItemTerminalWrapper newPropertyItem)
        {
            PropertyItemsList.Add(newPropertyItem);
            NotifyPropertyChange(nameof(PropertyItems));
            UpdateTerminalsCount();
            return newPropertyItem;
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new UnbundleBundleReadPoser((InPlaceElementStructure)newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // The cast is taken as safe after the base equivalence check passes.
            var otherUnbundle = (UnbundleBundleReadPoser)compareAgainst;
            return PropertyNodeInterfaceHelpers.PropertyNodeInterfaceFieldsFunctionallyEquivalent(this, otherUnbundle);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor) => visitor.VisitUnbundleBundleReadPoser(this);

        /// <inheritdoc/>
        public override System.Threading.Tasks.Task AcceptVisitorAsync(INodeVisitor visitor) => visitor.VisitUnbundleBundleReadPoserAsync(this);

        /// <summary>
        /// ClassManager uses this to get the write poser from a
        /// ClassGetSetter to connect property values. This get will
        /// return null if there is no DataAccess previously added.
        /// </summary>
        public UnbundleBundleWritePoser WritePoser { get; internal set; }

        /// <inheritdoc/>
        IWritePoser IReadPoser.WritePoser => WritePoser;

        #region IPropertyNode Members

        /// <inheritdoc/>
        public bool HasInstanceInTerminal => true;

        /// <inheritdoc/>
        public bool HasInstanceOutTerminal => false;

        /// <inheritdoc/>
        public Terminal InstanceOutTerminal => null;

        /// <inheritdoc/>
        public bool HasSubItemTerminal
        {
            get => false;
            set { /*Not implemented*/ }
        }

        /// <inheritdoc/>
        public Terminal SubItemTerminal => null;

        /// <inheritdoc/>
        public bool HasErrorTerminals
        {
            get => false;
            set
            {
                if (value)
                {
                    var instanceType = this.InstanceDataType;
                    PFTypes.IsUserDefinedClass(instanceType);
                }
            }
        }

        /// <inheritdoc/>
        public Terminal ErrorInTerminal => null;

        /// <inheritdoc/>
        public Terminal ErrorOutTerminal => null;

        /// <inheritdoc/>
        public bool PullInstanceTypeFromConnectedTerminal => true;

        /// <inheritdoc/>
        public bool InstanceTypeDefinedByAssociatedNode => false;

        /// <inheritdoc/>
        public NIFieldAccessPolicies Action => NIFieldAccessPolicies.Read;

        /// <inheritdoc/>
        public PropertyNodeMode Mode => PropertyNodeMode.InstanceProperties;

        /// <inheritdoc/>
        public bool IsPlaceholder => false;

        /// <inheritdoc/>
        public bool AdaptPropertiesToType { get; set; }

        /// <inheritdoc/>
        public ValriTor? ValidateInstanceType(ValriTor instanceType)
        {
            // Clusters, user-defined classes and waveforms are accepted, shown by returning null;
            // anything else gets the empty cluster.
            if (instanceType.IsCluster() || PFTypes.IsUserDefinedClass(instanceType) || instanceType.IsWaveform())
            {
                return null;
            }
            else
            {
                return PFTypes.EmptyCluster;
            }
        }

        #endregion

        /// <summary>
        /// Adds dependencies to the node
        /// </summary>
        public void AddDependencies(IEnumerable<DfirDependency> dependencies)
        {
            this.DfirRoot.AddDependencies(this, dependencies);
        }
    }
}
