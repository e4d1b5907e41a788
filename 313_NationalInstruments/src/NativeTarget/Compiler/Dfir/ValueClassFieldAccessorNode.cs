/*
 * Models a DFIR node that reads or writes fields of a value-typed instance. The constructor
 * creates the instance input terminal first and the instance output terminal second, both typed
 * with the instance type. A further terminal is added for each property item, and each item pairs
 * a path and an access action with its terminal. Adding an item clears the cached combined Action,
 * so the next read recomputes it. Changing the instance type, sub-item terminals, error terminals
 * and AdaptPropertiesToType are refused with NotSupportedException. Copying rebuilds the instance
 * and rewraps each property item around the new node's terminals.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Represents a node that can access a class or ring field.
    /// </summary>
    public sealed class ValueClassFieldAccessorNode : Node, IPropertyNode
    {
        #region Factory

        /// <summary>
        /// Factory method
        /// </summary>
        public static ValueClassFieldAccessorNode Create(Diagram owner, PropertyNodeInstance instance)
        {
            // The node stores a new PropertyNodeInstance built from the given instance rather than
            // the given object itself.
            return new ValueClassFieldAccessorNode(owner, instance);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        private ValueClassFieldAccessorNode(Diagram owner, PropertyNodeInstance instance) : base(owner)
        {
            // Validation runs first, so a non-value instance type throws ArgumentException before
            // any terminal exists.
            VerifyInstanceIsValueType(instance);
            Instance = new PropertyNodeInstance(instance);
            // Creation order fixes the indices: the input becomes terminal 0 and the output
            // terminal 1, matching InstanceInTerminalIndex and InstanceOutTerminalIndex.
            CreateTerminal(Direction.Input, InstanceDataType);
            CreateTerminal(Direction.Output, InstanceDataType);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        private ValueClassFieldAccessorNode(Diagram newParentNode, ValueClassFieldAccessorNode accessorToCopy, NodeCopyInfo copyInfo)
            : base(newParentNode, accessorToCopy, copyInfo)
        {
            // Built as a new PropertyNodeInstance from the source node's instance, as the other
            // constructor does.
            Instance = new PropertyNodeInstance(accessorToCopy.Instance);

            // Copy the property items and their terminals
            int propertyItemTerminalIndex = this.PropertyItemsTerminalOffset();
            // The nth source item is paired with the terminal at PropertyItemsTerminalOffset plus
            // n on this node. This assumes the copied terminals keep the source node's order.
            foreach (var propertyItem in accessorToCopy.PropertyItems)
            {
                CopyPropertyItem(Terminals[propertyItemTerminalIndex], propertyItem);
                propertyItemTerminalIndex++;
            }
        }

        #endregion

        #region Method/Node Building

        /// <summary>
        /// A helper method for tests to construct value class accessor nodes. Creates a property item of the
        /// specificed action, type, and path.
        /// </summary>
        public PropertyItemTerminalWrapper AddPropertyItem(NIFieldAccessPolicies action, ValriTor dataType, PropertyPath path)
        {
            // The terminal direction is derived from the action. The item is appended after
            // existing ones, so item order follows terminal order, which the copy constructor
            // depends on.
            var terminal = CreateTerminal(action.GetPropertyItemDirectionFromAction(), dataType);
            var terminalWrapper = new PropertyItemTerminalWrapper(this, new PropertyItem(path), terminal, action);
            return AddPropertyItem(terminalWrapper);
        }
        #endregion

        #region Node

        /// <summary>
        /// The instance whose fields this node accesses.
        /// </summary>
        public PropertyNodeInstance Instance { get; set; }

        /// <inheritdoc cref="IPropertyNode.InstanceDataType"/>
        public ValriTor InstanceDataType
        {
            // The type is read from Instance on every call. Setting it throws
            // NotSupportedException instead.
            get { return Instance.Type; }
            set { throw CreateUnsupportedException("Changing instance data type"); }
        }

        /// <summary>
        /// The owning type of the method containing this node.
        /// </summary>
        public ValriTor CallingScopeDeclaringType
        {
            // Read from this node's DfirRoot on each access rather than stored.
            get { return this.DfirRoot.GetDeclaringType(); }
        }

        /// <summary>
        /// The name of the method containing this node.
        /// </summary>
        public QualifiedName CallingScopeName
        {
            get { return this.DfirRoot.Name.SourceName; }
        }

        #endregion

        #region Property node interface

        /// <inheritdoc cref="IPropertyNode.HasInstanceInTerminal" />
        public bool HasInstanceInTerminal => InstanceInTerminal != null;

        /// <inheritdoc cref="IPropertyNode.HasInstanceOutTerminal" />
        public bool HasInstanceOutTerminal => InstanceOutTerminal != null;

        /// <summary>
        /// Index 0 because the constructor creates the instance input terminal first.
        /// </summary>
        private const int InstanceInTerminalIndex = 0;

        /// <inheritdoc cref="IPropertyNode.InstanceInTerminal"/>
        public Terminal InstanceInTerminal
        {
            get { return Terminals[InstanceInTerminalIndex]; }
        }

        /// <summary>
        /// Index 1 because the instance output terminal is created second.
        /// </summary>
        private const int InstanceOutTerminalIndex = 1;

        /// <inheritdoc cref="IPropertyNode.InstanceOutTerminal"/>
        public Terminal InstanceOutTerminal
        {
            get { return Terminals[InstanceOutTerminalIndex]; }
        }

        /// <inheritdoc cref="IPropertyNode.HasSubItemTerminal" />
        public bool HasSubItemTerminal
        {
            // Sub-item terminals are not offered: the getter reports false and SubItemTerminal is
            // null.
            get { return false; }
            set { throw CreateUnsupportedException("Sub item terminals"); }
        }

        /// <inheritdoc cref="IPropertyNode.SubItemTerminal" />
        public Terminal SubItemTerminal => null;

        /// <inheritdoc cref="IPropertyNode.HasErrorTerminals" />
        public bool HasErrorTerminals
        {
            // Error terminals are not offered: the getter reports false and both error terminals
            // are null.
            get { return false; }
            set { throw CreateUnsupportedException("Error terminals"); }
        }

        /// <inheritdoc cref="IPropertyNode.ErrorInTerminal" />
        public Terminal ErrorInTerminal => null;

        /// <inheritdoc cref="IPropertyNode.ErrorOutTerminal" />
        public Terminal ErrorOutTerminal => null;

        /// <inheritdoc cref="IPropertyNode.PullInstanceTypeFromConnectedTerminal" />
        public bool PullInstanceTypeFromConnectedTerminal => false;

        /// <inheritdoc cref="IPropertyNode.InstanceTypeDefinedByAssociatedNode" />
        public bool InstanceTypeDefinedByAssociatedNode => false;

        /// <summary>
        /// Null means the combined action has to be computed again. AddPropertyItem resets it to
        /// null for every added item.
        /// </summary>
        private NIFieldAccessPolicies? _actionCache;

        /// <inheritdoc cref="IPropertyNode.Action" />
        public NIFieldAccessPolicies Action
        {
            get
            {
                // Computed on first read from the current property items, then reused until
                // another item is added.
                if (_actionCache == null)
                {
                    _actionCache = this.ComputeAction();
                }
                return _actionCache.Value;
            }
        }

        /// <inheritdoc cref="IPropertyNode.Mode" />
        public PropertyNodeMode Mode => Instance.Mode;

        /// <inheritdoc cref="IPropertyNode.PropertyItems" />
        public EnumerableView<PropertyItemTerminalWrapper> PropertyItems
        {
            // A new view is made on each call. Within this class, only the private AddPropertyItem
            // adds to the list, and it also clears the action cache.
            get { return new EnumerableView<PropertyItemTerminalWrapper>(_propertyItems); }
        }

        /// <inheritdoc />
        public bool IsPlaceholder => false;

        /// <inheritdoc/>
        public bool AdaptPropertiesToType
        {
            get { return false; }
            set { throw CreateUnsupportedException("AdaptPropertiesToType"); }
        }

        /// <inheritdoc />
        public ValriTor? ValidateInstanceType(ValriTor instanceType)
        {
            // We don't need to validate, the Node Presenter and the container should be doing it.
            return null;
        }

        /// <inheritdoc />
        public void ToggleHasSubItemTerminal(bool hasSubItemTerminal, ValriTor terminalType)
        {
            throw CreateUnsupportedException("ToggleHasSubItemTerminal");
        }

        /// <inheritdoc/>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            // The cast below assumes the base comparison has already returned false for nodes of
            // another type. If it has not, the cast throws InvalidCastException.
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            var other = (ValueClassFieldAccessorNode)compareAgainst;
            return this.PropertyNodeInterfaceFieldsFunctionallyEquivalent(other);
        }
        #endregion

        #region Node overrides

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The private copy constructor rebuilds the instance and property items against the
            // new node's terminals.
            return new ValueClassFieldAccessorNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Visitors implementing the native target extension get VisitClassFieldAccessor and
            // skip the base dispatch. Any other visitor falls back to the base handling.
            if (visitor is INodeVisitorNativeTargetExtensions visitorExtensions)
            {
                visitorExtensions.VisitClassFieldAccessor(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }
        #endregion

        #region Implementation

        private static NotSupportedException CreateUnsupportedException(string unsupportedItem)
        {
            // Formatted with invariant culture; for example, "Error terminals" gives
            // "ValueClassFieldAccessorNode does not support Error terminals".
            return new NotSupportedException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} does not support {1}",
                nameof(ValueClassFieldAccessorNode), unsupportedItem));
        }

        private static void VerifyInstanceIsValueType(PropertyNodeInstance instance)
        {
            // Any instance type for which IsValueType is false is rejected before the node is
            // built.
            if (!instance.Type.IsValueType())
            {
                throw new ArgumentException(
                    string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} only supports value types for {1}.",
                    nameof(ValueClassFieldAccessorNode), nameof(instance)));
            }
        }

        private readonly List<PropertyItemTerminalWrapper> _propertyItems = new List<PropertyItemTerminalWrapper>();

        private void CopyPropertyItem(Terminal terminal, PropertyItemTerminalWrapper propertyItem)
        {
            // The new wrapper takes the source item's property and action but belongs to this node
            // and the given terminal, so source and copy share no wrapper.
            var propertyItemHost = new PropertyItemTerminalWrapper(this, propertyItem.Property, terminal, propertyItem.Action);
            AddPropertyItem(propertyItemHost);
        }

        private PropertyItemTerminalWrapper AddPropertyItem(PropertyItemTerminalWrapper terminalWrapper)
        {
            // Clearing the cache here keeps Action in step with the item set the next time it is
            // read.
            _actionCache = null;
            _propertyItems.Add(terminalWrapper);
            return terminalWrapper;
        }

        #endregion

        /// <summary>
        /// Add dependencies so refactoring is catching errors
        /// </summary>
        /// <param name="dependencies">Dependencies to add</param>
        public void AddDependencies(IEnumerable<DfirDependency> dependencies)
        {
            // Passes this node along with the dependencies to the containing DfirRoot.
            this.DfirRoot.AddDependencies(this, dependencies);
        }
    }
}
