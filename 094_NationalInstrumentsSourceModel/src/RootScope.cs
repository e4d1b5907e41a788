using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// The implied outermost scope of the model
	/// </summary>
	[Export(typeof(RootScope))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public sealed class RootScope : NationalInstruments.SourceModel.Modeling.Element, NationalInstruments.SourceModel.Modeling.IElementQualifiedScope, NationalInstruments.SourceModel.Naming.IQualifiedScope, NationalInstruments.SourceModel.Naming.IQualifiedObject, NationalInstruments.SourceModel.Modeling.IMessageGroupScope
	{
		/// <summary>
		/// Created on first access to AllMessages, after which the same instance is always
		/// returned.
		/// </summary>
		private MessageGroup _messageGroup;
		/// <summary>
		/// Every scope operation on the root is forwarded to this embedded scope, which is given
		/// this instance as its owner.
		/// </summary>
		private NationalInstruments.SourceModel.Modeling.EmbeddedRootQualifiedScope _embeddedScope;

		/// <summary>
		/// Initializes a new instance of the <see cref="RootScope"/> class.
		/// </summary>
		public RootScope()
		{
			_embeddedScope = new NationalInstruments.SourceModel.Modeling.EmbeddedRootQualifiedScope(this);
		}

		/// <summary>
		/// Gets or sets the composition host.
		/// </summary>
		/// <value>The composition host.</value>
		[Import]
		public NationalInstruments.Composition.ICompositionHost Host { get; set; }

		/// <summary>
		/// Gets the file containing this element.
		/// </summary>
		/// <value>
		/// The file containing this element.
		/// </value>
		public override SourceFile File
		{
			// The root belongs to no file. As with Model, TransactionManager and RuleRegistrar,
			// callers must handle null.
			get { return null; }
		}

		/// <summary>
		/// Gets the message scope.
		/// </summary>
		/// <value>The message scope.</value>
		public override IMessageGroupScope MessageScope
		{
			get { return this; }
		}

		/// <summary>
		/// Gets the model containing this element.
		/// </summary>
		/// <value>The model containing this element.</value>
		public override IModel Model
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the transaction manager.
		/// </summary>
		/// <value>The transaction manager.</value>
		public override NationalInstruments.SourceModel.Modeling.ITransactionManager TransactionManager
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the transaction recruiter.
		/// </summary>
		/// <value>The transaction recruiter.</value>
		public override NationalInstruments.SourceModel.Modeling.ITransactionRecruiter TransactionRecruiter
		{
			get
			{
				// Unlike the transaction manager, the recruiter is never null: the shared null
				// recruiter is returned.
				return NullRecruiter.Current;
			}
		}

		/// <summary>
		/// Gets the rule registrar.
		/// </summary>
		/// <value>The rule registrar.</value>
		public override NationalInstruments.SourceModel.Modeling.IRuleRegistrar RuleRegistrar
		{
			get { return null; }
		}

		// The root scope is never outside the tree, so it has no recruiter of its own to hand over.
		internal override NationalInstruments.SourceModel.Modeling.ITransactionRecruiter ReleaseUnattachedRecruiter()
		{
			return null;
		}

		/// <summary>
		/// Begins a batch load for efficiency across multiple adds to the root level scope.
		/// </summary>
		/// <returns>A disposable batch load context.</returns>
		public NationalInstruments.SourceModel.Modeling.BatchLoadContext BeginBatchLoad()
		{
			// The caller owns the returned context and should dispose it to end the batch.
			return _embeddedScope.BeginBatchLoad();
		}

		/// <summary>
		/// Resolves all dependencies in the child scopes.
		/// </summary>
		public void ResolveDependencies()
		{
			_embeddedScope.ResolveDependencies();
		}

		/// <summary>
		/// Registers objects from assemblies.
		/// </summary>
		/// <param name="assembly">The assembly.</param>
		public void RegisterAssemblyQualifiedObjects(System.Reflection.Assembly assembly)
		{
			// Throws for a null assembly before any registration happens.
			Verifier.VerifyArgumentIsNotNull(assembly, "assembly");
			// Assembly.GetTypes throws ReflectionTypeLoadException if any type cannot be loaded,
			// and in that case later types in the loop are not registered.
			foreach (Type type in assembly.GetTypes())
			{
				NationalInstruments.SourceModel.Naming.IQualifiedObject typeObj = NationalInstruments.SourceModel.DataTypes.BuiltinDataType.FromType(type);
				_embeddedScope.AddQualifiedObject(typeObj);

				// Public static and instance methods are registered, including inherited ones,
				// because GetMethods returns those by default.
				foreach (System.Reflection.MethodInfo method in type.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance))
				{
					NationalInstruments.SourceModel.Naming.IQualifiedObject methodObj = NationalInstruments.SourceModel.DataTypes.BuiltinMethodInfo.FromMethodInfo(method);
					_embeddedScope.AddQualifiedObject(methodObj);
				}

				// Only public instance constructors are registered, so static constructors are
				// excluded.
				foreach (System.Reflection.ConstructorInfo constructor in type.GetConstructors(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
				{
					NationalInstruments.SourceModel.Naming.IQualifiedObject methodObj = NationalInstruments.SourceModel.DataTypes.BuiltinConstructorInfo.FromConstructorInfo(constructor);
					_embeddedScope.AddQualifiedObject(methodObj);
				}
			}
		}

		/// <summary>
		/// Unregisters objects from assemblies.
		/// </summary>
		/// <param name="assembly">The assembly</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "assembly", Justification = "TODO")]
		public void UnregisterAssemblyQualifiedObjects(System.Reflection.Assembly assembly)
		{
		}

		/// <summary>
		/// Resolution failed event.
		/// </summary>
		public event EventHandler<ResolveFailedEventArgs> ResolveFailed;

		/// <summary>
		/// Checks for the model.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns>bool indicating success.</returns>
		public override bool CheckModel(NationalInstruments.SourceModel.Modeling.ValidationContext context)
		{
			// The root must always be parentless.
			context.Assert(Parent == null, "parent must be null");
			foreach (NationalInstruments.SourceModel.Modeling.Element e in Children)
			{
			}

			return base.CheckModel(context);
		}

		/// <summary>
		/// Accepts the visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		public override void AcceptVisitor(NationalInstruments.SourceModel.Modeling.IElementVisitor visitor)
		{
			// BaseCalling decides whether the base visit runs before or after VisitRootScope, or
			// not at all.
			if (visitor.BaseCalling == NationalInstruments.SourceModel.Modeling.ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitRootScope(this);
			if (visitor.BaseCalling == NationalInstruments.SourceModel.Modeling.ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}

		#region IElementQualifiedScope Members
		/// <summary>
		/// Gets or sets the qualified name.
		/// </summary>
		/// <value>The name.</value>
		public NationalInstruments.SourceModel.Naming.QualifiedName Name
		{
			// The name is always Root. Any attempt to set it throws.
			get { return NationalInstruments.SourceModel.Naming.QualifiedName.Root; }
			set { throw new InvalidOperationException("Cannot change the name of the root scope"); }
		}

		/// <summary>
		/// Gets the parent qualified scope.
		/// </summary>
		/// <value>The parent qualified scope.</value>
		public NationalInstruments.SourceModel.Naming.IQualifiedScope ParentScope
		{
			get { return null; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is partial.
		/// </summary>
		/// <value>If false, all Resolve calls will return an empty collection.</value>
		public bool Partial
		{
			// The root is never partial, and setting this value always throws.
			get { return false; }
			set { throw new InvalidOperationException(); }
		}

		/// <summary>
		/// Gets the child scopes.
		/// </summary>
		/// <value>The child scopes.</value>
		public System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Naming.IQualifiedScope> ChildScopes
		{
			get { return _embeddedScope.ChildScopes; }
		}

		/// <summary>
		/// Gets the qualified objects.
		/// </summary>
		/// <value>The qualified objects.</value>
		public System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Naming.IQualifiedObject> QualifiedObjects
		{
			get { return _embeddedScope.QualifiedObjects; }
		}

		/// <summary>
		/// Gets the qualified dependencies.
		/// </summary>
		/// <value>The qualified dependencies.</value>
		public System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Naming.IQualifiedDependency> QualifiedDependencies
		{
			get { return _embeddedScope.QualifiedDependencies; }
		}

		/// <summary>
		/// Resolves the QualifiedName specified by qualifiedName, relative to the name of this scope.
		/// </summary>
		/// <param name="scopeName">Name of the scope.</param>
		/// <param name="qualifiedName">Qualified name of the scope.</param>
		/// <returns>An enumerable containing the visible resolutions.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Naming.IQualifiedObject> Resolve(NationalInstruments.SourceModel.Naming.QualifiedName scopeName, NationalInstruments.SourceModel.Naming.QualifiedName qualifiedName)
		{
			System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Naming.IQualifiedObject> resolutions = _embeddedScope.Resolve(scopeName, qualifiedName);
			// ResolveFailed is raised only when no resolution is found. The empty result is still
			// returned to the caller.
			if (!resolutions.Any() && ResolveFailed != null)
			{
				ResolveFailed(this, new ResolveFailedEventArgs(new NationalInstruments.SourceModel.Naming.QualifiedNameRelationship(scopeName, qualifiedName)));
			}

			return resolutions;
		}

		/// <summary>
		/// Gets the dependency sources.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <returns>An enumerable containing the dependency sources.</returns>
		public System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Naming.IQualifiedDependency> GetDependencySources(NationalInstruments.SourceModel.Naming.IQualifiedObject target)
		{
			return _embeddedScope.GetDependencySources(target);
		}

		/// <summary>
		/// Gets the dependency targets.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <returns>The dependency targets.</returns>
		public System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Naming.IQualifiedObject> GetDependencyTargets(NationalInstruments.SourceModel.Naming.IQualifiedDependency source)
		{
			return _embeddedScope.GetDependencyTargets(source);
		}

		/// <summary>
		/// Gets a unique name from the base name.
		/// </summary>
		/// <param name="baseName">The base name.</param>
		/// <param name="transform">An optional transformation on the name.</param>
		/// <param name="comparison">The comparison type for matching names.</param>
		/// <returns>Unique name.</returns>
		public string GetUniqueName(string baseName, Func<string, string> transform, StringComparison comparison)
		{
			return _embeddedScope.GetUniqueName(baseName, transform, comparison);
		}

		/// <summary>
		/// Gets all qualified objects.
		/// </summary>
		System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Naming.IQualifiedObject> NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.AllQualifiedObjects
		{
			get { return _embeddedScope.AllQualifiedObjects; }
		}

		/// <summary>
		/// Gets all qualified dependencies.
		/// </summary>
		System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Naming.IQualifiedDependency> NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.AllQualifiedDependencies
		{
			get { return _embeddedScope.AllQualifiedDependencies; }
		}
		/// <summary>
		/// Adds the qualified object.
		/// </summary>
		/// <param name="qualifiedObject">The qualified object.</param>
		void NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.AddQualifiedObject(NationalInstruments.SourceModel.Naming.IQualifiedObject qualifiedObject)
		{
			_embeddedScope.AddQualifiedObject(qualifiedObject);
		}

		/// <summary>
		/// Adds the qualified dependent.
		/// </summary>
		/// <param name="qualifiedDependent">The qualified dependent.</param>
		void NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.AddQualifiedDependent(NationalInstruments.SourceModel.Naming.IQualifiedDependent qualifiedDependent)
		{
			_embeddedScope.AddQualifiedDependent(qualifiedDependent);
		}

		/// <summary>
		/// Removes the qualified object.
		/// </summary>
		/// <param name="qualifiedObject">The qualified object.</param>
		void NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.RemoveQualifiedObject(NationalInstruments.SourceModel.Naming.IQualifiedObject qualifiedObject)
		{
			_embeddedScope.RemoveQualifiedObject(qualifiedObject);
		}
		/// <summary>
		/// Removes the qualified dependent.
		/// </summary>
		/// <param name="qualifiedDependent">The qualified dependent.</param>
		void NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.RemoveQualifiedDependent(NationalInstruments.SourceModel.Naming.IQualifiedDependent qualifiedDependent)
		{
			_embeddedScope.RemoveQualifiedDependent(qualifiedDependent);
		}

		/// <summary>
		/// Detaches the parent scope.
		/// </summary>
		void NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.DetachParentScope()
		{
			_embeddedScope.DetachParentScope();
		}

		/// <summary>
		/// Attaches the parent scope.
		/// </summary>
		/// <param name="parentScope">The parent scope.</param>
		void NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.AttachParentScope(NationalInstruments.SourceModel.Modeling.IElementQualifiedScope parentScope)
		{
			_embeddedScope.AttachParentScope(parentScope);
		}

		/// <summary>
		/// Gets all relationships.
		/// </summary>
		System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Naming.QualifiedRelationship> NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.AllRelationships
		{
			get { return _embeddedScope.AllRelationships; }
		}

		/// <summary>
		/// Extracts the child scope.
		/// </summary>
		/// <param name="childScope">The child scope.</param>
		void NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.ExtractChildScope(NationalInstruments.SourceModel.Modeling.IElementQualifiedScope childScope)
		{
			_embeddedScope.ExtractChildScope(childScope);
		}

		/// <summary>
		/// Merges the child scope.
		/// </summary>
		/// <param name="childScope">The child scope.</param>
		void NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.MergeChildScope(NationalInstruments.SourceModel.Modeling.IElementQualifiedScope childScope)
		{
			_embeddedScope.MergeChildScope(childScope);
		}

		/// <summary>
		/// Updates the qualified name of an object in the qualified scope for a rename in a single step.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="oldName">The old name.</param>
		void NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.UpdateQualifiedObjectName(NationalInstruments.SourceModel.Naming.IQualifiedObject target, NationalInstruments.SourceModel.Naming.QualifiedName oldName)
		{
			_embeddedScope.UpdateQualifiedObjectName(target, oldName);
		}

		/// <summary>
		/// Updates the qualified name of a dependency target in the qualified scope.
		/// </summary>
		/// <param name="dependency">The dependency.</param>
		/// <param name="oldTargetName">The old target name.</param>
		/// <param name="resolveShouldManagePostTransactionDelegate">If <see langword="true"/> then 
		/// the ResolveQualifiedDependency method will manage one post transaction delegate for all dependencies.</param>
		void NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.UpdateQualifiedDependencyTargetName(NationalInstruments.SourceModel.Naming.IQualifiedDependency dependency, NationalInstruments.SourceModel.Naming.QualifiedName oldTargetName, bool resolveShouldManagePostTransactionDelegate)
		{
			_embeddedScope.UpdateQualifiedDependencyTargetName(dependency, oldTargetName, resolveShouldManagePostTransactionDelegate);
		}

		/// <summary>
		/// Notifies the dependency changed event.
		/// </summary>
		/// <param name="e">The <see cref="NationalInstruments.SourceModel.Modeling.DependencyChangedEventArgs"/> instance containing the event data.</param>
		void NationalInstruments.SourceModel.Modeling.IElementQualifiedScope.NotifyDependencyChanged(NationalInstruments.SourceModel.Modeling.DependencyChangedEventArgs e)
		{
			_embeddedScope.NotifyDependencyChanged(e);
		}

		/// <summary>
		/// Occurs when the dependency changed.
		/// </summary>
		public event EventHandler<NationalInstruments.SourceModel.Modeling.DependencyChangedEventArgs> DependencyChanged
		{
			// Handlers are stored on the embedded scope, so they receive that scope's dependency
			// notifications.
			add { _embeddedScope.DependencyChanged += value; }
			remove { _embeddedScope.DependencyChanged -= value; }
		}
		#endregion

		#region IMessageGroupScope Members

		/// <summary>
		/// Gets the parent message group scope.
		/// </summary>
		public NationalInstruments.SourceModel.Modeling.IMessageGroupScope ParentMessageGroupScope
		{
			// The root is the top of the message group chain.
			get { return null; }
		}

		/// <summary>
		/// The all messages in the scope including child scopes
		/// </summary>
		public MessageGroup AllMessages
		{
			get
			{
				if (_messageGroup == null)
				{
					_messageGroup = new MessageGroup();
				}
				return _messageGroup;
			}
		}
		#endregion
	}

	/// <summary>
	/// Carries the scope name and the qualified name that could not be resolved.
	/// </summary>
	public class ResolveFailedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ResolveFailedEventArgs"/> class.
		/// </summary>
		/// <param name="relation">The relation.</param>
		public ResolveFailedEventArgs(NationalInstruments.SourceModel.Naming.QualifiedNameRelationship relation)
		{
			Relation = relation;
		}

		/// <summary>
		/// Gets the relation.
		/// </summary>
		public NationalInstruments.SourceModel.Naming.QualifiedNameRelationship Relation { get; private set; }
	}
}
