using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
   /// <summary>
   /// Model node that represents a write poser on an in-place element structure.
   /// </summary>
   public sealed class UnbundleBundleWritePoser : BorderNode, IWritePoser, IPropertyNode
   {
      private PropertyNodeInstance _instance;

      private UnbundleBundleWritePoser(InPlaceElementStructure newParentInPlaceElementStructure, UnbundleBundleWritePoser nodeToCopy, NodeCopyInfo copyInfo)
         : base(newParentInPlaceElementStructure, nodeToCopy, copyInfo)
      {
         // Assigned before InstanceDataType and Instance, because the InstanceDataType setter
         // reads and updates this terminal. The base copy has already cloned the terminals, so the
         // index lookup picks up the matching copy.
         InstanceOutTerminal = Terminals[nodeToCopy.InstanceOutTerminal.Index];
         InstanceDataType = nodeToCopy.InstanceDataType;
         Instance = nodeToCopy.Instance;
         CallingScopeDeclaringType = nodeToCopy.CallingScopeDeclaringType;
         CallingScopeName = nodeToCopy.CallingScopeName;
         // Property item terminals start right after the instance out terminal. Item k is
         // therefore reused from Terminals[1 + k] instead of being created again.
         int outputTerminalsOffset = PropertyItemsTerminalOffset;

         // Copy the property items
         foreach (var itemToCopy in nodeToCopy.PropertyItems)
         {
            CopyPropertyItem(Terminals[outputTerminalsOffset], itemToCopy);
            outputTerminalsOffset++;
         }
         // Terminal counts are refreshed once, after all items are attached, so the border counts
         // match the copied inputs.
         UpdateTerminalsCount();

         Node readPoserCopy;
         // The read poser is relinked only when it was copied in the same operation. Otherwise
         // ReadPoser is left unset on the copy, and calls that delegate to it, such as
         // ValidateInstanceType, depend on it being set later.
         if (copyInfo.TryGetMappingFor(nodeToCopy.ReadPoser, out readPoserCopy))
         {
            ReadPoser = (UnbundleBundleReadPoser)readPoserCopy;
            // The back link keeps the read and write posers pointing at each other within the
            // copied structure.
            ReadPoser.WritePoser = this;
         }
      }

      /// <summary>
      /// Reuses an existing input terminal rather than creating one, so copied terminal indices
      /// stay the same as in the source.
      /// </summary>
      private PropertyItemTerminalWrapper CopyPropertyItem(Terminal existingTerminal, PropertyItemTerminalWrapper itemToCopy)
      {
         // copies the input side of the property item
         var newItem = PropertyItemTerminalWrapper.Copy(this, itemToCopy, existingTerminal);
         return AddPropertyItem(newItem);
      }

      private UnbundleBundleWritePoser(InPlaceElementStructure parentStructure, PropertyNodeInstance instance)
         : base(parentStructure)
      {
         Verifier.VerifyArgumentIsNotNull(parentStructure, nameof(parentStructure));
         // Only the instance out terminal faces outward, and IsOuterInternal and
         // GetParentFromTerminal rely on that.
         Direction = Direction.Output;
         UpdateTerminalsCount();
         // Must exist before Instance is assigned below, because that assignment goes through
         // InstanceDataType, which reads this terminal's type.
         InstanceOutTerminal = CreateTerminal(Direction.Output, "instance");
         // Holds a fresh PropertyNodeInstance built from the argument rather than the argument
         // itself.
         Instance = new PropertyNodeInstance(instance);
         CallingScopeDeclaringType = DeclaringTypeHelper.GetDeclaringType(parentStructure.DfirRoot);
         CallingScopeName = parentStructure.DfirRoot.Name.SourceName;
      }

      /// <summary>
      /// Gets or sets the instance data type which is exposed on the instance out terminal.
      /// </summary>
      public ValriTor InstanceDataType
      {
         get
         {
            return Instance.Type;
         }
         set
         {
            // Compares against the terminal's type, not the stored instance type, so an unchanged
            // value raises no property change notification.
            if (!InstanceOutTerminal.DataType.Equals(value))
            {
               // The type is changed on a local copy and stored back, then pushed to the terminal,
               // so the field and the terminal agree.
               var instance = _instance;
               instance.Type = value;
               _instance = instance;
               InstanceOutTerminal.DataType = value;
               NotifyPropertyChange(nameof(InstanceDataType));
            }
         }
      }

      /// <summary>
      /// Gets the calling scope declaring type.
      /// </summary>
      public ValriTor CallingScopeDeclaringType { get; private set; }

      /// <summary>
      /// Gets the calling scopes name.
      /// </summary>
      public QualifiedName CallingScopeName { get; }

      /// <summary>
      /// Gets or sets the instance data to be used when the property items are kept in synch with the
      /// instance's type from the associated read poser.
      /// </summary>
      public PropertyNodeInstance Instance
      {
         get
         {
            return _instance;
         }
         set
         {
            // The field is set first, and InstanceDataType then syncs the terminal type from it.
            // If the terminal already has that type, only the field changes.
            _instance = value;
            InstanceDataType = value.Type;
         }
      }

      /// <inheritdoc/>
      public void ToggleHasSubItemTerminal(bool hasSubItemTerminal, ValriTor terminalType)
      {
         // Not needed for write poser nodes since they don't have a sub item terminal.
      }

      void UpdateTerminalsCount()
      {
         // Every input terminal counts as one chunk, and all of them sit on the single inner
         // diagram.
         InnerTerminalsPerDiagramCount = NumberOfChunks;
         // The only outer terminal is the instance out terminal.
         OuterTerminalsCount = 1;
      }

      /// <summary>
      /// Gets the instance output terminal
      /// </summary>
      public Terminal InstanceOutTerminal { get; private set; }

      /// <summary>
      /// Gets the number of chunks
      /// </summary>
      public int NumberOfChunks
      {
         get { return InputTerminals.Count; }
      }

      /// <summary>
      /// Creates a <see cref="UnbundleBundleWritePoser"/> instance
      /// </summary> 
      public static UnbundleBundleWritePoser Create(InPlaceElementStructure parentStructure, PropertyNodeInstance instance)
      {
         Verifier.VerifyArgumentIsNotNull(parentStructure, nameof(parentStructure));

         return new UnbundleBundleWritePoser(parentStructure, instance);
      }

      /// <summary>
      /// Adds a chunk. Chunks are used to group property items
      /// where every item from each chunk is consumed
      /// simarltaneously.
      /// </summary>
      public void AddChunk()
      {
         // Chunk terminals are named by their position, for example "c0t", then "c1t".
         CreateTerminal(Direction.Input, $"c{NumberOfChunks}t");
         UpdateTerminalsCount();
         NotifyPropertyChange(nameof(NumberOfChunks));
      }

      /// <summary>
      /// Gets an input terminal
      /// </summary>
      /// <param name="chunk">The chunk to get the terminal from.</param>
      /// <returns>An input terminal of specific chunk</returns>
      public Terminal GetElementInTerminal(int chunk)
      {
         // Valid chunks run from 0 to NumberOfChunks - 1; anything else throws ArgumentOutOfRange.
         Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
         return InputTerminals.ElementAt(chunk);
      }

      /// <inheritdoc/>
      protected override Terminal GetInnerTerminalInternal(int diagramIndex, int terminalIndex)
      {
         // A poser has only one inner diagram, so index 0 is the only one accepted.
         Verifier.Verify(diagramIndex, diagramIndex == 0, ExceptionGenerator.ArgumentOutOfRange, "diagramIndex for a poser node must be 0!");
         return InputTerminals[terminalIndex];
      }

      /// <inheritdoc/>
      protected override Terminal GetOuterTerminalInternal(int terminalIndex)
      {
         return OutputTerminals[terminalIndex];
      }

      /// <inheritdoc/>
      protected override bool IsOuterInternal(Terminal terminal)
      {
         // The write poser currently has only instance out as outer terminal
         return terminal.Direction == Direction.Output;
      }

      /// <inheritdoc/>
      protected override Node GetParentFromTerminal(Terminal terminal)
      {
         if (IsOuter(terminal))
         {
            // This node currently has only instance out as outer terminal
            return ParentStructure;
         }
         // Inner terminals always belong to the structure's first diagram.
         return ParentStructure.Diagrams.First();
      }

      /// <summary>
      /// Used to add property item terminal data. The write poser can have as items.
      /// </summary>
      /// <param name="action"> the action on the poser (in this case always write)</param>
      /// <param name="dataType">the data </param>
      /// <param name="property">the PropertyItem</param>
      /// <returns>The PropertyItemTerminalWrapper on the write poser.</returns>
      /// <remarks>
      /// <inheritdoc/>
      /// </remarks>
      public PropertyItemTerminalWrapper AddPropertyItem(NIFieldAccessPolicies action, ValriTor dataType, PropertyItem property)
      {
         // Write posers only accept write items. Any other action is logged, but the item is still
         // added.
         Log.Assert(119508429u, action == NIFieldAccessPolicies.Write,
            "Got wrong action on property on UnbundleBundleWritePoser!");

         return AddPropertyItem(action, CreateTerminal(Direction.Input, dataType), property);
      }

      private PropertyItemTerminalWrapper AddPropertyItem(NIFieldAccessPolicies action, Terminal existingTerminal, PropertyItem property)
      {
         Log.Assert(3346070254u, existingTerminal.Direction == Direction.Input,
            "Property item terminals on write posers must be input.");
         // The identifier combines the terminal index and the property path, for example
         // "[2]Cluster.Field" for the terminal at index 2.
         existingTerminal.Identifier = $"[{Terminals.IndexOf(existingTerminal)}]{property.Path}";

         var newItem = new PropertyItemTerminalWrapper(this, property, existingTerminal, action);

         return AddPropertyItem(newItem);
      }

      private PropertyItemTerminalWrapper AddPropertyItem(PropertyItemTerminalWrapper newPropertyItem)
      {
         // Items are kept in the order they were added, which the copy constructor relies on when
         // pairing items with terminal indices.
         PropertyItemsList.Add(newPropertyItem);
         NotifyPropertyChange(nameof(PropertyItems));
         UpdateTerminalsCount();
         return newPropertyItem;
      }

      private List<PropertyItemTerminalWrapper> _items;

      /// <inheritdoc/>
      public EnumerableView<PropertyItemTerminalWrapper> PropertyItems => new EnumerableView<PropertyItemTerminalWrapper>(_items);

      private List<PropertyItemTerminalWrapper> PropertyItemsList => _items ??= new List<PropertyItemTerminalWrapper>();

      /// <summary>
      /// Gets the terminal offset of the property items.
      /// </summary>
      public int PropertyItemsTerminalOffset => 1;

      /// <inheritdoc/>
      public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
      {
         if (!base.IsFunctionallyEquivalentTo(compareAgainst))
         {
            return false;
         }

         // The base comparison has already passed at this point, and the cast assumes that pass
         // means compareAgainst is a write poser.
         var other = (UnbundleBundleWritePoser)compareAgainst;
         return PropertyNodeInterfaceHelpers.PropertyNodeInterfaceFieldsFunctionallyEquivalent(this, other);
      }

      /// <inheritdoc/>
      protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         return new UnbundleBundleWritePoser((InPlaceElementStructure)newParentNode, this, copyInfo);
      }

      /// <inheritdoc/>
      public Terminal InstanceInTerminal => null;

      /// <inheritdoc/>
      public bool HasInstanceInTerminal => false;

      /// <inheritdoc/>
      public bool HasInstanceOutTerminal => true;

      /// <inheritdoc/>
      public bool HasSubItemTerminal { get => false; set { } }

      /// <inheritdoc/>
      public Terminal SubItemTerminal => null;

      /// <inheritdoc/>
      public bool HasErrorTerminals { get => false; set { if (value) { _ = PFTypes.IsUserDefinedClass(InstanceDataType); } } }

      /// <inheritdoc/>
      public Terminal ErrorInTerminal => null;

      /// <inheritdoc/>
      public Terminal ErrorOutTerminal => null;

      /// <inheritdoc/>
      public bool PullInstanceTypeFromConnectedTerminal => true;

      /// <inheritdoc/>
      public bool InstanceTypeDefinedByAssociatedNode => true;

      /// <inheritdoc/>
      public NIFieldAccessPolicies Action => NIFieldAccessPolicies.Write;

      /// <inheritdoc/>
      public PropertyNodeMode Mode => PropertyNodeMode.InstanceProperties;

      /// <inheritdoc/>
      public bool IsPlaceholder => false;

      /// <inheritdoc/>
      public bool AdaptPropertiesToType { get; set; }

      /// <inheritdoc/>
      public ValriTor? ValidateInstanceType(ValriTor instanceType)
      {
         // Validation is delegated so the read and write posers accept the same instance types.
         return ReadPoser.ValidateInstanceType(instanceType);
      }

      /// <inheritdoc/>
      public void AddDependencies(IEnumerable<DfirDependency> dependencies)
      {
         DfirRoot.AddDependencies(this, dependencies);
      }

      /// <summary>
      /// Gets or sets the <see cref="IReadPoser" /> associated with this node.
      /// </summary>
      /// <remarks>Should not be used externally.</remarks>
      public UnbundleBundleReadPoser ReadPoser { get; internal set; }

      IReadPoser IWritePoser.ReadPoser => ReadPoser;

      /// <inheritdoc/>
      public override RuntimeBehaviorFlags RuntimeBehavior
      {
         get
         {
            return RuntimeBehaviorFlags.IsYielding | RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;
         }
      }

      /// <inheritdoc/>
      public override void AcceptVisitor(INodeVisitor visitor)
      {
         visitor.VisitUnbundleBundleWritePoser(this);
      }

      /// <inheritdoc/>
      public override System.Threading.Tasks.Task AcceptVisitorAsync(INodeVisitor visitor)
      {
         return visitor.VisitUnbundleBundleWritePoserAsync(this);
      }
   }
}
