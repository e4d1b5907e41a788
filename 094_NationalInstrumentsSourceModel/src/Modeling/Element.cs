using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.Composition;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>The object that all other objects in the <see cref="SourceFile"/> derive from. 
	/// <p>Serves as the base object for objects participating in transactions (TransactedObject) and model validation (ValidatedObject).</p>
	/// </summary>
	public abstract class Element : INotifyPropertyChanged
	{
		private Element _parent;
		private ParentChildCollection _children;
		private MessageCollection _messages;
		private Documentation _documentation;
		private int _notifyAncestorDeletingCount;
		private int _notifyAncestorChangedCount;
		private bool _notifyDescendantChanged;
		private bool _locked;

		/// <summary>Gets the SourceFile in which this model element lives</summary>
		public abstract SourceFile File { get; }

		/// <summary>Gets the model in which this model element lives</summary>
		public abstract IModel Model { get; }

		/// <summary>Gets the message group scope that this model element is a part of. All messages for model elements in the message scope are rolled up into a single list.</summary>
		public abstract IMessageGroupScope MessageScope { get; }

		/// <summary>Gets the active transaction manager. The object must be attached to a source file or an exception is thrown.</summary>
		public abstract ITransactionManager TransactionManager { get; }

		/// <summary>Gets the active transaction recruiter. The object must be attached to a source file or an exception is thrown.</summary>
		public abstract ITransactionRecruiter TransactionRecruiter { get; }

		/// <summary>Gets the rule registrar that will be used by this object and its descendants. The rule registrar defines what rules can run on a given model.</summary>
		public abstract IRuleRegistrar RuleRegistrar { get; }

		/// <summary>Returns the unattached transaction recruiter if it has one. It is assumed that after getting the recruiter the transaction is started. 
		/// If an exception is thrown while in the middle of transaction manipulation, unattached model elements have no way to handle this. 
		/// So instead reset the transaction manager, with <see cref="ITransactionManager.EndCurrentTransactionWithoutCommand()"/>,to roll-back all in progress transactions.
		/// <div class="alert">If the element is attached to a file, it uses the file's transaction manager and this will throw and exception.</div>
		/// </summary>
		internal abstract ITransactionRecruiter ReleaseUnattachedRecruiter();
		private bool _canHaveChildren = true;

		/// <summary>Initializes a new instance of this class.</summary>
		protected Element()
		{
			// Qualified objects and dependents are registered with a scope only from
			// OnEveryAncestorChanged, so they ask for ancestor-changed calls from the start. No
			// parent exists yet, so only this element's own count becomes 1.
			if ((this is IQualifiedDependent) || (this is IQualifiedObject))
				{ RequiresAncestorChanged = true; }
		}
		#region Children

		/// <summary>
		/// Determines if the element can have children.
		/// </summary>
		public bool CanHaveChildren
		{
			get { return _canHaveChildren; }
			protected set { _canHaveChildren = value; }
		}

		#endregion

		/// <summary>Gets or sets whether this element will call <see cref="OnAncestorDeleting"/> on this element's parent.</summary>
		public bool RequiresAncestorDeleting
		{
			get
			{
				// This is a count, not a flag, so several independent requests can be outstanding.
				// It reads true while any remain.
				return _notifyAncestorDeletingCount > 0;
			}
			// Each true adds one and each false removes one. Going below zero throws instead of
			// wrapping, so every false must follow an earlier true.
			set
			{
				if (value) 
					{ _notifyAncestorDeletingCount++; }
				else
				{
					if( _notifyAncestorDeletingCount == 0 )
						{ throw new InvalidOperationException( "Cannot go negative" ); }
					_notifyAncestorDeletingCount--;
				}
	
				// The parent is updated through its own setter, which in turn updates the
				// parent's own parent, and so on. An ancestor's count therefore reflects requests
				// made anywhere below it.
				if( HasParent )
					{ Parent.RequiresAncestorDeleting = value; }
			}
		}

		/// <summary>Gets or sets whether this element will call <see cref="OnAncestorChanged"/> on its parent, 
		/// (calling <see cref="OnEveryAncestorChanged"/> will happen if true.)</summary>
		public bool RequiresAncestorChanged
		{
			get
			{
				return _notifyAncestorChangedCount > 0;
			}
			// Same counting scheme as RequiresAncestorDeleting. A false with the count at zero
			// throws.
			set
			{
				if (value) 
					{ _notifyAncestorChangedCount++; }
				else
				{
					if( _notifyAncestorChangedCount == 0 ) 
						{ throw new InvalidOperationException( "Cannot go negative" ); }
					_notifyAncestorChangedCount--;
				}
				if( HasParent )
					{ Parent.RequiresAncestorChanged = value; }
			}
		}

		/// <summary>Gets or sets whether this element will call <see cref="OnDescendantInserted"/>, <see cref="OnDescendantRemoved"/> and <see cref="OnDescendantMoved"/> 
		/// if it causes a change on any of its descendants.</summary>
		public bool RequiresDescendantChanged
		{
			get
			{
				// The getter also reads true while any ancestor has the flag set. Setting false
				// here only clears the local flag and cannot turn off what an ancestor requests.
				return (_notifyDescendantChanged || (HasParent && Parent.RequiresDescendantChanged));
			}
			set { _notifyDescendantChanged = value; }
		}

		/// <summary>Gets if this element has a parent.</summary>
		public bool HasParent { get { return (_parent != null); } }

		/// <summary>Gets the parent object for this model element in the current transaction. </summary>
		public Element Parent
		{
			get { return _parent; }
			// This only assigns the field and raises Parent. It does not add to or remove from any
			// Children collection, so the caller must keep the two in step.
			internal set 
			{ 
			    _parent = value;
			    OnPropertyChanged("Parent");
			}
		}

		/// <summary>
		/// A single shared instance is handed out for every element that cannot have children, so
		/// it must never be changed.
		/// </summary>
		private readonly static EmptyParentChildrenCollection _emptyChildren = new EmptyParentChildrenCollection();

		/// <summary>Gets a read-only collection of children objects for this model element.</summary>
		public IParentChildCollection<Element> Children
		{
			get
			{
				// While children are disallowed, any collection already created is hidden but
				// kept. It shows again if the flag is turned back on.
				if (!_canHaveChildren)
					{ return _emptyChildren; }

				// Created on first access, so elements that never have children do not pay for an
				// empty collection.
				if (_children == null)
					{ _children = new ParentChildCollection(this); }

				return _children;
			}
		}

		/// <summary>Gets or sets an override to the display name of the model element (if any).</summary>
		public string Facade
		{
			get { return _facade; }
			set
			{
				// An equal value does nothing and enlists no undo entry.
				if (_facade != value)
				{
					string oldFacade = _facade;
					_facade = value;
					// The field is assigned before enlisting. The undo and redo delegate writes
					// the field directly, so replaying a change never enlists a new item. The
					// recruiter is needed even for a change, so this can throw when the element
					// has no usable recruiter.
					this.TransactionRecruiter.EnlistPropertyItem(this, "Facade", oldFacade, _facade, (f, reason) => _facade = f, TransactionHints.Visual);
				}
			}
		}

		/// <summary>
		/// Starts as an empty string, not null, so the first set to null counts as a change.
		/// </summary>
		private string _facade = String.Empty;

		/// <summary>Gets the ModelDocumentation container for method and class comments of the current model element in the current transaction.</summary>
		public Documentation Documentation
		{
			get
			{
				if (_documentation == null)
				{
				    // Built through the virtual factory on first access, so derived types can
				    // supply their own container.
				    _documentation = CreateDocumentation();
				}
				return _documentation;
			}
		}

		/// <summary>Factory Method for creating the Element specific Documentation Container</summary>
		protected virtual Documentation CreateDocumentation()
		{
			return new Documentation(this);
		}
		#region File

		/// <summary>Gets whether the element it currently attached to a source file.</summary>
		public bool InOpenFile { get { return (File != null) && (File.Parent != null); } }

		#endregion

		#region Locked

		/// <summary>Specifies if this model element should permit an exception to be thrown if a method is used to change the model.
		/// <seealso cref="ThrowIfLocked"/>
		/// </summary>
		public bool Locked
		{
			get { return _locked; }
			// Raises Locked on every set, even when the value is unchanged.
			set 
			{ 
				_locked = value;
				OnPropertyChanged("Locked");
			}
		}

		#endregion

		#region Messages

		/// <summary>Gets the list of messages for this model element.</summary>
		public MessageCollection Messages
		{
			get
			{
				// Created lazily. Callers inside this class test _messages directly so they do not
				// create collections just to move them between scopes.
				if (_messages == null)
				{
					_messages = new MessageCollection();
					// If there is no scope yet, the collection is not registered here.
					// ManageMessageGroupScope adds it when the element later gains a scope.
					if (MessageScope != null)
						{ MessageScope.AllMessages.AddCollection(_messages); }
				}

				return _messages;
			}
		}

		/// <summary>Adds the message to the current message collection.</summary>
		/// <param name="severity">The <see cref="MessageSeverity"/> for the  message.</param>
		/// <param name="category">The type of message being reported.</param>
		/// <param name="code">Sub-type of message being reported. Provides a good way to do contextual matching in unit tests.</param>
		/// <param name="arguments">Arguments to format the message resource string with.</param>
		/// <returns>The newly created message.</returns>
		public Message ReportMessage(MessageSeverity severity, string category, int code, params string[] arguments)
		{
			var message = new Message(this, severity, category, code, arguments);
			Messages.Add(message);
			return message;
		}

		/// <summary>Adds a <see cref="MessageSeverity"/>.Error message to the current message collection. </summary>
		/// <returns>The newly created message.</returns>
		/// <inheritdoc cref="ReportMessage(MessageSeverity, string, int, string[])"/>
		public Message ReportError(string category, int code, params string[] arguments)
		{
			return ReportMessage(MessageSeverity.Error, category, code, arguments);
		}

		/// <summary>Adds a <see cref="MessageSeverity"/>.Warning message to the current message collection. </summary>
		/// <returns>The newly created message.</returns>
		/// <inheritdoc cref="ReportMessage(MessageSeverity, string, int, string[])"/>
		public Message ReportWarning(string category, int code, params string[] arguments)
		{
			return ReportMessage(MessageSeverity.Warning, category, code, arguments);
		}

		#endregion

		/// <summary>Gets whether this element can be deleted (by calling <see cref="Delete()"/>).</summary>
		public virtual bool CanDelete { get { return true; } }

		/// <summary>Deletes this element and all its descendants from the model.</summary>
		/// <seealso cref="CanDelete"/>
		public void Delete()
		{
			// When CanDelete is false nothing happens and no error is raised. The order matters:
			// self is told first, then descendants, and removal comes last, so all handlers still
			// see the element attached. The recurse predicate skips any subtree whose deleting
			// count is zero, since no element there asked to be told. Alias children are not
			// visited.
			if (CanDelete)
			{
				//Notify self
				OnDeleting();

				//Notify Children and Descendants with ancestor deleting.
				this.ForEachDescendantOfType<Element>(
					descendant => descendant.RequiresAncestorDeleting,
					descendant => { if (descendant.RequiresAncestorDeleting) { descendant.OnAncestorDeleting(this); } });

				//Removed from parent
				Remove();
			}
		}
		/// <summary>
		/// Removes the element from its parent.
		/// </summary>
		/// <returns>True if element was in parent collection; otherwise, false.</returns>
		public bool Remove()
		{
			// Returns false without doing anything when there is no parent.
			return (Parent != null) && Parent.Children.Remove(this);
		}

		/// <summary>Notification that one or more transactions are being routed up to visual objects was received.</summary>
		/// <param name="routedTransactions">The transactions being routed.</param>
		public virtual void OnRoutedTransactions(IEnumerable<TransactionItem> routedTransactions)
		{
		}

		/// <summary>Accepts the visitor passed to this model element. A visitor pattern implementation.</summary>
		/// <param name="visitor">The visitor to accept.</param>
		public virtual void AcceptVisitor(IElementVisitor visitor)
		{
			visitor.VisitElement(this);
		}

		/// <summary>Gets the name of the schema this model element belongs to (a model's own, for the model itself)</summary>
		public virtual string SchemaName { get { return (this as IModel ?? Model).ModelName; } }

		/// <summary>
		/// Gets the common immediate ancestor of this element and the element passed.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public Element GetCommonAncestor(Element element)
		{
			// The cheap cases come first: same element, or a direct parent and child in either
			// order. The element passed must not be null.
			if ( this == element )
				return this;
			if ( Parent == element )
				return element;
			if ( element.Parent == this )
				return this;


			// With no parent, this element can only be a common ancestor by being an ancestor of
			// the other one.
			if ( !HasParent )
			{
				foreach( var bParent in element.GetAncestors( ) )
				{
					if ( this == bParent )
						return this;
				}
				return null;
			}

			// If the other element is a root and is not found here, the general search below still
			// runs and returns null.
			if ( !element.HasParent )
			{
				foreach( var aParent in GetAncestors( ) )
				{
					if ( aParent == element )
						return element;
				}
			}

			// This returns the nearest ancestor of this element that also lies on the other chain.
			// It walks the other chain once per step, so the cost is the product of the two
			// depths. Returns null for elements in separate trees.
			foreach( var aParent in GetAncestors( ) )
			{
				if ( aParent == element )
					return element;

				foreach( var bParent in element.GetAncestors( ) )
				{
					if ( bParent == this )
						return this;

					if ( bParent == aParent )
						return aParent;
				}
			}

			return null;
		}

		/// <summary>Gets the list of ancestors for this model element up to the source file. The file is not enumerated.</summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
		public IEnumerable<Element> GetAncestors()
		{
			// This is a lazy iterator. Each step reads the current Parent, so re-parenting during
			// enumeration changes what is returned. This element itself is never included.
			Element parent = Parent;
			while (parent != null)
			{
				yield return parent;
				parent = parent.Parent;
			}
		}

		/// <summary>Gets the first ancestor of the requested type or null if no ancestor exists.</summary>
		/// <typeparam name="T">The generic type to request</typeparam>
		/// <returns>The an instance of the requested ancestor or null if no instance is found.</returns>
		[SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "The method doesn't need a parameter")]
		public T GetFirstAncestorOfType<T>() where T : class
		{
			for (Element parent = Parent; parent != null; parent = parent.Parent)
			{
				T result = parent as T;
				if (result != null)
					{ return result; }
			}
			return default(T);
		}

		/// <summary>Gets the first of this element and its ancestors of the requested type.</summary>
		/// <typeparam name="T">The generic type to request</typeparam>
		/// <returns>An instance of the this or an ancestor of the requested type or null if no instance is found.</returns>
		[SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "The method doesn't need a parameter")]
		public T GetFirstSelfAndAncestorOfType<T>() where T : class
		{
			for (Element element = this; element != null; element = element.Parent)
			{
				T result = element as T;
				if (result != null)
					{ return result; }
			}
			return default(T);
		}

		/// <summary>Gets the list of ancestors for this model element including this model element.</summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
		public IEnumerable<Element> GetSelfAndAncestors()
		{
			return Enumerable.Repeat(this, 1).Concat(GetAncestors());
		}

		/// <summary>Gets self (if the predicate requests this) and descendants using of the current element using a breadth-first search algorithm.</summary>
		/// <param name="visitChildrenPredicate">The predicate to allow queries to not recurse into sub trees. If it returns true the an item is in the result set and its children exist in the children.
		/// If it returns false the item is in the result set but its children are not. Allows short-circuiting in recursive calls.</param>
		/// <returns>An enumerator that iterates through the collection.</returns>
		public IEnumerable<Element> GetSelfAndDescendantsBreadthFirst(Predicate<Element> visitChildrenPredicate = null)
		{
			// When the predicate rejects this element, only this element is returned and no
			// descendant is enumerated.
			return (visitChildrenPredicate == null || visitChildrenPredicate(this)) ? Enumerable.Repeat(this, 1).Concat(GetDescendantsBreadthFirst(visitChildrenPredicate)) : Enumerable.Repeat(this, 1);
		}

		/// <summary>Gets descendants of the element using a breadth-first search algorithm.</summary>
		/// <param name="visitChildrenPredicate">The predicate to allow queries to not recurse into sub trees. If it returns true the an item is in the result set and its children exist in the children.
		/// If it returns false the item is in the result set but its children are not. Allows short-circuiting in recursive calls.</param>
		/// <returns>An enumerator that iterates through the collection.</returns>
		public IEnumerable<Element> GetDescendantsBreadthFirst(Predicate<Element> visitChildrenPredicate = null)
		{
			// The capacity is only a starting size. The queue grows as needed. Alias children are
			// included, unlike in the ForEach methods.
			Queue<Element> elementQueue = new Queue<Element>(100);
			foreach (Element e in Children)
			{
				elementQueue.Enqueue(e);
			}
			while (elementQueue.Count > 0)
			{
				Element current = elementQueue.Dequeue();
				yield return current;
				// A rejected element is still yielded. Only its children are left out.
				if (visitChildrenPredicate == null || visitChildrenPredicate(current))
				{
					foreach (Element child in current.Children)
					{
						elementQueue.Enqueue(child);
					}
				}
			}
		}

		/// <summary>Gets self (if the predicate requests this) and descendants using of the current element using a depth-first search algorithm.</summary>
		/// <param name="visitChildrenPredicate">The predicate to allow queries to not recurse into sub trees. If it returns true the an item is in the result set and its children exist in the children.
		/// If it returns false the item is in the result set but its children are not. Allows short-circuiting in recursive calls.</param>
		/// <returns>An enumerator that iterates through the collection.</returns>
		public IEnumerable<Element> GetSelfAndDescendantsDepthFirst(Predicate<Element> visitChildrenPredicate)
		{
			return (visitChildrenPredicate == null || visitChildrenPredicate(this)) ? Enumerable.Repeat(this, 1).Concat(GetDescendantsDepthFirst(visitChildrenPredicate)) : Enumerable.Repeat(this, 1);
		}

		/// <summary>Gets descendants of the element using a depth-first search algorithm.</summary>
		/// <param name="visitChildrenPredicate">The predicate to allow queries to not recurse into sub trees. If it returns true the an item is in the result set and its children exist in the children.
		/// If it returns false the item is in the result set but its children are not. Allows short-circuiting in recursive calls.</param>
		/// <returns>An enumerator that iterates through the collection.</returns>
		public IEnumerable<Element> GetDescendantsDepthFirst(Predicate<Element> visitChildrenPredicate = null)
		{
			// Children are pushed last to first so they pop in index order. For example, A, B, C
			// are pushed as C, B, A, and A comes out first, followed by its own subtree.
			Stack<Element> elementStack = new Stack<Element>(100);
			for (int i = Children.Count - 1; i >= 0; --i)
			{
				elementStack.Push(Children[i]);
			}
			while (elementStack.Count > 0)
			{
				Element current = elementStack.Pop();
				yield return current;
				if (visitChildrenPredicate == null || visitChildrenPredicate(current))
				{
					for (int i = current.Children.Count - 1; i >= 0; --i)
					{
						elementStack.Push(current.Children[i]);
					}
				}
			}
		}

		/// <summary>Invokes specified <see cref="T:System.Action`1"/> delegate on every ancestor of the current element that matches the type provided.</summary>
		/// <param name="action">The <see cref="T:System.Action`1"/> delegate to invoke on every ancestor of the current element.</param>
		/// <typeparam name="T">The type of the ancestors on which the action will be invoked.</typeparam>
		public void ForEachAncestorOfType<T>(Action<T> action) where T : class
		{
			for (Element parent = Parent; parent != null; parent = parent.Parent)
			{
				T result = parent as T;
				if (result != null)
					{ action(result); }
			}
		}

		/// <summary>Invokes specified <see cref="T:System.Action`1"/> delegate on every descendant of the current element that matches the type provided.</summary>
		/// <param name="recursePredicate">The predicate to allow queries to not recurse into sub trees. If it returns true the an item is in the result set and its children exist in the children.
		/// If it returns false the item is in the result set but its children are not. Allows short-circuiting in recursive calls.</param>
		/// <param name="action">The <see cref="T:System.Action`1"/> delegate to invoke on every ancestor of the current element.</param>
		/// <typeparam name="T">The type of the ancestors on which the action will be invoked.</typeparam>
		public void ForEachDescendantOfType<T>(Predicate<Element> recursePredicate, Action<T> action) where T : class
		{
			// Same ordering as GetDescendantsDepthFirst, but this runs eagerly and leaves out
			// alias entries, so aliased elements are reached only through the tree that owns them.
			Stack<Element> elementStack = new Stack<Element>(100);
			for (int i = Children.Count - 1; i >= 0; --i)
			{
				if (!Children.IsAlias(Children[i]))
				{
					elementStack.Push(Children[i]);
				}
			}
			while (elementStack.Count > 0)
			{
				Element current = elementStack.Pop();
				T result = current as T;
				if (result != null)
					{ action(result); }
				// The predicate applies to every element, including those that do not match T. An
				// element that does not match can still be descended into, and a matching element
				// gets the action even when its children are skipped.
				if (recursePredicate == null || recursePredicate(current))
				{
					for (int i = current.Children.Count - 1; i >= 0; --i)
					{
						if (!current.Children.IsAlias(current.Children[i]))
						{
							elementStack.Push(current.Children[i]);
						}
					}
				}
			}
		}

		/// <summary>Invokes specified <see cref="T:System.Action`1"/> delegate on the current element and if it matches the type provided, all of its descendants that matches the type provided.</summary>
		/// <param name="recursePredicate">The predicate to allow queries to not recurse into sub trees. If it returns true the an item is in the result set and its children exist in the children.
		/// If it returns false the item is in the result set but its children are not. Allows short-circuiting in recursive calls.</param>
		/// <param name="action">The <see cref="T:System.Action`1"/> delegate to invoke on every ancestor of the current element.</param>
		/// <typeparam name="T">The type of the ancestors on which the action will be invoked.</typeparam>
		public void ForSelfAndEachDescendantOfType<T>(Predicate<Element> recursePredicate, Action<T> action) where T : class
		{
			// Unlike GetSelfAndDescendantsDepthFirst, a false predicate on this element skips
			// everything, including the action on this element itself.
			if (recursePredicate == null || recursePredicate(this))
			{
				T selfResult = this as T;
				if (selfResult != null)
					{ action(selfResult); }

				Stack<Element> elementStack = new Stack<Element>(100);
				for (int i = Children.Count - 1; i >= 0; --i)
				{
					if (!Children.IsAlias(Children[i]))
					{
						elementStack.Push(Children[i]);
					}
				}
				while (elementStack.Count > 0)
				{
					Element current = elementStack.Pop();
					T result = current as T;
					if (result != null)
						{ action(result); }
					if (recursePredicate == null || recursePredicate(current))
					{
						for (int i = current.Children.Count - 1; i >= 0; --i)
						{
							if (!current.Children.IsAlias(current.Children[i]))
							{
								elementStack.Push(current.Children[i]);
							}
						}
					}
				}
			}
		}

		/// <summary>Invokes specified Action delegate on the current element and if it matches the type provided, all of its descendants that matches the type provided in a bottom-up fashion.
		/// This function visits them in a depth-first way (visits the first child and calls recursively, then visits its second child , etc., calls itself)
		/// always starting from the last child of the parent
		/// </summary>
		/// <param name="recursePredicate">The predicate to allow queries to not recurse into sub trees. If it returns true the an item is in the result set and its children exist in the children.
		/// If it returns false the item is in the result set but its children are not. Allows short-circuiting in recursive calls.</param>
		/// <param name="action">The Action delegate to invoke on every ancestor of the current element.</param>
		/// <typeparam name="T">The type of the ancestors on which the action will be invoked.</typeparam>
		public void ForSelfAndEachDescendantOfTypeBottomUp<T>(Predicate<Element> recursePredicate, Action<T> action) where T : class
		{
			if (recursePredicate == null || recursePredicate(this))
			{
				// This recurses, so stack depth equals tree depth. Children run last to first, and
				// every descendant is handled before its ancestor.
				for (int i = Children.Count - 1; i >= 0; --i)
				{
					if (!Children.IsAlias(Children[i]))
					{
						Children[i].ForSelfAndEachDescendantOfTypeBottomUp<T>(recursePredicate, action);
					}
				}

				// The action on this element runs only after its whole subtree. This suits
				// teardown, where children must be handled before their parent.
				T selfResult = this as T;
				if (selfResult != null)
				{
					action(selfResult);
				}
			}
		}

		#region Tree Navigation

		/// <summary>Determines if the current model element is a descendant of the specified model element.</summary>
		/// <param name="possibleAncestor">The model element to check ancestry against.</param>
		/// <returns><c>true</c> if the specified model element is an ancestor of the current model element; otherwise, <c>false</c>.</returns>
		public bool IsDescendantOf(Element possibleAncestor)
		{
			return possibleAncestor.IsAncestorOf(this);
		}

		/// <summary>Determines if the specified model element is a descendant of the current model element.</summary>
		/// <param name="possibleDescendant">The model element to check ancestry against.</param>
		/// <returns><c>true</c> if the specified model element is a descendant of the current model element; otherwise, <c>false</c>.</returns>
		public bool IsAncestorOf(Element possibleDescendant)
		{
			// This is strict: the walk starts at the parent, so an element is never its own
			// ancestor.
			for (Element element = possibleDescendant.Parent; element != null; element = element.Parent)
			{
				if (element == this)
					{ return true; }
			}
			return false;
		}

		#endregion

		/// <summary>Clones this element and all its decendants from the model.</summary>
		/// <returns>The clone results for the operation.</returns>
		/// <exception cref="InvalidOperationException">If the element is not attached to a SourceFile this method will throw an exception</exception>
		[SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "SourceFile", Justification = "TODO")]
		public CloneResult Clone()
		{
			// Only the parameterless overload needs a file, because it takes its composition host
			// from the file.
			if (File == null)
			    throw new InvalidOperationException("Cannot clone an element unless it is attached to a SourceFile");
			return Clone(this.File.Host);
		}

		/// <summary>Clones this element and all its decendants from the model.</summary>
		/// <param name="compositionHost">The composition host to use to find clone helpers for elements when cloning</param>
		/// <returns>The clone results for the operation.</returns>
		public CloneResult Clone(NationalInstruments.Composition.ICompositionHost compositionHost)
		{
			// A single-element selection is cloned, so this goes through the same path as cloning
			// a user selection.
			return new ElementSelection() { SelectedElements = { this } }.Clone(compositionHost);
		}

		/// <summary>Helper method that throws a <see cref="LockedElementException"/> if the model element is locked.</summary>
		protected internal void ThrowIfLocked()
		{
			if (Locked)
				{ throw new LockedElementException(); }
		}

		#region Private Utility Methods for Event Dispatch

        #region OnEveryParentChanged
        /// <summary>
        /// Call this after Parent is set to the new parent, since the new scope is read from
        /// Parent. The message collections of this element and its non-alias descendants are moved
        /// from the old scope to the new one. Nothing happens when the scope is the same.
        /// </summary>
        private void ManageMessageGroupScope(Element oldParent)
        {
            // Manage message group scopes.
            IMessageGroupScope oldMessageScope = (oldParent == null) ? null : oldParent.MessageScope;
            IMessageGroupScope newMessageScope = (Parent == null) ? null : Parent.MessageScope;

            if (oldMessageScope != newMessageScope)
            {
                if (oldMessageScope != null)
                {
                    // Elements that never created a collection are skipped, so none are created
                    // here.
                    if (_messages != null)
                        { oldMessageScope.AllMessages.RemoveCollection(_messages); }
                    this.ForEachDescendantOfType<Element>(
                        null,
                        descendant => { if (descendant._messages != null) { oldMessageScope.AllMessages.RemoveCollection(descendant._messages); } });
                }
                if (newMessageScope != null)
                {
                    if (_messages != null)
                        { newMessageScope.AllMessages.AddCollection(_messages); }
                    this.ForEachDescendantOfType<Element>(
                        null,
                        descendant => { if (descendant._messages != null) { newMessageScope.AllMessages.AddCollection(descendant._messages); } });
                }
            }
        }

        /// <summary>
        /// Register and remove rules for the model when moving a model.
        /// </summary>
        /// <param name="oldParent">The prior parent of this model.</param>
        protected void ManageModelRules(Element oldParent)
        {
            // Also reads the new registrar from Parent, so it must run after the parent is
            // assigned.
            IRuleRegistrar oldRuleRegistrar = (oldParent == null) ? null : oldParent.RuleRegistrar;
            IRuleRegistrar newRuleRegistrar = (Parent == null) ? null : Parent.RuleRegistrar;

            if (oldRuleRegistrar != newRuleRegistrar)
            {
                // Rules are registered only when moving from no registrar to a registrar. This
                // element and every model below it are registered, including those reached through
                // aliases. Every other transition changes nothing here.
                if (oldRuleRegistrar == null && newRuleRegistrar != null)
                {
                    if (this is IModel)
                    {
                        newRuleRegistrar.RegisterRulesForModel((IModel)this);
                    }
                    foreach (IModel model in GetDescendantsDepthFirst(null).OfType<IModel>())
                    {
                        newRuleRegistrar.RegisterRulesForModel(model);
                    }
                }
                else if (oldRuleRegistrar != null && newRuleRegistrar != null)
                {
                    // Ignore - No need to do something
                }
            }
        }
        #endregion

        #region OnPropertyChanged

		/// <summary>Raises the <see cref="PropertyChanged"/> event (per <see href="http://msdn.microsoft.com/en-us/library/ms229614.aspx">Microsoft's .NET Framework Design Guidelines</see>).</summary>
		/// <param name="propertyName">The name of the property which has been changed.</param>
		public virtual void OnPropertyChanged(string propertyName)
		{
			// The handler is copied to a local so an unsubscribe between the null test and the
			// call cannot cause a null call.
			PropertyChangedEventHandler dispatcher = PropertyChanged;
			if (dispatcher != null)
			{
				dispatcher(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>Occurs when this element is about to be deleted (by calling <see cref="Delete()"/>).</summary>
		protected virtual void OnDeleting() { }

		/// <summary>Many times models need to know about changes to their ancestors, for example if a model element needs to route selection up to a parent scope model 
		/// it also needs to know when the parent it is referring to is removed. 
		/// Another example is to notify any <see cref="IFile.IncludedFiles"/> that a model they are using is deleted (so they can remove it and any dependent objects).
		/// </summary>
		/// <param name="ancestor"></param>
		protected virtual void OnAncestorDeleting(Element ancestor) { }

		/// <summary>Called after immediate contents of a model change operation have finished. This could be during an insert or remove operation.</summary>
		protected internal virtual void OnEveryParentChanged(Element oldParent, ParentChangeReason reason)
		{
		    // Both helpers compare oldParent with the Parent already assigned, so this runs after
		    // the move.
		    ManageMessageGroupScope(oldParent);
		    ManageModelRules(oldParent);

			//if either is true, then we Register it 
			if (RequiresAncestorChanged|| RequiresAncestorDeleting)
			{
			    //first, "pull down" the value, so that then possible "new parents"
                // will get the new (larger) value pushed up.
				if (oldParent != null)
				{
				    // This step applies only when this element or its subtree asked for ancestor
				    // notices. Counts are changed on the fields directly, bypassing the setters,
				    // which would throw at zero and walk the chain again. For example, if this
				    // element holds 2, every old ancestor with a nonzero count drops by 2.
				    for (var parent = oldParent; parent != null; parent = parent.Parent)
				    {
				        // Ancestors already at zero are left alone.
				        if (parent.RequiresAncestorChanged)
				            parent._notifyAncestorChangedCount -= _notifyAncestorChangedCount;
                        if (parent.RequiresAncestorDeleting)
                            parent._notifyAncestorDeletingCount -= _notifyAncestorDeletingCount;
				    }
				}
				// Now "push up" the new value.
				if (Parent != null)
				{
				    // This element's whole count is added to each new ancestor. With a count of 2,
				    // every new ancestor gains 2, so its count again covers the requests in its
				    // subtree.
				    for (var parent = Parent; parent != null; parent = parent.Parent)
				    {
						if(RequiresAncestorChanged)
							parent._notifyAncestorChangedCount += _notifyAncestorChangedCount;
						if (RequiresAncestorDeleting)
							parent._notifyAncestorDeletingCount += _notifyAncestorDeletingCount;
				    }
				}
			}
		}

		/// <summary>Occurs when this element or one of its ancestors has been moved.</summary>
		/// <param name="newAncestor">The new ancestor (or null if there is none).</param>
		/// <param name="oldAncestor">The old ancestor (or null if there was none).</param>
		/// <param name="reason">The reason for the parent being changed</param>
		/// <remarks><p>This method is experimental and may changed or be removed in the future.</p></remarks>
		protected internal virtual void OnEveryAncestorChanged(Element newAncestor, Element oldAncestor, ParentChangeReason reason)
		{
		    // An element can implement more than one of these interfaces, and each one is handled.
		    var qualifiedObject = this as IQualifiedObject;
		    if(qualifiedObject != null)
                ManageQualifiedObject(qualifiedObject, newAncestor, oldAncestor, reason);
		    var qualifiedDependent = this as IQualifiedDependent;
		    if (qualifiedDependent != null)
				ManageQualifiedDependent(qualifiedDependent, newAncestor, oldAncestor);
            var qualifiedScope = this as IElementQualifiedScope;
            if (qualifiedScope != null)
                ManageTransactedQualifiedScope(qualifiedScope, newAncestor, oldAncestor);
		}

		/// <summary>Notification that the parent element for the current element has changed (if <see cref="OnEveryParentChanged"/> is not present).</summary>
		/// <param name="oldParent">The parent prior to the change being made or null if there wasn't one.</param>
		protected internal virtual void OnParentChanged(Element oldParent)
		{
			if (Parent != null)
			{
				// The search starts at the new parent, itself included. No root scope above means
				// no notice.
				RootScope rootScope = Parent.GetFirstSelfAndAncestorOfType<RootScope>();
				if (rootScope != null)
				{
					// Every non-alias element in the moved subtree, this one included, receives
					// the root scope found above its new parent.
					this.ForSelfAndEachDescendantOfType<Element>(
						null,
						element => element.OnRootScopeChanged(rootScope));
				}
			}
		}

		/// <summary>Notification that the parent or one of its ancestors has changed (if <see cref="OnEveryAncestorChanged"/> is not present).</summary>
		/// <param name="newAncestor">The new ancestor or null if there isn't one.</param>
		/// <param name="oldAncestor">The old ancestor prior to the change being made or null if there wasn't one.</param>
		protected internal virtual void OnAncestorChanged(Element newAncestor, Element oldAncestor) { }

		/// <summary>Notification that the rootScope for this element has changed.</summary>
		/// <param name="oldRootScope">The old root scope that was in place for this element.</param>
		protected internal virtual void OnRootScopeChanged(RootScope oldRootScope) { }

		/// <summary>Occurs when an object is inserted into the children property.</summary>
		/// <param name="child">The child being inserted.</param>
		protected internal virtual void OnChildInserted(Element child) { }

		/// <summary>Occurs when an object is aliased into the <see cref="Children"/> property.</summary>
		/// <param name="item">The object being aliased.</param>
		protected internal virtual void OnAliasInserted(Element item) { }

		/// <summary>Occurs when an object is removed from the <see cref="Children"/> property.</summary>
		/// <param name="child">The object being removed.</param>
		/// <param name="index">The object's index before it was removed.</param>
		protected internal virtual void OnChildRemoved(Element child, int index) { }

		/// <summary>Occurs when a child that is an alias is removed</summary>
		/// <param name="removedAlias">The aliased object being removed.</param>
		protected internal virtual void OnAliasRemoved(Element removedAlias) { }

		/// <summary>Occurs when one of this object's descendants is inserted into its tree.</summary>
		/// <param name="descendant">The descendant being inserted.</param>
		protected internal virtual void OnDescendantInserted(Element descendant) { }

		/// <summary>Occurs when one of this object's descendants is removed from its tree.</summary>
		/// <param name="descendant">The descendant being removed.</param>
		/// <param name="oldParent">The descendant's old parent before it was removed.</param>
		/// <param name="index">The descendant's index before it was removed.</param>
		protected internal virtual void OnDescendantRemoved(Element descendant, Element oldParent, int index) { }

		/// <summary>Occurs when one of this object's descendants is moved within the tree.</summary>
		/// <param name="descendant">The descendant being moved.</param>
		/// <param name="oldParent">The descendant's old parent before it was removed.</param>
		/// <param name="oldIndex">The descendant's index before it was removed.</param>
		protected internal virtual void OnDescendantMoved(Element descendant, Element oldParent, int oldIndex) { }
		
		#region Model Validation - OBSOLETE
		/// <summary>Checks the source model to ensure that the required rules for a completed model are present.</summary>
		/// <param name="context">The validation context with the state necessary to check the model.</param>
		/// <returns>True if the context is valid; otherwise, false.</returns>
		public virtual bool CheckModel(ValidationContext context)
		{
			return context.IsValid;
		}
		/// <summary>Ensures that the object and all of its descendants are complete (the model has all items it required).</summary>
		public virtual void EnsureModel( ValidationContext context ) { }
		
		/// <summary>
		/// Checks the source model of this element for model errors and ensures that it does not have problems like unbound elements, and missing children. Adds message to the context as it goes.
		/// </summary>
		/// <param name="context">The validation context to add any errors to.</param>
		/// <returns>True if the element is valid, otherwise false.</returns>
		public virtual bool Validate(ValidationContext context)
		{
			CheckModel(context);
			return context.IsValid;
		}

		#endregion

		#endregion

		#endregion

		#region DPath

		/// <summary>Matches a path expression against this object. </summary>
		/// <returns>Returns a list of <see cref=" Element"/> objects which match the path.</returns>
		/// <remarks>Includes '.' for dpaths. Does not include '/'.</remarks>
		/// <param name="path">The path to match.</param>
		public IEnumerable<Element> Match(DPath path)
		{
			return path.Matches(this);
		}
		#endregion
		#region IPropertyMergeDispatcher

		/// <summary>Finds the MergeTarget this model element is associated with.</summary>
		/// <returns>The <see cref="IMergeTarget"/> associated with this model element, if one exists; null otherwise.</returns>
		/// <remarks><para>For now, the only way to associate a MergeTarget with a model element is for the MergeTarget
		/// to actually exist as an ancestor of that model element. This is kind of a weird reversal of the "idiom" that we've
		/// historically used, which is based on "Facades".
		/// However, relying on this ancestor relationship will remain "supported", because if we find ourselves needing to
		/// put this attachment behind an abstraction layer I will have identifed "Element.FindMergeTarget()" as being how we
		/// request the target for an arbitrary model element.</para></remarks>
		public virtual IMergeTarget FindMergeTarget()
		{
			// Includes this element, so an element that is itself a merge target returns itself.
			return this.GetFirstSelfAndAncestorOfType<IMergeTarget>();
		}
		#endregion

		#region Private Utility Methods
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "reason", Justification = "TODO")]
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		public void ManageQualifiedObject(IQualifiedObject qualifiedObject, Element newAncestor, Element oldAncestor, ParentChangeReason reason)
		{
			// Each scope is the nearest one at or above the given ancestor. A null ancestor gives
			// no scope.
			IElementQualifiedScope newScope = GetTransactedQualifiedScope(newAncestor);
			IElementQualifiedScope oldScope = GetTransactedQualifiedScope(oldAncestor);
			if (oldScope != newScope)
			{
				// This removes only when the object no longer reports a parent scope, and adds
				// only when it already reports the new scope. ParentScope must already reflect the
				// move when this runs.
				if (oldScope != null && qualifiedObject.ParentScope == null)
					oldScope.RemoveQualifiedObject(qualifiedObject);
				if (newScope != null && qualifiedObject.ParentScope == newScope)
					newScope.AddQualifiedObject(qualifiedObject);
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		public void ManageQualifiedDependent(IQualifiedDependent qualifiedDependent, Element newAncestor, Element oldAncestor)
		{
			// Same rules as ManageQualifiedObject, applied to dependents.
			IElementQualifiedScope newScope = GetTransactedQualifiedScope(newAncestor);
			IElementQualifiedScope oldScope = GetTransactedQualifiedScope(oldAncestor);
			if (newScope != oldScope)
			{
				if (oldScope != null && qualifiedDependent.ParentScope == null)
					oldScope.RemoveQualifiedDependent(qualifiedDependent);
				if (newScope != null && qualifiedDependent.ParentScope == newScope)
					newScope.AddQualifiedDependent(qualifiedDependent);
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		void ManageTransactedQualifiedScope(IElementQualifiedScope scope, Element newAncestor, Element oldAncestor)
		{
			IElementQualifiedScope newScope = GetTransactedQualifiedScope(newAncestor);
			IElementQualifiedScope oldScope = GetTransactedQualifiedScope(oldAncestor);
			if (newScope != oldScope)
			{
				if (oldScope != null && scope.ParentScope == null)
				{
					// The scope is detached from its parent before the old parent extracts it.
					scope.DetachParentScope();
					oldScope.ExtractChildScope(scope);
				}
				if (newScope != null && scope.ParentScope == newScope)
				{
					// The new parent merges the child scope first. The child is attached only
					// after that.
					newScope.MergeChildScope(scope);
					scope.AttachParentScope(newScope);
				}
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		static IElementQualifiedScope GetTransactedQualifiedScope(Element element)
		{
			// The walk starts at the element itself, so an element that is a scope is its own
			// result.
			for (Element parent = element; parent != null; parent = parent.Parent)
			{
				if (parent is IElementQualifiedScope)
					return (IElementQualifiedScope)parent;
			}
			return null;
		}
		#endregion

		#region Event Handling

		/// <summary>Occurs when the element is modified by transaction handlers.</summary>
		[SuppressMessage( "NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
	}
}
