using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// The SystemModelContent class is the abstract base class of all system modelling content.
    /// SystemModelContent contributes the inheritance aspect of standard system modelling.
    /// </summary>
    internal abstract class SystemModelContent : SystemModelContentBase, ISystemModelContent, IQueryService, IDataTypeReferenceOwner
    {
        #region Abstract members
        /// <summary>
        /// Gets the parent process of this content.
        /// </summary>
        public abstract IProcess Parent { get; }

        /// <summary>
        /// Gets this content and its descendant content.
        /// </summary>
        /// <param name="includeDescendants">Filter deciding whether the descendants of a content are included.</param>
        /// <returns>An enumeration of this content and its descendants.</returns>
        public abstract IEnumerable<ISystemModelContent> GetSelfAndDescendantContent(Func<ISystemModelContent, bool> includeDescendants);

        /// <summary>
        /// Creates a new instance of the same type as this content.
        /// </summary>
        /// <param name="name">The name of the new instance.</param>
        /// <returns>The new instance.</returns>
        protected abstract SystemModelContent CreateNewInstance(string name);

        /// <summary>
        /// Adds a cloned child to this content.
        /// </summary>
        /// <param name="child">The cloned child.</param>
        protected abstract void AddClonedChild(SystemModelContent child);
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SystemModelContent class.
        /// </summary>
        /// <param name="name">The name of the SystemModelContent object.</param>
        /// <param name="kind"> The kind of this content object.</param>
        /// <exception cref="System.ArgumentException">If <paramref name="kind"/> is abstract.</exception>
        protected SystemModelContent(string name, KindInfo kind) : this(name, kind, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SystemModelContent class.
        /// </summary>
        /// <param name="name">The name of the SystemModelContent object.</param>
        /// <param name="kind"> The kind of this content object.</param>
        /// <param name="forCreate">
        /// True if this is called from the constructor of an element that should
        /// suppress the Abstract check in the standard constructor.  Normally only used by derived type
        /// in the Create method when an Abstract kind needs to be created.  Therefore, it is a
        /// requirement any derived class support this parameter to suppress Abstract checking in
        /// its public constructor.
        /// </param>
        /// <exception cref="System.ArgumentException">If <paramref name="kind"/> is abstract and
        /// <paramref name="forCreate"/> is false.</exception>
        protected SystemModelContent(string name, KindInfo kind, bool forCreate)
        {
            // The check is skipped when forCreate is true, so a derived type's Create path can
            // build an abstract kind; every other path must pass a concrete kind.
            Log.Assert(Commons.Sct_BadArgument, forCreate || !kind.IsAbstract, "Cannot not instantiate with abstract kind.");

            Kind = kind;
            Name = name;
            // The component collection is owned by this content and is created once here;
            // Components and Dependencies always read this same instance.
            _components = new OwnerComponentCollection(this);
        }
        #endregion

        #region Overrides of ModelRootContentBase
        /// <summary>
        /// Gets an <see cref="System.Collections.Generic.IEnumerable{Element}"/> containing the components of this 
        /// <see cref="Element"/>.
        /// <seealso cref="ComponentElement"/>.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _components; }
        }

        /// <summary>
        /// Gets a collection of namespace-version pairs that represent element-specific compatibility with its 
        /// containing document's parsable document version. This is only used when serializing a document.
        /// </summary>
        /// <seealso cref="LabVIEW.PackageVersionInformation.ParseVersion"/>
        /// <seealso cref="LabVIEW.Persistence.PersistenceConstants.DocumentLoadedCoreNamespaces"/>
        /// <seealso cref="LabVIEW.Persistence.LoggingPersistedInformationStore.ParsableNamespaceVersionCompatibility"/>
        /// <seealso cref="LabVIEW.Persistence.NamespaceSchemaCompatibility.ParsableNamespaceVersionCompatibility"/>
        /// <seealso cref="DynamicPropertyExtensions.ExposeDynamicProperty{T}(ElementSerializationMetadata, PropertySymbol{T})"/>
        /// <seealso cref="ParentElement.CreateNewDocument(bool)"/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // A set, so a namespace reached through several prototypes or properties is
                // reported once.
                HashSet<string> namespaces = new HashSet<string>();

                // Covers local property namespaces, the kind's namespace, any namespaces the
                // serialization root adds, and the same for every prototype, transitively.
                BuildParsableNamespaceVersionCompatibilityRecursive(ref namespaces);
                // We don't want to use the namespace rule check because this is a global rule that needs to occur
                // regardless of whether the minor schema/namespacing rule is violated or not.

                // Namespaces of custom objects should always be encoded as new for the package version scheme (build var 2).
                return namespaces.Select(ns =>
                    new ParsableNamespaceVersionCompatibility(ns, NamespaceSchema.VersionZero));
            }
        }

        // This recursive method builds a complete list of all the namespaces used in an element.
        private void BuildParsableNamespaceVersionCompatibilityRecursive(ref HashSet<string> namespaces)
        {
            // First grab the property namespaces used on this element
            foreach (var kvp in LocalDynamicValues)
                namespaces.Add(kvp.Key.FullyQualifiedName.NamespaceName);

            // Then the namespace that contains the kind
            namespaces.Add(Kind.Name.NamespaceName);

            // Content outside a serialization root contributes only its own property and kind
            // namespaces.
            ISerializationRoot serializationRoot = GetFirstAncestorOfType<ISerializationRoot>();
            if (serializationRoot != null)
                namespaces.AddRange(serializationRoot.GetNamespacesForSerialization(this));

            // Now go and visit the namespaces of all the prototypes of this element
            foreach (SystemModelContent prototype in Prototypes)
                prototype.BuildParsableNamespaceVersionCompatibilityRecursive(ref namespaces);
        }
        #endregion

        #region Traverse
        /// <summary>
        /// Depth-first traversal of the content with a filter.
        /// </summary>
        /// <param name="predicate">Filter criteria. True to return the element and traverse
        /// its descendants (if applicable); false not to return the element or traverse its descendants.
        /// </param>
        /// <param name="prefilter">If true, filter is applied before returning the object,
        /// otherwise it is applied after.</param>
        /// <returns>An enumeration of the content.</returns>
        public virtual IEnumerable<SystemModelContent> Traverse(
            Func<SystemModelContent, bool> predicate,
            bool prefilter)
        {
            // Explicit stack gives a depth-first walk without recursion, so deep hierarchies do
            // not grow the call stack.
            Stack<SystemModelContent> stack = new Stack<SystemModelContent>();
            stack.Push(this);

            while (stack.Count > 0)
            {
                SystemModelContent content = stack.Pop();

                // A rejected element is never descended into; with prefilter false it is still
                // returned, just without its components.
                bool filter = !predicate(content);

                if (!filter || !prefilter)
                    yield return content;

                // Components are pushed in reverse so they pop in their original order; only
                // SystemModelContent components are walked.
                if (!filter)
                    stack.PushRange(content.Components.Reverse().OfType<SystemModelContent>());
            }
        }
        #endregion

        #region Name property
        /// <summary>
        /// Gets the string name of this element
        /// </summary>
        public string Name { get; private set; }
        #endregion

        #region AliasName property
        /// <summary>
        /// Gets the alias name of this element
        /// </summary>
        public string AliasName
        {
            get
            {
                return GetValue(Symbols.AliasName);
            }
        }
        #endregion

        #region Kind property
        /// <summary>
        /// Gets the kind of this content.
        /// </summary>
        public KindInfo Kind { get; private set; }
        #endregion

        #region Tree property
        /// <summary>
        /// Gets the tree that contains this hierarchy.
        /// </summary>
        public ITree Tree
        {
            get
            {
                // Only root content, with no parent process, reads the tree from Owner; the cast
                // assumes that owner is a Tree.
                return Parent != null ? ((ISystemModelContent)Parent).Tree : (Tree)Owner;
            }
        }
        #endregion

        #region TryGetValueUnsafe
        /// <summary>
        /// Attempts to get the value of the property, or null if the property is not found.
        /// </summary>
        /// <typeparam name="T">Data type of the property.</typeparam>
        /// <param name="symbol">Property to look for.</param>
        /// <param name="value">(out) value of the property or null if not found.</param>
        /// <returns>True if the value is found, false otherwise.</returns>
        public bool TryGetValueUnsafe<T>(DynamicPropertySymbol symbol, out T value)
        {
            // Lookup order: local value first, then prototypes. A local value always shadows
            // anything inherited.
            bool valueFound = TryGetLocalValueUnsafe(symbol, out value);

            // Check to see if the variable is in a local dynamic value
            if (valueFound || PrototypeCount == 0)
                return valueFound;

            // If the object is not a special case, just look to its first inheritance
            if (PrototypeCount == 1)
                return _prototypes[0].TryGetValueUnsafe(symbol, out value);

            // Otherwise, we have to parse the prototype hierarchy looking for the systemModelContent
            int time = 0;
            Dictionary<SystemModelContent, int> discoveryTimes = new Dictionary<SystemModelContent, int>();
            // With two or more prototypes, discovery times are rebuilt on every lookup so that a
            // base shared by several prototypes is consulted only after all of them. For example,
            // A with prototypes [B, C], each with prototype D: the reversed walk gives A=0, C=1,
            // D=2, B=3. Lookup then tries B, skips D under B (2 < 3), tries C, and finally reaches
            // D under C (2 > 1).
            ConstructDiscoveryTimes(discoveryTimes, ref time);
            return TryGetValueWithMultipleInheritance(discoveryTimes, symbol, out value);
        }

       /// <summary>
       /// No prototype collection counts as zero prototypes; the collection is created lazily by
       /// InsertPrototype.
       /// </summary>
       private int PrototypeCount => _prototypes?.Count ?? 0;
        #endregion

        #region IPropertyProvider methods and properties

        /// <summary>
        /// Attempts to get the value of the property, looking through the prototypes if it is not set locally.
        /// </summary>
        /// <typeparam name="T">Data type of the property.</typeparam>
        /// <param name="symbol">Property to look for.</param>
        /// <param name="value">(out) value of the property or the default if not found.</param>
        /// <returns>True if the value is found, false otherwise.</returns>
        public bool TryGetValue<T>(DynamicPropertySymbol<T> symbol, out T value)
        {
            return TryGetValueUnsafe(symbol, out value);
        }

        /// <summary>
        /// Gets the value of the property without type checking.
        /// </summary>
        /// <typeparam name="T">Data type of the property.</typeparam>
        /// <param name="symbol">Property to look for.</param>
        /// <returns>Value of the property.</returns>
        /// <exception cref="ArgumentException">If the value is not found.</exception>
        public T GetValueUnsafe<T>(DynamicPropertySymbol symbol)
        {
            T value;
            if (!TryGetValueUnsafe(symbol, out value))
                throw new ArgumentException("Value not found.");
            return value;
        }

        /// <summary>
        /// Gets the value of the property.
        /// </summary>
        /// <typeparam name="T">Data type of the property.</typeparam>
        /// <param name="symbol">Property to look for.</param>
        /// <returns>Value of the property.</returns>
        /// <exception cref="ArgumentException">If the value is not found.</exception>
        public T GetValue<T>(DynamicPropertySymbol<T> symbol)
        {
            DynamicPropertySymbol untypedSymbol = symbol;
            return GetValueUnsafe<T>(untypedSymbol);
        }

        /// <summary>
        /// Checks whether the value of the property is set on this element or its prototypes.
        /// </summary>
        /// <typeparam name="T">Data type of the property.</typeparam>
        /// <param name="symbol">Property to look for.</param>
        /// <returns>True if the value is set, false otherwise.</returns>
        public bool IsValueSet<T>(DynamicPropertySymbol<T> symbol)
        {
            T value;
            return TryGetValue(symbol, out value);
        }

        /// <summary>
        /// Checks whether the value of the property is set and satisfies <paramref name="predicate"/>.
        /// </summary>
        /// <typeparam name="T">Data type of the property.</typeparam>
        /// <param name="symbol">Property to look for.</param>
        /// <param name="predicate">Condition the value has to satisfy.</param>
        /// <returns>True if the value is set and satisfies the condition, false otherwise.</returns>
        public bool CheckValue<T>(DynamicPropertySymbol<T> symbol, Func<T, bool> predicate)
        {
            T value;
            return TryGetValue(symbol, out value) && predicate(value);
        }

        /// <summary>
        /// Gets an <see cref="System.Collections.Generic.IEnumerable{T}"/> of all property values associated with this
        /// <see cref="IPropertyProvider"/>.
        /// </summary>
        /// <overloads>
        /// This property selects a single overload to be the property's value.
        /// </overloads>
        public IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> Values
        {
            get
            {
                // we will use this set to keep track of the names that have been
                // returned to exclude shadows in derived variables
                HashSet<DynamicPropertySymbol> namesToIgnore = new HashSet<DynamicPropertySymbol>();
                foreach (var value in GetValuesHelper(null, namesToIgnore))
                    yield return value;
            }
        }

        /// <summary>
        /// Attempts to get a field's value.
        /// </summary>
        /// <typeparam name="T">Data type of the field.</typeparam>
        /// <param name="symbol">Symbol for the field.</param>
        /// <param name="value">(out) value of the field or null if not set.</param>
        /// <returns>True if the value is found, false otherwise.</returns>
        public bool TryGetLocalValueUnsafe<T>(DynamicPropertySymbol symbol, out T value)
        {
            object result;
            if (_localValues != null && _localValues.TryGetValue(symbol, out result))
            {
                // The stored object is cast directly, so asking with a T that does not match the
                // stored value throws InvalidCastException.
                value = (T)result;
                return true;
            }
            value = default(T);
            return false;
        }

        /// <summary>
        /// Attempts to get a field's value set on this element.
        /// </summary>
        /// <typeparam name="T">Data type of the field.</typeparam>
        /// <param name="symbol">Symbol for the field.</param>
        /// <param name="value">(out) value of the field or the default if not set.</param>
        /// <returns>True if the value is found, false otherwise.</returns>
        public bool TryGetLocalValue<T>(DynamicPropertySymbol<T> symbol, out T value)
        {
            return TryGetLocalValueUnsafe(symbol, out value);
        }

        /// <summary>
        /// Gets a field's value.
        /// </summary>
        /// <typeparam name="T">Data type of the field.</typeparam>
        /// <param name="symbol">Symbol for the field.</param>
        /// <returns>Value of the field.</returns>
        /// <remarks>Throws ArgumentException if the value is not set.</remarks>
        public T GetLocalValue<T>(DynamicPropertySymbol<T> symbol)
        {
            T value;
            if (TryGetLocalValue(symbol, out value))
                return value;
            throw new ArgumentException("Value not found.");
        }

        /// <summary>
        /// Checks and returns true if value is set.
        /// </summary>
        /// <param name="symbol">Property symbol</param>
        /// <returns>Returns true if value is set.</returns>
        public bool IsLocalValueSet(DynamicPropertySymbol symbol)
        {
            // Only local values count here; inherited values are not considered.
            return _localValues?.ContainsKey(symbol) ?? false;
        }

        /// <summary>
        /// Sets a field's value without doing type-checking.
        /// Dynamic value type and data type conform each other.
        /// User need to be aware of that for using this function.
        /// </summary>
        /// <param name="symbol">Symbol for the field.</param>
        /// <param name="value">Value to set.</param>
        public void SetValueUnsafe(DynamicPropertySymbol symbol, object value)
        {
            // Read-only content rejects every set, including a first set.
            if (_isPropertiesReadOnly)
                throw new InvalidOperationException("Tried to set the value on read-only content.");

            if (_localValues == null)
                _localValues = new Dictionary<DynamicPropertySymbol, object>();

            object oldValue;
            var isSet = _localValues.TryGetValue(symbol, out oldValue);
            // A sealed symbol may be set once; the first set is allowed and any later set on this
            // content throws.
            if (isSet && symbol.IsSealed)
                throw new InvalidOperationException("Tried to set the value of a read-only property after it was set.");
            // The dictionary is updated before the transaction is recorded, so the transaction's
            // old and new values describe a change already applied.
            _localValues[symbol] = value;

            // A dynamic property was set or changed.  Record a DynamicPropertyTransactionItem so we can undo and redo
            // this change.
            var transaction = new DynamicPropertyTransactionItem(
                this,
                systemModelObject => ((SystemModelContent)systemModelObject)._localValues,
                symbol,
                oldValue,
                value,
                isSet
                    ? DynamicPropertyChangeType.Set
                    : DynamicPropertyChangeType.Add
            );
            // Setting records an Add when the symbol was absent and a Set when it replaced a
            // value, so undo can either remove the entry or restore the old value.
            RecordTransactionAndPropagateOnDerivates(transaction);
        }

        // Private helper method to record a transaction and propagate it to all system model objects and their 
        // present and future derivatives.
        private void RecordTransactionAndPropagateOnDerivates(DynamicPropertyTransactionItem transaction)
        {
            var systemModelObject = (SystemModelContent)transaction.TargetElement;
            // The transaction is recorded against each affected element, not only the one that
            // changed.
            systemModelObject.TransactionRecruiter.RecordTransaction(transaction);
            // Derivatives that set the symbol locally shadow the inherited value and are not
            // touched, and neither are their own derivatives. All others receive a propagated
            // copy, recursively down the derivative chain.
            foreach (var derivative in systemModelObject.Derivatives.Where(x => !x.IsLocalValueSet(transaction.Symbol)))
                RecordTransactionAndPropagateOnDerivates(transaction.PropagateTransaction(derivative));
        }

        /// <summary>
        /// Sets a field's value. Type checking is done to ensure the value type conforms to the <paramref name="symbol"/>.
        /// </summary>
        /// <typeparam name="T">Data type of the field.</typeparam>
        /// <param name="symbol">Symbol for the field.</param>
        /// <param name="value">Value to set.</param>
        public void SetValue<T>(DynamicPropertySymbol<T> symbol, T value)
        {
            SetValueUnsafe(symbol, value);
        }

        #endregion

        #region Prototype related properties and methods
        
        /// <summary>
        /// Adds a <see cref="SystemModelContent"/> objects ahead of all other prototypes.
        /// </summary>
        /// <param name="prototype">Prototype element to be added.</param>
        /// <exception cref="InvalidOperationException">If the operation is unsupported.</exception>
        public void AddPrototype(SystemModelContent prototype)
        {
            // The new prototype goes at the end of the list, which makes it the last one consulted
            // during value lookup.
            InsertPrototype(PrototypeCount, prototype);
        }

        /// <summary>
        /// Remove the specified prototype.
        /// <param name="prototype">Prototype element to be removed.</param>
        /// </summary>
        public bool RemovePrototype(SystemModelContent prototype)
        {
            if (_isPropertiesReadOnly)
                throw new InvalidOperationException("Tried to remove a prototype on read-only content.");
            // The back link is removed only when the prototype was actually in the list; the
            // prototype may have no derivative collection, in which case nothing is removed.
            if (_prototypes != null && _prototypes.Remove(prototype))
            {
                prototype._derivatives?.Remove(this);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Insert prototype at the specified index of prototype collection.
        /// </summary>
        /// <param name="index">The index to insert the item.</param>
        /// <param name="prototype">Prototype element to be inserted.</param>
        public void InsertPrototype(int index, SystemModelContent prototype)
        {
            if (_isPropertiesReadOnly)
                throw new InvalidOperationException("Tried to add a prototype on read-only content.");
            // Prototypes are created lazily so content with no inheritance carries no collection.
            if (_prototypes == null)
                _prototypes = ContentCollection<SystemModelContent>.Create(this, PrototypesProperty, true);
            
            // Make a lazy collection for prototype derivatives.
            if (prototype._derivatives == null)
            {
                // If prototype belongs to a document (i.e. it is a top level element e.g. aspect/component type
                // and not a type hierarchy below), do not create the Derivatives collection. Document serializer
                // might not ensure a parsing order which will guarantee finding the derived types. Any missing
                // derivative might throw while inserting the document in the Curator. A missing derivative has no
                // implication on the prototype since it will reconstruct the derivative list from all the types.
                ISerializationRoot serializationRoot = prototype.GetFirstAncestorOfType<ISerializationRoot>();
                // The derivative collection is left null for prototypes their serialization root
                // excludes; such prototypes then never list this content as a derivative.
                if (serializationRoot == null || !serializationRoot.DoNotSetupDerivativeChain(prototype))
                    prototype._derivatives = ContentCollection<SystemModelContent>.Create(prototype, DerivativesProperty, true);
            }

            // Inserting keeps the prototype and derivative lists in step: this content is added to
            // the prototype's derivatives only when that collection exists.
            _prototypes.Insert(index, prototype);
            // If prototype does not support derivative collection (top level element e.g. aspect/component type),
            // its Derivatives collection will be null. 
            if (prototype._derivatives != null)
                prototype._derivatives.Add(this);
        }
        
        /// <summary>
        /// Gets a collection of all the dynamic properties that have been set on this object.
        /// </summary>
        /// <remarks>
        /// This property does not enumerate properties set on prototype elements.
        /// </remarks>
        public IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> LocalDynamicValues
        {
            get
            {
                // Exposed read-only through IEnumerable so callers cannot add entries that bypass
                // SetValueUnsafe and its undo records.
                IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> localValues = _localValues;
                return localValues ?? Enumerable.Empty<KeyValuePair<DynamicPropertySymbol, object>>();
            }
        }

        /// <summary>
        /// A collection of prototype elements of this <see cref="SystemModelContent"/>.
        /// </summary>
        public IEnumerable<SystemModelContent> Prototypes
        {
            get
            {
                IEnumerable<SystemModelContent> prototypes = _prototypes;
                return prototypes ?? Enumerable.Empty<SystemModelContent>();
            }
        }

        /// <summary>
        /// Gets the derivative collection of this SystemModelContent.
        /// </summary>
        /// Note: It is safer to check if an element is a prototype of another one through Curator.GetTypeDerivatives()
        /// as non-referenced contents might not have a Derivatives collection.
        public IEnumerable<SystemModelContent> Derivatives
        {
            get
            {
                IEnumerable<SystemModelContent> derivatives = _derivatives;
                return derivatives ?? Enumerable.Empty<SystemModelContent>();
            }
        }

        #endregion

        #region IPropertyProvider methods implementation
        /// <summary>
        /// Tries to set the value of the property associated with <paramref name="symbol"/>.
        /// </summary>
        /// <param name="value">The new value of the property.</param>
        /// <param name="symbol">The <see cref="PropertySymbol"/> associated with the property to set.</param>
        /// <returns><c>true</c> if the property is set,
        /// and <c>false</c> if it is not.</returns>
        public override bool TrySetValue(PropertySymbol symbol, object value)
        {
            if (symbol is DynamicPropertySymbol)
            {
                // All dynamic symbols go through SetValueUnsafe, so they get the same read-only,
                // sealed and undo handling.
                SetValueUnsafe(symbol as DynamicPropertySymbol, value);
                return true;
            }
            return base.TrySetValue(symbol, value);
        }

        /// <summary>
        /// If the property associated with <paramref name="symbol"/> is set, returns its value. Otherwise, returns <c>null</c>.
        /// </summary>
        /// <param name="symbol">The <see cref="PropertySymbol"/> associated with the property.</param>
        /// <returns>If the property is set, returns its value. Otherwise, returns <c>null</c>.</returns>
        public override bool TryGetValue(PropertySymbol symbol, out object value)
        {
            if (symbol is DynamicPropertySymbol)
            {
                // Dynamic symbols are resolved through prototypes, unlike IsSet, which only looks
                // at local values.
                return TryGetValueUnsafe<object>(symbol as DynamicPropertySymbol, out value);
            }
            return base.TryGetValue(symbol, out value);
        }

        /// <summary>
        /// Sets the value associated with the provided symbol to null.
        /// </summary>
        /// <param name="symbol">The <see cref="PropertySymbol"/> associated with the value.</param>
        public override void ClearValue(PropertySymbol symbol)
        {
            // The read-only check runs for every symbol, including non-dynamic ones handled by the
            // base class.
            if (_isPropertiesReadOnly)
                throw new InvalidOperationException("Tried to clear value on read-only content.");

            if (symbol is DynamicPropertySymbol)
            {
                if (_localValues != null)
                {
                    var dSymbol = symbol as DynamicPropertySymbol;
                    object oldValue;
                    // Clearing a symbol that is not set locally does nothing and records no
                    // transaction.
                    if (_localValues.TryGetValue(dSymbol, out oldValue))
                    {
                        // Removing the local value exposes any inherited value again; propagation
                        // then notifies derivatives that do not set the symbol themselves.
                        _localValues.Remove(dSymbol);

                        // A dynamic property was cleared.  Record a DynamicPropertyTransactionItem so we can undo and
                        // redo this change.
                        var transaction = new DynamicPropertyTransactionItem(
                            this,
                            systemModelObject => ((SystemModelContent)systemModelObject)._localValues,
                            dSymbol,
                            oldValue,
                            null,
                            DynamicPropertyChangeType.Clear
                        );
                        RecordTransactionAndPropagateOnDerivates(transaction);
                        return;
                    }
                }
            }
            else
            {
                base.ClearValue(symbol);
            }
        }

        /// <summary>
        /// Checks and returns true if value is set.
        /// </summary>
        /// <param name="symbol">Property symbol</param>
        /// <returns>Returns true if value is set.</returns>
        public override bool IsSet(PropertySymbol symbol)
        {
            if (symbol is DynamicPropertySymbol)
            {
                // Only local dynamic values count, so an inherited value reports as not set.
                return IsLocalValueSet(symbol as DynamicPropertySymbol);
            }
            return base.IsSet(symbol);
        }

        /// <summary>
        /// Gets access to an enumerable list of all set property values.
        /// </summary>
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> AllSetPropertyValues
        {
            get
            {
                // Base values come first, followed by local dynamic values only; inherited values
                // are not included.
                return base.AllSetPropertyValues
                            .Concat(LocalDynamicValues.Select(kvp => new KeyValuePair<PropertySymbol, object>(kvp.Key, kvp.Value)));
            }
        }
        #endregion

        #region IHasOwnedDataType implementation
        /// <summary>
        /// Sets <see cref="ValriTor"/> value owned by the element.
        /// </summary>
        /// <param name="dataType">The <see cref="ValriTor"/> value to set.</param>
        /// <param name="symbol">The <see cref="PropertySymbol"/> that defines what value to set.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            if (symbol is DynamicPropertySymbol)
            {
                DynamicPropertySymbol<ValriTor> typedSymbol = symbol as DynamicPropertySymbol<ValriTor>;
                // Only symbols typed as ValriTor can be written; untyped dynamic symbols throw
                // NotSupportedException.
                if (typedSymbol != null)
                {
                    SetValue(typedSymbol, dataType);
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

        /// <summary>
        /// Returns the ValriTor value on this element that is specified by the provided symbol.
        /// </summary>
        /// <param name="symbol">The PropertySymbol indicating what value to return.</param>
        /// <returns>The ValriTor specified by the symbol.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            // InitialValue is answered with the DataType value, not a value stored under
            // InitialValue itself.
            if (symbol == Symbols.InitialValue)
            {
                //Check for input ports/property nodes/port signatures/function outputs/data constants
                return GetValue(Symbols.DataType);
            }
            else if (symbol is DynamicPropertySymbol)
            {
                DynamicPropertySymbol<ValriTor> typedSymbol = symbol as DynamicPropertySymbol<ValriTor>;
                // Dynamic symbols not typed as ValriTor fall back to DataType. GetValue throws
                // ArgumentException when that value is not set here or in any prototype.
                if (typedSymbol != null)
                    return GetValue(typedSymbol);
                else
                    return GetValue(Symbols.DataType);
            }
            else
            {
                throw new ArgumentException("value not found.");
            }
        }
        #endregion
        #region ISearchableContent and ISystemModelContent Implementation

        /// <summary>
        /// Gets an IEnumerable list of all SystemModelContent including hierarchical content.
        /// </summary>
        public virtual IEnumerable<ISystemModelContent> SelfAndDescendantContent
        {
            get { return GetSelfAndDescendantContent(content => true); }
        }

        /// <summary>
        /// Gets the parent content from the element tree.
        /// </summary>
        public IEnumerable<ISystemModelContent> AncestorContent
        {
            get { return GetAncestors().OfType<ISystemModelContent>(); }
        }

        /// <summary>
        /// Gets the parent content and this content from the element tree.
        /// </summary>
        public IEnumerable<ISystemModelContent> SelfAndAncestorContent
        {
            // This content comes first, followed by the ancestors.
            get { return new ISystemModelContent[] { this }.Concat(AncestorContent); }
        }

        /// <summary>
        /// Gets the model document.
        /// PopulateModelForStub() may need to be called (to populate _curator variable) if this property 
        /// getter is to return the correct value
        /// Models will call PopulateModelForStub if SourceFileMap is empty after being deserialized.
        /// This in turn will popuate Curator based on the curator from an ancestor of the model (tree)
        /// </summary>
        public ICurator Curator
        {
            get
            {
                // Only a found curator is cached; while no host is reachable, each access searches
                // again.
                if (_curator == null)
                {
                    // For efficiency first check if this element is already part of a curator. If so,
                    // no need for any other checks since it will already be curated.
                    ICompositionHost compositionHost = Host ??
                                                       GetFirstAncestorOfType<IHostContainer>()?.Host;
                    // Host on this element wins over the nearest IHostContainer ancestor.
                    _curator = compositionHost?.GetSharedExportedValue<ICurator>();
                }
                return _curator;
            }
        }

        /// <summary>
        /// Gets the identifier of this content.
        /// </summary>
        ContentId ISystemModelContent.Identifier
        {
            get { return base.Identifier; }
        }

        #endregion

        #region private createDocument

        /// <summary>
        /// Instantaites a new object containing documentation info
        /// </summary>
        /// <returns>new instance of documentation content</returns>
        protected override IDocumentation CreateDocumentation()
        {
            string instanceName;
            return new Documentation
            {
                Name = Name,
                InstanceName = TryGetValue(Symbols.AliasName, out instanceName) ? instanceName : string.Empty
            };
        }

        #endregion

        #region Init

        /// <summary>
        /// Initializes the element with the provided initialization info.
        /// </summary>
        /// <param name="info">Initialization information.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            if (info.ForParse)
            {
                // The post-parse fixup rebuilds derivative links once all prototypes are resolved;
                // the order entries below make it run after the mapping and content-collection
                // fixups, which restore the Prototypes collection.
                info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) => PostParseFixup(this), PostParseFixupName);
                info.FixupRegistrar.AddPostParseFixupOrder("MappingPostParseFixup", PostParseFixupName);
                info.FixupRegistrar.AddPostParseFixupOrder("BaseContentCollectionSerializerPostParseFixup", PostParseFixupName);
                // Envoys are created only after parsing completes.
                info.FixupRegistrar.RegisterParseCompleteFixup(this, InitSystemModelContent);
            }
        }

        private static void PostParseFixup(SystemModelContent content)
        {
            foreach (SystemModelContent prototype in content.Prototypes)
            {
                // Make a lazy collection for prototype derivatives.
                if (prototype._derivatives == null)
                {
                    // If prototype belongs to a document (i.e. it is a top level element e.g. aspect/component type
                    // and not a type hierarchy below), do not create the Derivatives collection. Document serializer
                    // might not ensure a parsing order which will guarantee finding the derived types. Any missing
                    // derivative might throw while inserting the document in the Curator. A missing derivative has no
                    // implication on the prototype since it will reconstruct the derivative list from all the types.
                    ISerializationRoot serializationRoot = prototype.GetFirstAncestorOfType<ISerializationRoot>();
                    if (serializationRoot == null || !serializationRoot.DoNotSetupDerivativeChain(prototype))
                        prototype._derivatives = ContentCollection<SystemModelContent>.Create(prototype, DerivativesProperty, true);
                }

                // The Contains check keeps the fixup idempotent, so links already added by
                // InsertPrototype are not duplicated.
                if (!prototype.Derivatives.Contains(content))
                {
                    // When the serialization root excludes this prototype, its derivative
                    // collection is still null at this point.
                    prototype._derivatives?.Add(content);

                    // Give the parent content a chance to know when another object has been linked to an element.
                    // Call this on the content and not the prototype because we want this to be called once per
                    // linked content. Calling FixupLinkedContent from the prototype would get called multiple
                    // times if there are mulitple children derived from it.
                    content.GetFirstAncestorOfType<IFixupLinkedContent>()?.FixupLinkedContent(prototype, content);
                }
            }
        }
        
        private void InitSystemModelContent(Element element, IElementServices services)
        {
            var root = GetFirstAncestorOfType<ISerializationRoot>();
            if (root != null)
            {
                // Without a serialization-root ancestor no envoys are created.
                root.CreateEnvoys(element, services);
            }
        }
        #endregion

        #region IDeletable handling

        /// <summary>
        /// Invoked when ancestor of this element being deleted. The base class
        /// will remove itself from all of the containers it belongs to and
        /// create undo-redo information for the user.
        /// </summary>
        protected override void OnAncestorDeleting()
        {
            base.OnAncestorDeleting();

            // Deletion is refused while anything derives from this content, so derivatives never
            // keep a deleted prototype.
            if (_derivatives != null && _derivatives.Count > 0)
            {
                throw new InvalidOperationException("Cannot delete system model objects that are prototypes of live objects.");
            }

            foreach (SystemModelContent prototypesOfElement in Prototypes)
            {
                if (prototypesOfElement._derivatives != null)
                {
                    // Unlinks this content from each prototype so the prototypes stop propagating
                    // changes to it.
                    prototypesOfElement._derivatives.Remove(this);
                }
            }

            base.GetFirstAncestorOfType<ISystemModelContentPathCache>()
                ?.UpdatePathCacheOnRootContentRemoved(this);
        }
        #endregion

        #region CloneContent
        /// <summary>
        /// Returns a mapping of the clones onto the original in the Dictionary
        /// </summary>
        /// <param name="depthFirstTraversal">Depth first traversal of SystemModelContent objects, we require children to be generatord before parents.</param>
        /// <param name="link">True if the clone should be linked to the original, false if it should be totally new</param>
        /// <param name="renameDictionary">A dictionary which dictates if the clone should have a new name</param>
        /// <param name="symbolCopySelector">A delegate used to specify instance properties to copy to clone</param>
        /// <returns>Dictionary mapping original SystemModelContents onto clone SystemModelContents</returns>
        protected internal IDictionary<SystemModelContent, SystemModelContent> CloneContentInternal(
            IEnumerable<ISystemModelContent> depthFirstTraversal,
            bool link,
            IReadOnlyDictionary<ISystemModelContent, string> renameDictionary,
            SymbolCopySelector symbolCopySelector)
        {
            // Splits the traversal into channels and everything else. Non-channels are cloned
            // first so that, when channels are cloned, their parent processes already have clones
            // to attach to.
            var groupedByIChannel = depthFirstTraversal.Cast<SystemModelContent>()
                                                       .GroupBy(content => content is IChannel)
                                                       .ToList();

            var originalToCloneMap = new Dictionary<SystemModelContent, SystemModelContent>();

            //Process everything except channels
            var topLevelCloneContent = groupedByIChannel.FirstOrDefault(x => !x.Key);
            // Only Process instances in the non-channel group are cloned directly; ports are
            // cloned through their process.
            foreach (var processOriginal in (topLevelCloneContent ?? Enumerable.Empty<SystemModelContent>()).OfType<Process>())
            {
                var clone = processOriginal.CreateNewInstance(FindCloneName(processOriginal, renameDictionary));
                // CloneInto runs before the process is added to the map, so its own entry is not
                // yet present while its properties are copied.
                processOriginal.CloneInto(clone, link, originalToCloneMap, symbolCopySelector);
                originalToCloneMap.Add(processOriginal, clone);

                // Clone all ports
                foreach (var portOriginal in processOriginal.Ports)
                    CreateClone(link, originalToCloneMap, portOriginal, FindCloneName(portOriginal, renameDictionary));

                // Find process parent in map and add this clone as a child (for Curator reserved references)
                SystemModelContent processParentClone;
                // Parents are looked up in the map. When the parent was not cloned, or there is no
                // parent, the clone attaches to this content, which relies on parents coming
                // before their children in the traversal.
                if (processOriginal.Parent == null || !originalToCloneMap.TryGetValue((Process)processOriginal.Parent, out processParentClone))
                    processParentClone = this;
                // Attaching the clone to a parent gives the Curator a reserved reference for it.
                processParentClone.AddClonedChild(clone);
            }

            //Process channels
            topLevelCloneContent = groupedByIChannel.FirstOrDefault(x => x.Key);
            // Channels are cloned last so that their parent processes can be found in the map.
            foreach (var channel in topLevelCloneContent ?? Enumerable.Empty<SystemModelContent>())
                CreateClone(link, originalToCloneMap, channel, FindCloneName(channel, renameDictionary));

            return originalToCloneMap;
        }

        /// <summary>
        /// Clones <param name="original"/> and adds the clone to <param name="originalToCloneMap"/>
        /// </summary>
        /// <param name="link">True if the clone should be linked to the original, false if it should be totally new.</param>
        /// <param name="originalToCloneMap">Map of the original to the clone.  Gets added to at the end of the method.</param>
        /// <param name="original">The original SystemModelContent.</param>
        /// <param name="name">New name of this clone.</param>
        private void CreateClone(
            bool link,
            Dictionary<SystemModelContent, SystemModelContent> originalToCloneMap,
            SystemModelContent original,
            string name)
        {
            // A null name, when no rename is given, is passed straight to CreateNewInstance.
            var clone = original.CreateNewInstance(name);

            // Find process parent in map and add this clone as a child (for Curator reserved references)
            SystemModelContent parentClone;
            if (original.Parent == null || !originalToCloneMap.TryGetValue((Process)original.Parent, out parentClone))
                parentClone = this;
            parentClone.AddClonedChild(clone);

            // Channels and ports are cloned with no symbol selector, so an unlinked clone copies
            // all of their local values.
            original.CloneInto(clone, link, originalToCloneMap, null);
            // The map entry is added last; a duplicate original throws ArgumentException from
            // Dictionary.Add.
            originalToCloneMap.Add(original, clone);
        }

        /// <summary>
        /// Before SystemModelContent can be cloned, a valid name must be specified.
        /// Returns the name if it exists in renameDictionary
        /// </summary>
        /// <param name="original">The original SystemModelContent.</param>
        /// <param name="renameDictionary">A mapping of each SystemModelContent to a new name. Not all SystemModelContent will have new names</param>
        /// <returns>Name of the clone</returns>
        private string FindCloneName(ISystemModelContent original, IReadOnlyDictionary<ISystemModelContent, string> renameDictionary)
        {
            string name = null;
            if (renameDictionary != null)
            {
                // Content missing from the dictionary gets a null name.
                renameDictionary.TryGetValue(original, out name);
            }

            return name;
        }

        /// <summary>
        /// Clone the dynamic properties and prototypes of this element
        /// </summary>
        /// <param name="clone">Cloned element</param>
        /// <param name="link">Flag indicates the clone should be a prototype or a copy of target</param>
        /// <param name="originalToCloneMap">Mapping of originals to clones (should be empty except in channels)</param>
        /// <param name="symbolCopySelector">A delegate used to specify instance properties to copy to clone</param>
        /// <exception cref="ArgumentException">If relation container type is not supported.</exception>
        protected virtual void CloneInto(
            SystemModelContent clone,
            bool link,
            Dictionary<SystemModelContent, SystemModelContent> originalToCloneMap,
            SymbolCopySelector symbolCopySelector)
        {
            if (link)
            {
                // A linked clone copies nothing; it inherits every value by taking the original as
                // its prototype.
                clone.AddPrototype(this);
            }
            else
            {
                // Iterate through prototypes and add them to cloned prototypes.
                foreach (var prototype in Prototypes)
                {
                    // An unlinked clone shares the original's prototypes, added in the same order,
                    // so inherited values resolve the same way.
                    clone.AddPrototype(prototype);
                }

                // Some content should only copy certain dynamic properties (say for instance only copy IsInline)
                // This is necessary for building a variant cascading dataflow
                var symbolsToCopy = symbolCopySelector?.Invoke(this);

                // Iterate through properties and copy by value.
                foreach (var prop in LocalDynamicValues)
                {
                    // A null selector result means every local value is copied. Copies go through
                    // SetValueUnsafe, so they are recorded as undoable changes on the clone.
                    if(symbolsToCopy == null || symbolsToCopy.Contains(prop.Key))
                    clone.SetValueUnsafe(prop.Key, prop.Value);
                }
            }
        }
        #endregion

        #region Get and Set Values
        private IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> GetValuesHelper(Dictionary<SystemModelContent, int> discoveryTimes, HashSet<DynamicPropertySymbol> marks)
        {
            // we will handle our own value first because a child shadows values in its parents
            foreach (var value in LocalDynamicValues)
            {
                // Marks hold symbols already returned, so a prototype's value for the same symbol
                // is hidden by the closer one.
                if (!marks.Contains(value.Key))
                {
                    // since we are still working on our own shadows, add the names.
                    // when we get to our inherited shadows, we will skip those values for all inherited types
                    marks.Add(value.Key);
                    yield return value;
                }
            }

            if (PrototypeCount != 0)
            {
                // if this is the first call, build a list of discovery times for the inheritance chains
                if (discoveryTimes == null)
                {
                    // With a single prototype there is no shared base to order, so discovery times
                    // are not needed and the chain is followed directly.
                    if (PrototypeCount == 1)
                    {
                        // If the object is not a special case, just look to its first inheritance
                            foreach (var kvp in _prototypes[0].GetValuesHelper(null, marks))
                            {
                                yield return kvp;
                            }

                        yield break;
                    }

                    int time = 0;
                    discoveryTimes = new Dictionary<SystemModelContent, int>();
                    // Discovery times are built once, on the first call, and the same dictionary
                    // is passed down to every prototype in the walk.
                    ConstructDiscoveryTimes(discoveryTimes, ref time);
                }

                foreach (var value in GetValuesWithMultipleInheritance(discoveryTimes, marks))
                    yield return value;
            }
        }

        private IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> GetValuesWithMultipleInheritance(Dictionary<SystemModelContent, int> discoveryTimes, HashSet<DynamicPropertySymbol> marks)
        {
            int time = discoveryTimes[this];

            foreach (var prototype in Prototypes)
            {
                // A prototype is visited from this content only when it was discovered after this
                // content; a shared base is reached through its last-discovered deriver, after all
                // its derivers have shadowed it.
                if (time < discoveryTimes[prototype])
                {
                        foreach (var kvp in prototype.GetValuesHelper(discoveryTimes, marks))
                        {
                            yield return kvp;
                        }
                }
            }
        }

        private void ConstructDiscoveryTimes(Dictionary<SystemModelContent, int> discoveryTimes, ref int time)
        {
            // Times increase in discovery order; the post-increment gives this content the current
            // time and moves the counter on.
            discoveryTimes[this] = time++;

            // Prototypes are walked in reverse, so the first prototype gets the highest time.
            // Content already timed is skipped, which keeps a shared base at the time it was first
            // reached.
            foreach (var prototype in Prototypes.Reverse())
            {
                if (!discoveryTimes.ContainsKey(prototype))
                    prototype.ConstructDiscoveryTimes(discoveryTimes, ref time);
            }
        }

        private bool TryGetValueWithMultipleInheritance<T>(Dictionary<SystemModelContent, int> discoveryTimes, DynamicPropertySymbol symbol, out T value)
        {
            int time = discoveryTimes[this];

            foreach (var prototype in Prototypes)
            {
                // Same rule as GetValuesWithMultipleInheritance, so single value lookup and the
                // full value list agree on which prototype wins.
                if (time < discoveryTimes[prototype])
                {
                    // At each prototype, its local value is checked before its own prototypes, and
                    // the first hit in prototype order ends the search.
                    if (prototype.TryGetLocalValueUnsafe(symbol, out value) 
                     || prototype.TryGetValueWithMultipleInheritance(discoveryTimes, symbol, out value))
                    {
                        return true;
                    }
                }
            }

            value = default(T);
            return false;
        }
        #endregion

        #region AddDependency
        /// <summary>
        /// Adds a dependency to this element.
        /// </summary>
        /// <param name="source">The dependency to add.</param>
        public void AddDependency(ISymbolDependency source)
        {
            // The cast requires the dependency to also be an Element.
            AddComponent((Element)source);
        }

        /// <summary>
        /// Returns an enumerable of all the dependencies this element has.
        /// </summary>
        public IEnumerable<ISymbolDependency> Dependencies
        {
            get { return Components.OfType<ISymbolDependency>(); }
        }
        #endregion

        #region IElementQuery Behavior

        /// <summary>
        /// Queries for services of type T.
        /// </summary>
        /// <typeparam name="T">Type of service to query for.</typeparam>
        /// <returns>A collection of services.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            var type = typeof(T);
            if (type == typeof(ISearchable))
            {
                // A new searchable service is built and configured on every query; it is not
                // cached.
                var searchable = new DefaultSearchableService(this);
                SystemModelSearchableConfigurer.Configure(searchable, this);
                return new QueryResult<T>(searchable as T);
            }
            else
            {
                return
                    new QueryResult<T>(
                        Kind.QueryService<T>().Concat(
                        base.QueryService<T>()).ToList());
            }
        }

        #endregion

        #region MakePropertiesReadOnly Behavior

        private bool _isPropertiesReadOnly;

        /// <summary>
        /// Marks this content's dynamic properties and prototypes as read-only.
        /// Once marked, performing any of the following actions will result in an exception.
        /// <list type="bullet">
        ///   <item>Setting a dynamic property</item>
        ///   <item>Setting a dynamic property to a read-only property after having set it.</item>
        ///   <item>Clearing a dynamic property</item>
        ///   <item>Adding and removing a prototype</item>
        /// </list>
        /// </summary>
        public void MakePropertiesReadOnly()
        {
            // There is no way to undo this; it lasts for the lifetime of the object.
            _isPropertiesReadOnly = true;
        }

        #endregion

        #region Static Fields for Built-in Properties

        /// <summary>
        /// Property path name for the Name
        /// </summary>
        public const string NamePropertyName = "Name";

        /// <summary>
        /// Property path name for the Type
        /// </summary>
        public const string PrototypesPropertyName = "Prototypes";

        /// <summary>
        /// Property path name for the Derivatives
        /// </summary>
        public const string DerivativesPropertyName = "Derivatives";

        /// <summary>
        /// Property path name for the Kind
        /// </summary>
        public const string KindPropertyName = "Kind";

        /// <summary>
        /// This is used to identify the SystemModelContent object post parse fixups
        /// The exact behavior is ill defined here, but must be synchronized with the
        /// CurationService
        /// </summary>
        public const string PostParseFixupName = "NationalInstruments.Restricted.SourceModel.SystemModelContentPostParseFixup";
        
        /// <summary>
        /// Dynamic property symbol for the Name property of SystemModelContent.
        /// </summary>
        public static readonly PropertySymbol NameProperty = ExposeStaticPropertyForLinkedContextPropagation<SystemModelContent>(
            NamePropertyName,
            owner => owner.Name,
            (owner, name) => { owner.Name = (string)name; },
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Dynamic property symbol for the Prototype collection property of SystemModelContent.
        /// </summary>
        public static readonly PropertySymbol PrototypesProperty = ExposeStaticPropertyForLinkedContextPropagation<SystemModelContent>(
            PrototypesPropertyName,
            owner => owner._prototypes,
            (owner, value) => { owner._prototypes = (ContentCollection<SystemModelContent>)value; },
            SystemModelCollectionSerializer<SystemModelContent>.Instance,
            null);

        /// <summary>
        /// Dynamic property symbol for the Derivatives collection property of SystemModelContent.
        /// </summary>
        public static readonly PropertySymbol DerivativesProperty = ExposeStaticPropertyForLinkedContextPropagation<SystemModelContent>(
            DerivativesPropertyName,
            owner => owner._derivatives,
            (owner, value) => { owner._derivatives = (ContentCollection<SystemModelContent>)value; },
            SystemModelCollectionSerializer<SystemModelContent>.Instance,
            null);

        /// <summary>
        /// Dynamic property symbol for the Kind property of the SystemModelContent.
        /// </summary>
        public static readonly PropertySymbol KindProperty = ExposeStaticPropertyForLinkedContextPropagation<SystemModelContent>(
            KindPropertyName,
            owner => owner.Kind,
            (owner, value) => { owner.Kind = (KindInfo)value; },
            KindSerializer.Instance,
            null);
        #endregion

        #region Fields
        private Dictionary<DynamicPropertySymbol, object> _localValues;

        private ContentCollection<SystemModelContent> _prototypes;
        private ContentCollection<SystemModelContent> _derivatives;

        private ICurator _curator;
        private readonly OwnerComponentCollection _components;

        private static class Commons
        {
            public const uint Sct_BadArgument = 1351531500u;
        }
        #endregion
    }
}
