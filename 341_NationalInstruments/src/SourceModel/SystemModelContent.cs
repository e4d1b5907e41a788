namespace NationalInstruments.SourceModel
{
    #region Using Directives
    using Composition;
    using Core;
    using DataTypes;
    using DynamicProperties;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using SourceModel.Persistence;
    #endregion Using Directives
    
    /// <summary>
    /// The base class for all source model content objects.
    /// </summary>
    internal abstract class SystemModelContent : SystemModelContentBase, ISystemModelContent, IDataTypeReferenceOwner
    {
        /// <summary>
        /// Static members
        /// </summary>
        public static readonly PropertySymbol PrototypesProperty = Element.ExposeStaticProperty<SystemModelContent>(
            PrototypesPropertyName,
            owner => owner._prototypes,
            (owner, value) => owner._prototypes = (ContentCollection<SystemModelContent>)value,
            SystemModelCollectionSerializer<SystemModelContent>.Instance,
            null, PropertySymbolAttributes.CoreIgnore);
        public static readonly PropertySymbol DerivativesProperty = Element.ExposeStaticProperty<SystemModelContent>(
            DerivativesPropertyName,
            owner => owner._derivatives,
            (owner, value) => owner._derivatives = (ContentCollection<SystemModelContent>)value,
            SystemModelCollectionSerializer<SystemModelContent>.Instance,
            null, PropertySymbolAttributes.CoreIgnore);

        /// <summary>
        /// Constants for properties
        /// </summary>
        public const string NamePropertyName = "Name";
        public const string PrototypesPropertyName = "Prototypes";
        public const string DerivativesPropertyName = "Derivatives";

        /// <summary>
        /// Post-parse fixup name for establishing derivative relationships
        /// </summary>
        public const string PostParseFixupName = "NationalInstruments.Restricted.SourceModel.SystemModelContentPostParseFixup";
                
        /// <summary>
        /// Protected constructor
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="kind">The kind.</param>
        protected SystemModelContent(string name, KindInfo kind)
            :this(name, kind, false)
        {
        }

        /// <summary>
        /// Protected constructor
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="kind">The kind.</param>
        /// <param name="forCreate">true for create; false otherwise</param>
        protected SystemModelContent(string name, KindInfo kind, bool forCreate)
        {
            // Abstract kinds are accepted only when forCreate is true.
            Log.Assert(1351531500, forCreate || !kind.IsAbstract, "Cannot not instantiate with abstract kind.");
            Kind = kind;
            Name = name;

            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Gets the element parent that provides serialization context for this element.
        /// </summary>
        public abstract IProcess Parent { get; }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                return this._components;
            }
        }

        /// <summary>
        /// Gets the content objects from the tree representing this object and
        /// all objects derived from it in the derivative chain.
        /// </summary>
        public abstract IEnumerable<ISystemModelContent> GetSelfAndDescendantContent(Func<ISystemModelContent, bool> includeDescendants);

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Collects the namespaces of local values, the kind, the serialization root and the prototype chain.
                var namespaces = new HashSet<string>();
                BuildParsableNamespaceVersionCompatibilityRecursive(ref namespaces);
                return namespaces.Select(ns => new ParsableNamespaceVersionCompatibility(ns, NamespaceSchema.VersionZero));
            }
        }

        /// <summary>
        /// The set is passed down the prototype chain so namespaces used by inherited values are
        /// collected too. A prototype reached by two paths is visited twice, but the HashSet keeps
        /// each namespace once.
        /// </summary>
        private void BuildParsableNamespaceVersionCompatibilityRecursive(ref HashSet<string> namespaces)
        {
            foreach (var localValue in LocalDynamicValues)
            {
                namespaces.Add(localValue.Key.FullyQualifiedName.NamespaceName);
            }

            // Add kind
            namespaces.Add(Kind.Name.NamespaceName);

            // Add namespaces from tree.
            var root = GetFirstAncestorOfType<ISerializationRoot>();
            if (root != null)
            {
                namespaces.AddRange(root.GetNamespacesForSerialization(this));
            }

            // Traverse prototype chain.
            foreach (var prototype in Prototypes)
            {
                prototype.BuildParsableNamespaceVersionCompatibilityRecursive(ref namespaces);
            }
        }

        /// <summary>
        /// Traverses the <see cref="SystemModelContent"/> depth-first starting from this element, including this element.
        /// </summary>
        /// <param name="predicate">The predicate that determines whether to include an element.</param>
        /// <param name="prefilter">A flag indicating whether the predicate is applied before the element is returned.</param>
        public virtual IEnumerable<SystemModelContent> Traverse(Func<SystemModelContent, bool> predicate, bool prefilter)
        {
            // Iterative depth-first walk. Children are pushed in reverse so they are popped, and
            // yielded, in their original order.
            var stack = new Stack<SystemModelContent>();
            stack.Push(this);
            while (stack.Count > 0)
            {
                var content = stack.Pop();
                // When an item fails the predicate, its children are never visited. prefilter only
                // decides whether that failing item is still yielded itself.
                bool filter = !predicate(content);
                if (!filter || !prefilter)
                {
                    yield return content;
                }

                if (!filter)
                {
                    stack.PushRange(content.Components.Reverse().OfType<SystemModelContent>());
                }
            }
        }

        /// <summary>
        /// Gets the name of the content.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the name used for aliasing this content in the graph.
        /// </summary>
        public string AliasName { get { return GetValue(SystemModel.Symbols.AliasName); } }

        /// <summary>
        /// Gets the kind of this content.
        /// </summary>
        public KindInfo Kind { get; private set; }

        /// <summary>
        /// Gets the tree that owns this object.
        /// </summary>
        public ITree Tree
        {
            get
            {
                if (Parent == null)
                {
                    // Content without a parent is expected to be owned directly by a Tree; any
                    // other owner makes this cast throw.
                    return (SourceModel.Tree)Owner;
                }

                return Parent.Tree;
            }
        }

        /// <summary>
        /// Attempts to get the value of the property using the specified symbol without
        /// validating that it exists in the kind.
        /// </summary>
        /// <param name="symbol">The property symbol.</param>
        /// <param name="value">The property value.</param>
        /// <returns>True if the value was found or false otherwise.</returns>
        /// <remarks>
        /// Values can be set on content without the existence of the property in the kind. This allows for content to be
        /// created prior to the loading of kind libraries without large performance penalties.
        ///
        /// This method should only be used in cases where it is not clear which content a value was retrieved from and this content may
        /// not have the same kind as the symbol derives from.
        ///
        /// In cases where the source and content are known, such as via a steering interface, prefer <see cref="TryGetValue{T}(DynamicPropertySymbol{T}, out T)"/>
        /// </remarks>
        public bool TryGetValueUnsafe<T>(DynamicPropertySymbol symbol, out T value)
        {
            bool found = TryGetLocalValueUnsafe(symbol, out value);
            // Fast paths. A local value always wins, and an item with no prototypes has nothing to
            // inherit.
            if (found || PrototypeCount == 0)
            {
                return found;
            }

            // With a single prototype, the chain is linear and can be followed directly without
            // building discovery numbers.
            if (PrototypeCount == 1)
            {
                return _prototypes[0].TryGetValueUnsafe(symbol, out value);
            }

            // With two or more prototypes a plain depth-first search could reach a shared ancestor
            // before one of its derivatives and return the wrong value, so the ordered
            // multiple-inheritance search is used instead.
            int time = 0;
            var discoveryTimes = new Dictionary<SystemModelContent, int>();
            ConstructDiscoveryTimes(discoveryTimes, ref time);
            return TryGetValueWithMultipleInheritance(discoveryTimes, symbol, out value);
        }

        private int PrototypeCount
        {
            get { return _prototypes?.Count ?? 0; }
        }

        /// <summary>
        /// Attempts to get the value of the specified typed dynamic property.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <param name="symbol">The property symbol.</param>
        /// <param name="value">The property value.</param>
        /// <returns>True if the property is set or false otherwise.</returns>
        public bool TryGetValue<T>(DynamicPropertySymbol<T> symbol, out T value)
        {
            return TryGetValueUnsafe(symbol, out value);
        }

        /// <summary>
        /// Gets the value of the property using the specified symbol without
        /// validating that it exists in the kind.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <param name="symbol">The property symbol.</param>
        /// <returns>The property value.</returns>
        /// <remarks>
        /// Values can be set on content without the existence of the property in the kind. This allows for content to be
        /// created prior to the loading of kind libraries without large performance penalties.
        ///
        /// This method should only be used in cases where it is not clear which content a value was retrieved from and this content may
        /// not have the same kind as the symbol derives from.
        ///
        /// In cases where the source and content are known, such as via a steering interface, prefer <see cref="TryGetValue{T}(DynamicPropertySymbol{T}, out T)"/>
        /// </remarks>
        public T GetValueUnsafe<T>(DynamicPropertySymbol symbol)
        {
            T value;
            if (!TryGetValueUnsafe(symbol, out value))
            {
                throw new ArgumentException("Value not found.");
            }

            return value;
        }

        /// <summary>
        /// Gets the value of the current property.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <param name="symbol">The property symbol.</param>
        /// <returns>The property value.</returns>
        public T GetValue<T>(DynamicPropertySymbol<T> symbol)
        {
            return GetValueUnsafe<T>(symbol);
        }

        /// <summary>
        /// Gets whether the value is set.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <param name="symbol">The property symbol.</param>
        /// <returns>True if the value is set or false otherwise.</returns>
        public bool IsValueSet<T>(DynamicPropertySymbol<T> symbol)
        {
            T unusedValue;
            return TryGetValue(symbol, out unusedValue);
        }

        /// <summary>
        /// Checks the property value using the specified predicate.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <param name="symbol">The symbol.</param>
        /// <param name="predicate">The predicate.</param>
        /// <returns>True if the property is set and the predicate is true or false otherwise.</returns>
        public bool CheckValue<T>(DynamicPropertySymbol<T> symbol, Func<T, bool> predicate)
        {
            T value;
            return TryGetValue(symbol, out value) && predicate(value);
        }

        /// <summary>
        /// Gets all values, local and inherited.
        /// </summary>
        /// <remarks>
        /// The enumeration is ordered such that values from ancestor content are first and the duplicate
        /// values are included only once in local chain order.
        /// </remarks>
        public IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> Values
        {
            get
            {
                var identifiers = new HashSet<DynamicPropertySymbol>();
                foreach (var pair in GetValuesHelper(null, identifiers))
                {
                    yield return pair;
                }
            }
        }

        /// <summary>
        /// Attempts to get a locally set property value using the specified symbol without
        /// validating that it exists in the kind.
        /// </summary>
        /// <param name="symbol">The property symbol.</param>
        /// <param name="value">The property value.</param>
        /// <returns>True if the local property is set or false otherwise.</returns>
        /// <remarks>
        /// Values can be set on content without the existence of the property in the kind. This allows for content to be
        /// created prior to the loading of kind libraries without large performance penalties.
        ///
        /// This method should only be used in cases where it is not clear which content a value was retrieved from and this content may
        /// not have the same kind as the symbol derives from.
        ///
        /// In cases where the source and content are known, such as via a steering interface, prefer <see cref="TryGetLocalValue{T}(DynamicPropertySymbol{T}, out T)"/>
        /// </remarks>
        public bool TryGetLocalValueUnsafe<T>(DynamicPropertySymbol symbol, out T value)
        {
            object objectValue;
            if (_localValues != null && _localValues.TryGetValue(symbol, out objectValue))
            {
                value = (T)objectValue;
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Attempts to get a locally set property value.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <param name="symbol">The property symbol.</param>
        /// <param name="value">The property value.</param>
        /// <returns>True if the property is set locally or false otherwise.</returns>
        public bool TryGetLocalValue<T>(DynamicPropertySymbol<T> symbol, out T value)
        {
            return TryGetLocalValueUnsafe(symbol, out value);
        }

        /// <summary>
        /// Gets the local property value.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <param name="symbol">The property symbol.</param>
        /// <returns>The property value.</returns>
        public T GetLocalValue<T>(DynamicPropertySymbol<T> symbol)
        {
            T value;
            if (!TryGetLocalValue(symbol, out value))
            {
                throw new ArgumentException("Value not found.");
            }

            return value;
        }

        /// <summary>
        /// Gets whether the local value is set.
        /// </summary>
        public bool IsLocalValueSet(DynamicPropertySymbol symbol)
        {
            return _localValues?.ContainsKey(symbol) ?? false;
        }

        /// <summary>
        /// Sets the value of the current property without
        /// validating that it exists in the kind.
        /// </summary>
        /// <param name="symbol">The property symbol.</param>
        /// <param name="value">The property value.</param>
        /// <remarks>
        /// Values can be set on content without the existence of the property in the kind. This allows for content to be
        /// created prior to the loading of kind libraries without large performance penalties.
        ///
        /// This method should only be used in cases where it is not clear which content a value was retrieved from and this content may
        /// not have the same kind as the symbol derives from.
        ///
        /// In cases where the source and content are known, such as via a steering interface, prefer <see cref="SetValue{T}(DynamicPropertySymbol{T}, T)"/>
        /// </remarks>
        public void SetValueUnsafe(DynamicPropertySymbol symbol, object value)
        {
            if (_isPropertiesReadOnly)
            {
                throw new InvalidOperationException("Tried to set the value on read-only content.");
            }

            // The value dictionary is created on the first write. Readers treat null as "no local
            // values".
            if (_localValues == null)
            {
                _localValues = new Dictionary<DynamicPropertySymbol, object>();
            }

            object oldLocalValue;
            bool hasLocalValue = _localValues.TryGetValue(symbol, out oldLocalValue);
            // A sealed symbol can be set only once on a given item. Setting it again, even to the
            // same value, throws.
            if (hasLocalValue && symbol.IsSealed)
            {
                throw new InvalidOperationException("Tried to set the value of a read-only property after it was set.");
            }

            // The effective (possibly inherited) old value is looked up only when there is no
            // local value. If a local value exists, it was already the effective value, so it is
            // captured through oldLocalValue instead.
            object oldEffectiveValue = null;
            var hasEffectiveValue = false;
            if (!hasLocalValue)
            {
                hasEffectiveValue = TryGetValueUnsafe(symbol, out oldEffectiveValue);
            }

            _localValues[symbol] = value;

            DynamicPropertyChangeType localValueChangeType = hasLocalValue
                ? DynamicPropertyChangeType.Set
                : DynamicPropertyChangeType.Add;
            // To this item's local store the change is Add when no local value existed. For
            // derived views it is Set whenever any value was already visible, including one
            // inherited from a prototype.
            DynamicPropertyChangeType ancestorValueChangeType = (hasLocalValue || hasEffectiveValue)
                ? DynamicPropertyChangeType.Set
                : DynamicPropertyChangeType.Add;
            var updateRecord = new SymbolValueUpdate(symbol, oldLocalValue, value, oldEffectiveValue, localValueChangeType, ancestorValueChangeType);
            var transaction = new DynamicPropertyTransactionItem(this, o => ((SystemModelContent)o)._localValues, updateRecord);
            RecordTransactionAndPropagateOnDerivation(transaction);
        }

        /// <summary>
        /// Records the change on the target, then repeats it on each derivative that has no local
        /// value for the symbol, recursing down the chain. A derivative with a local value shadows
        /// the change, so neither it nor anything below it is notified through that path.
        /// </summary>
        private void RecordTransactionAndPropagateOnDerivation(DynamicPropertyTransactionItem transaction)
        {
            var target = (SystemModelContent)transaction.TargetElement;
            target.TransactionRecruiter.EnlistTransactionItem(transaction);
            foreach (var derivative in target.Derivatives.Where(x => !x.IsLocalValueSet(transaction.SymbolValueUpdate.Symbol)))
            {
                RecordTransactionAndPropagateOnDerivation(transaction.PropagateTransaction(derivative));
            }
        }

        /// <summary>
        /// Sets the value of the current property.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <param name="symbol">The property symbol.</param>
        /// <param name="value">The property value.</param>
        public void SetValue<T>(DynamicPropertySymbol<T> symbol, T value)
        {
            SetValueUnsafe(symbol, value);
        }

        /// <summary>
        /// Adds a prototype to the end of the prototype list.
        /// </summary>
        /// <param name="prototype">The prototype to add.</param>
        /// <remarks>
        /// A check is not made to ensure that the prototype has the same kind or
        /// a kind that derives from the kind of this object.
        /// </remarks>
        public void AddPrototype(SystemModelContent prototype)
        {
            InsertPrototype(PrototypeCount, prototype);
        }

        /// <summary>
        /// Removes a prototype from the prototype list.
        /// </summary>
        /// <param name="prototype">The prototype to remove.</param>
        public bool RemovePrototype(SystemModelContent prototype)
        {
            if (_prototypes != null && _prototypes.Remove(prototype))
            {
                // The reverse link is removed only when the forward link existed.
                prototype._derivatives?.Remove(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inserts a prototype at a specific position in the prototype list.
        /// </summary>
        /// <param name="index">The position in the prototype list to add the prototype.</param>
        /// <param name="prototype">The prototype to add.</param>
        /// <remarks>
        /// The index specified does not set the relative precedent, instead it sets a list index
        /// that is used to locate other prototypes.  This value may change as the list modified.
        ///
        /// A check is not made to ensure that the prototype has the same kind or
        /// a kind that derives from the kind of this object.
        /// </remarks>
        public void InsertPrototype(int index, SystemModelContent prototype)
        {
            // The prototype list is created on first use.
            if (_prototypes == null)
            {
                _prototypes = ContentCollection<SystemModelContent>.Create(this, PrototypesProperty, true);
            }

            // A prototype gets a derivatives list only if it has none yet and its serialization
            // root, if any, allows derivative chains. When the list is not created, the link is
            // one-way and value changes on the prototype are not pushed to this item.
            if (prototype._derivatives == null)
            {
                var root = prototype.GetFirstAncestorOfType<ISerializationRoot>();
                if (root == null || !root.DoNotSetupDerivativeChain(prototype))
                {
                    prototype._derivatives = ContentCollection<SystemModelContent>.Create(prototype, DerivativesProperty, true);
                }
            }

            _prototypes.Insert(index, prototype);
            // The link in both directions is kept in step: this item lists the prototype, and the
            // prototype lists this item when it tracks derivatives.
            prototype._derivatives?.Add(this);
        }

        /// <summary>
        /// Gets an enumerable set of the local dynamic properties.
        /// </summary>
        public IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> LocalDynamicValues
        {
            get { return (IEnumerable<KeyValuePair<DynamicPropertySymbol, object>>)_localValues ?? Enumerable.Empty<KeyValuePair<DynamicPropertySymbol, object>>(); }
        }

        /// <summary>
        /// Gets an enumerable set of prototypes for this content instance.
        /// </summary>
        public IEnumerable<SystemModelContent> Prototypes
        {
            get { return (IEnumerable<SystemModelContent>)_prototypes ?? Enumerable.Empty<SystemModelContent>(); }
        }

        /// <summary>
        /// Gets an enumerable set of derivatives for this content instance.
        /// </summary>
        public IEnumerable<SystemModelContent> Derivatives
        {
            get { return (IEnumerable<SystemModelContent>)_derivatives ?? Enumerable.Empty<SystemModelContent>(); }
        }

        /// <inheritdoc />
        public override bool TrySetValue(PropertySymbol symbol, object value)
        {
            var dynamicProperty = symbol as DynamicPropertySymbol;
            if (dynamicProperty != null)
            {
                SetValueUnsafe(dynamicProperty, value);
                return true;
            }
            else
            {
                return base.TrySetValue(symbol, value);
            }
        }

        /// <inheritdoc />
        public override bool TryGetValue(PropertySymbol symbol, out object value)
        {
            var dynamicProperty = symbol as DynamicPropertySymbol;
            if (dynamicProperty != null)
            {
                return TryGetValueUnsafe(dynamicProperty, out value);
            }
            else
            {
                return base.TryGetValue(symbol, out value);
            }
        }

        /// <inheritdoc />
        public override void ClearValue(PropertySymbol symbol)
        {
            var dynamicPropertySymbol = symbol as DynamicPropertySymbol;
            if (dynamicPropertySymbol != null)
            {
                if (_isPropertiesReadOnly)
                {
                    throw new InvalidOperationException("Tried to clear value on read-only content.");
                }

                object valueToClear;
                // Clearing a symbol that has no local value does nothing and records no
                // transaction.
                if (_localValues != null && _localValues.TryGetValue(dynamicPropertySymbol, out valueToClear))
                {
                    _localValues.Remove(dynamicPropertySymbol);

                    bool found;
                    object effectiveValue;
                    // After removing the local value, look up the value that is now inherited. If
                    // one exists, derived views see a Set to it; otherwise they see a Remove.
                    found = TryGetValueUnsafe(dynamicPropertySymbol, out effectiveValue);

                    var updateRecord = new SymbolValueUpdate(dynamicPropertySymbol, valueToClear, null, effectiveValue, DynamicPropertyChangeType.Clear, found ?
                                                                DynamicPropertyChangeType.Set :
                                                                DynamicPropertyChangeType.Remove);
                    var transaction = new DynamicPropertyTransactionItem(this, o => ((SystemModelContent)o)._localValues, updateRecord);
                    RecordTransactionAndPropagateOnDerivation(transaction);
                }
            }
            else
            {
                base.ClearValue(symbol);
            }
        }

        /// <inheritdoc />
        public override bool IsSet(PropertySymbol symbol)
        {
            var dynamicPropertySymbol = symbol as DynamicPropertySymbol;
            if (dynamicPropertySymbol != null)
            {
                // Dynamic properties count as set only when they are set locally; inherited values
                // are ignored here.
                return IsLocalValueSet(dynamicPropertySymbol);
            }
            else
            {
                return base.IsSet(symbol);
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> AllSetPropertyValues
        {
            get
            {
                // Only local dynamic values are listed here, not inherited ones, so the result
                // matches what IsSet reports.
                return base.AllSetPropertyValues.Concat(
                    from kvp in LocalDynamicValues
                    select new KeyValuePair<PropertySymbol, object>(kvp.Key, kvp.Value));
            }
        }

        /// <inheritdoc/>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            var dynamicSymbol = symbol as DynamicPropertySymbol;
            if (dynamicSymbol != null)
            {
                var ccp = dynamicSymbol as DynamicPropertySymbol<ValriTor>;
                if (ccp != null)
                {
                    SetValue(ccp, dataType);
                }
                else
                {
                    throw new NotSupportedException("Support for specifying data-type using another symbol is not yet implemented");
                }
            }
            else
            {
                throw new ArgumentException("symbol not found.");
            }
        }

        /// <inheritdoc/>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            var dynamicSymbol = symbol as DynamicPropertySymbol;
            var niCCPSymbol = symbol as DynamicPropertySymbol<ValriTor>;
            if (niCCPSymbol != null)
            {
                ValriTor value;
                if (TryGetValue(niCCPSymbol, out value))
                {
                    return value;
                }
            }

            if (dynamicSymbol != null)
            {
                // When the symbol is not an ValriTor symbol, or its value is not set, the data type
                // comes from the first registered service that returns a value that is not unset.
                ValriTor value = QueryService<IPropertySymbolDataTypeService>().Select(service => service.GetDataType(this, dynamicSymbol)).FirstOrDefault(type => !type.IsUnset());
                if (!value.IsUnset())
                {
                    return value;
                }
            }

            throw new ArgumentException("value not found.");
        }

        /// <summary>
        /// Gets the content objects from the tree representing this object and
        /// all objects derived from it.
        /// </summary>
        public virtual IEnumerable<ISystemModelContent> SelfAndDescendantContent
        {
            get { return GetSelfAndDescendantContent(content => true); }
        }

        /// <summary>
        /// Gets the content related to the containment hierarchy.
        /// </summary>
        public IEnumerable<ISystemModelContent> AncestorContent
        {
            get
            {
                return this.GetAncestors().OfType<ISystemModelContent>();
            }
        }

        /// <summary>
        /// Gets this node as well as ancestor content.
        /// </summary>
        public IEnumerable<ISystemModelContent> SelfAndAncestorContent
        {
            get
            {
                return new ISystemModelContent[] { this }.Concat(AncestorContent);
            }
        }


        /// <inheritdoc/>
        ContentId ISystemModelContent.Identifier => base.Identifier;

        /// <summary>
        /// Return the curator found either on an ancestor of this element, or alternately from a
        /// compose host export.
        /// </summary>
        public ICurator Curator
        {
            get
            {
                // The curator is looked up once and cached. A null result is not cached, so the
                // lookup is repeated until it succeeds.
                if (_curator == null)
                {
                    ICompositionHost compositionHost = Host;

                    if (compositionHost == null)
                    {
                        compositionHost = this.GetFirstAncestorOfType<IHostContainer>()?.Host;
                    }
                    _curator = compositionHost?.GetSharedExportedValue<ICurator>();
                }

                return _curator;
            }
        }

        /// <summary>
        /// Internally clones the given content using the given dictionary to map
        /// originals to copies.
        /// </summary>
        /// <param name="depthFirstTraversal">A traversal of the content items to clone in depth-first order.</param>
        /// <param name="link">If true, the clone will be a direct derivative.</param>
        /// <param name="renameDictionary">The optional dictionary indicating names to use for cloned objects.</param>
        /// <param name="symbolCopySelector">An optional delegate that can indicate which symbols were set to be copied from the original to the clone.</param>
        protected internal IDictionary<SystemModelContent, SystemModelContent> CloneContentInternal(IEnumerable<ISystemModelContent> depthFirstTraversal, bool link, IReadOnlyDictionary<ISystemModelContent, string> renameDictionary, SymbolCopySelector symbolCopySelector)
        {
            // Clone the list of objects. First, we need to clone
            // processes, then we can clone anything else in the sublist. 
            // The clone of a child object then needs to be added to the clone
            // of its parent.
            var processesAndOthers = depthFirstTraversal.Cast<SystemModelContent>()
                .GroupBy(content => content is IChannel).ToList();
            var cloneMap = new Dictionary<SystemModelContent, SystemModelContent>();

            var processes = processesAndOthers.FirstOrDefault(x => !x.Key);
            foreach (var process in (processes ?? Enumerable.Empty<SystemModelContent>()).OfType<Process>())
            {
                var clone = process.CreateNewInstance(FindCloneName(process, renameDictionary));
                // The process's values are copied before it enters cloneMap and before its ports
                // are cloned. A port's parent is looked up in cloneMap, so a port whose parent is
                // not yet in the map is attached to this item instead.
                process.CloneInto(clone, link, cloneMap, symbolCopySelector);
                cloneMap.Add(process, clone);
                foreach (var port in process.Ports)
                {
                    CreateClone(link, cloneMap, (SystemModelContent)port, FindCloneName(port, renameDictionary));
                }

                SystemModelContent parent;
                // An item whose parent was not cloned in this call is attached to this item. The
                // input must be depth-first so that parents are mapped before their children.
                if (process.Parent == null || !cloneMap.TryGetValue((Process)process.Parent, out parent))
                {
                    parent = this;
                }

                parent.AddClonedChild(clone);
            }

            var remainingItems = processesAndOthers.FirstOrDefault(x => x.Key);
            foreach (var content in remainingItems ?? Enumerable.Empty<SystemModelContent>())
            {
                CreateClone(link, cloneMap, content, FindCloneName(content, renameDictionary));
            }

            return cloneMap;
        }

        private void CreateClone(bool link, Dictionary<SystemModelContent, SystemModelContent> originalToCloneMap, SystemModelContent original, string name)
        {
            var clone = original.CreateNewInstance(name);
            SystemModelContent parent;
            // Throws InvalidCastException when the parent of a cloned item is not a Process.
            if (original.Parent == null || !originalToCloneMap.TryGetValue((Process)original.Parent, out parent))
            {
                parent = this;
            }

            parent.AddClonedChild(clone);
            original.CloneInto(clone, link, originalToCloneMap, null);
            originalToCloneMap.Add(original, clone);
        }

        private string FindCloneName(ISystemModelContent original, IReadOnlyDictionary<ISystemModelContent, string> renameDictionary)
        {
            string newName = null;
            if (renameDictionary != null)
            {
                renameDictionary.TryGetValue(original, out newName);
            }

            return newName;
        }

        /// <summary>
        /// Creates an instance of this object with the given name.
        /// </summary>
        /// <param name="name">The name of the new object.</param>
        protected abstract SystemModelContent CreateNewInstance(string name);

        /// <summary>
        /// Adds the cloned child to this instance.
        /// </summary>
        /// <param name="child">The cloned child.</param>
        protected abstract void AddClonedChild(SystemModelContent child);

        /// <summary>
        /// Clones this content into the clone, possibly using the mapping table.
        /// </summary>
        /// <param name="clone">The clone.</param>
        /// <param name="link">if if true specifies a direct link, otherwise the values
        /// and any prototypes are just copied.</param>
        /// <param name="originalToCloneMap">The original to clone map.</param>
        /// <param name="symbolCopySelector">An optional delegate that can indicate which symbols were set to be copied from the original to the clone.</param>
        protected virtual void CloneInto(SystemModelContent clone, bool link, Dictionary<SystemModelContent, SystemModelContent> originalToCloneMap, SymbolCopySelector symbolCopySelector)
        {
            if (link)
            {
                // A linked clone takes the original as its only new prototype and inherits all of
                // its values. An unlinked clone copies the original's prototypes and its local
                // values, or only the selected symbols when a selector is given.
                clone.AddPrototype(this);
            }
            else
            {
                foreach (var prototype in Prototypes)
                {
                    clone.AddPrototype(prototype);
                }

                var symbolsToCopy = symbolCopySelector?.Invoke(this);
                foreach (var dynamicValue in symbolsToCopy != null
                                             ? LocalDynamicValues.Where(kvp => symbolsToCopy.Contains(kvp.Key))
                                             : LocalDynamicValues)
                {
                    clone.SetValueUnsafe(dynamicValue.Key, dynamicValue.Value);
                }
            }
        }

        /// <summary>
        /// Yields local values first, then inherited ones. A symbol already in marks is skipped, so
        /// the nearest setting of each symbol wins and each symbol appears only once. Passing null
        /// for discoveryTimes means "not yet computed": the numbers are built lazily, and only when
        /// there are two or more prototypes.
        /// </summary>
        private IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> GetValuesHelper(Dictionary<SystemModelContent, int> discoveryTimes, HashSet<DynamicPropertySymbol> marks)
        {
            foreach (var pair in LocalDynamicValues)
            {
                if (!marks.Contains(pair.Key))
                {
                    marks.Add(pair.Key);
                    yield return pair;
                }
            }

            if (PrototypeCount == 0)
            {
                yield break;
            }

            // Discovery numbers are computed once, at the first item that has several prototypes,
            // and then reused for the whole recursion below it.
            if (discoveryTimes == null)
            {
                if (PrototypeCount == 1)
                {
                    // If we are done with the discovery times and
                    // there is only one prototype, there is no
                    // need to push the discovery stack further
                    foreach (var pair in _prototypes[0].GetValuesHelper(null, marks))
                    {
                        yield return pair;
                    }

                    yield break;
                }

                int time = 0;
                discoveryTimes = new Dictionary<SystemModelContent, int>();
                ConstructDiscoveryTimes(discoveryTimes, ref time);
            }

            foreach (var pair in GetValuesWithMultipleInheritance(discoveryTimes, marks))
            {
                yield return pair;
            }
        }

        /// <summary>
        /// Enumerates inherited values with the same ordering rule as
        /// TryGetValueWithMultipleInheritance. Each prototype is followed only if its discovery
        /// number is greater than this item's, so a shared ancestor contributes after all of its
        /// derivatives have.
        /// </summary>
        private IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> GetValuesWithMultipleInheritance(Dictionary<SystemModelContent, int> discoveryTimes, HashSet<DynamicPropertySymbol> marks)
        {
            int time = discoveryTimes[this];

            foreach (var prototype in Prototypes)
            {
                if (time < discoveryTimes[prototype])
                {
                    foreach (var pair in prototype.GetValuesHelper(discoveryTimes, marks))
                    {
                        yield return pair;
                    }
                }
            }
        }

        /// <summary>
        /// Numbers this item and every prototype reachable from it in depth-first order, visiting
        /// prototypes last-to-first. A prototype reached by several paths keeps the number from its
        /// first visit, so each item is numbered once and a shared ancestor gets a number larger
        /// than every item that reaches it on the first path. Example: D with prototypes [B, C],
        /// both deriving from A, gives D=0, C=1, A=2, B=3.
        /// </summary>
        private void ConstructDiscoveryTimes(Dictionary<SystemModelContent, int> discoveryTimes, ref int time)
        {
            discoveryTimes[this] = time++;
            foreach (var prototype in Prototypes.Reverse())
            {
                if (!discoveryTimes.ContainsKey(prototype))
                {
                    prototype.ConstructDiscoveryTimes(discoveryTimes, ref time);
                }
            }
        }

        /// <summary>
        /// Resolves a value under multiple inheritance using the numbers from
        /// ConstructDiscoveryTimes. A prototype is searched only if its number is greater than this
        /// item's. In the D, B, C, A example, B (3) does not descend into A (2), but C (1) does. So
        /// a shared ancestor is searched once, after every item that derives from it, and earlier
        /// prototypes in the list win ties.
        /// </summary>
        private bool TryGetValueWithMultipleInheritance<T>(Dictionary<SystemModelContent, int> discoveryTimes, DynamicPropertySymbol symbol, out T value)
        {
            int time = discoveryTimes[this];
            foreach (var prototype in Prototypes)
            {
                if (time < discoveryTimes[prototype] &&
                    (prototype.TryGetLocalValueUnsafe(symbol, out value) ||
                    prototype.TryGetValueWithMultipleInheritance(discoveryTimes, symbol, out value)))
                {
                    return true;
                }
            }

            value = default(T);
            return false;
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // A new searchable service is created and configured on every query for ISearchable.
            // Other services combine the kind's services, ahead of the base class's.
            if (typeof(T) == typeof(ISearchable))
            {
                var searchableService = new DefaultSearchableService(this);
                SystemModelSearchableConfigurator.Configure(searchableService, this);
                return new QueryResult<T>(searchableService as T);
            }

            return new QueryResult<T>(Kind.QueryService<T>().Concat(base.QueryService<T>()).ToList());
        }

        /// <inheritdoc/>
        protected override IDocumentation CreateDocumentation()
        {
            string aliasValue;
            return new Documentation()
            {
                Name = Name,
                InstanceName = TryGetValue(SystemModel.Symbols.AliasName, out aliasValue) ? aliasValue : string.Empty,
            };
        }

        /// <summary>
        /// Initializes the object.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <exception cref="InvalidOperationException">The object has already been initialized.</exception>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            if (info.ForParse)
            {
                // Derivative lists are not saved in the expected form, so they are rebuilt after
                // parsing from each item's prototypes. The ordering rules make this fixup run
                // after the mapping and collection-serializer fixups, presumably so the prototype
                // references already resolve to live items.
                info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) => PostParseFixup(this), PostParseFixupName);
                info.FixupRegistrar.AddPostParseFixupOrder("MappingPostParseFixup", PostParseFixupName);
                info.FixupRegistrar.AddPostParseFixupOrder("BaseContentCollectionSerializerPostParseFixup", PostParseFixupName);
                info.FixupRegistrar.RegisterParseCompleteFixup(this, InitializeSystemModelContent);
            }
        }

        private static void PostParseFixup(SystemModelContent content)
        {
            foreach (var prototype in content.Prototypes)
            {
                if (prototype._derivatives == null)
                {
                    var root = prototype.GetFirstAncestorOfType<ISerializationRoot>();
                    if (root == null || !root.DoNotSetupDerivativeChain(prototype))
                    {
                        prototype._derivatives = ContentCollection<SystemModelContent>.Create(prototype, DerivativesProperty, true);
                    }
                }

                // The Contains check prevents duplicate entries when a derivative list was loaded
                // from the file or filled earlier. Derivative-chain setup is skipped under the
                // same root rule as in InsertPrototype.
                if (!prototype.Derivatives.Contains(content))
                {
                    // If the root declined to create a derivatives list above, _derivatives is
                    // null here and nothing is added.
                    prototype._derivatives?.Add(content);
                    content.GetFirstAncestorOfType<IFixupLinkedContent>()?.FixupLinkedContent(prototype, content);
                }
            }
        }

        private void InitializeSystemModelContent(Element element, IElementServices services)
        {
            var serializationRoot = GetFirstAncestorOfType<ISerializationRoot>();
            serializationRoot?.CreateEnvoys(element, services);
        }

        /// <inheritdoc/>
        protected override void OnAncestorDeleting()
        {
            base.OnAncestorDeleting();
            // An item that still has derivatives cannot be deleted, because they would be left
            // inheriting from removed content.
            if (_derivatives != null && _derivatives.Count > 0)
            {
                throw new InvalidOperationException("Cannot delete system model objects that are prototypes of live objects.");
            }

            // Unhooks this item from its prototypes so they stop pushing changes to it.
            foreach (var prototype in Prototypes)
            {
                prototype._derivatives?.Remove(this);
            }

            GetFirstAncestorOfType<ISystemModelContentPathCache>()?.UpdatePathCacheOnRootContentRemoved(this);
        }

        /// <summary>
        /// Makes the properties read-only.
        /// </summary>
        public void MakePropertiesReadOnly()
        {
            _isPropertiesReadOnly = true;
        }

        /// <summary>
        /// Gets the dependencies of this element (<see cref="AddDependency"/>): its components that are symbol dependencies.
        /// </summary>
        public IEnumerable<ISymbolDependency> Dependencies => Components.OfType<ISymbolDependency>();

        /// <summary>
        /// Adds a dependency to this element: it becomes one of its components.
        /// </summary>
        /// <param name="source">The dependency to add.</param>
        public void AddDependency(ISymbolDependency source)
        {
            AddComponent((Element)source);
        }

        private readonly OwnerComponentCollection _components;
        private Dictionary<DynamicPropertySymbol, object> _localValues;
        private ContentCollection<SystemModelContent> _prototypes;
        private ContentCollection<SystemModelContent> _derivatives;
        private ICurator _curator;
        private bool _isPropertiesReadOnly;
    }
}
