using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Base class for the abstract publish-subscribe definition types.
	/// </summary>
	public abstract class Definition : Content, IElementQualifiedScope
	{
		/// <summary>
		/// Every scope member of this class forwards to this one embedded scope, so the
		/// definition's name, children, objects and dependencies all live here and nowhere else.
		/// </summary>
		private readonly EmbeddedNestedQualifiedScope _embeddedScope;

		/// <summary>
		/// Protected constructor to prevent direct instantiation.
		/// </summary>
		protected Definition()
		{
			// A new definition starts out named "Default", so the name check in CheckModel passes
			// before a caller assigns a real name.
			_embeddedScope = new EmbeddedNestedQualifiedScope(this) { Name = new QualifiedName("Default") };
		}
		#region ModelDefinitionTypeAttribute Override at Instance Level

		/// <summary> This allows the host to change the definition type of this ModelDefinition.  This only changes the 
		/// Definition type in the call to GetLinkedContentModels when the model is being placed, 
		/// but does not change how the ModelDefinition is saved.  This a 'while being placed' flag.
		/// </summary>
		public string OverridingModelDefinitionType { get; set; }

		#endregion

		/// <summary>
		/// Gets the document type identifier for the model.
		/// </summary>
		public string DocumentTypeIdentifier
		{
			get
			{
				Type type = GetType();

				ModelDefinitionTypeAttribute[] identifierAttributes = ReflectionHelpers.GetAttributesForType<ModelDefinitionTypeAttribute>(type);
				// Exactly one attribute must be present for it to count; zero or two or more
				// ModelDefinitionType attributes fall through to the ExportDefinition lookup.
				if (identifierAttributes.Length != 1)
				{
					ExportDefinitionAttribute[] exportAttributes = ReflectionHelpers.GetAttributesForType<ExportDefinitionAttribute>(type);
					// The same one-attribute rule applies here; without a single ExportDefinition
					// attribute the type's full name becomes the identifier.
					if (exportAttributes.Length != 1)
					{
						return type.FullName;
					}
					return exportAttributes[0].ModelDefinitionType;
				}
				// ModelDefinitionTypeAttribute wins over ExportDefinitionAttribute when a type
				// carries one of each. For DefaultTarget, which carries only
				// ExportDefinition("DefaultTarget"), the result is "DefaultTarget".
				return identifierAttributes[0].ModelDefinitionType;
			}
		}

		/// <summary>
		/// <para>Called to validate the model graph.</para>
		/// <para>Override to provide custom validation.</para>
		/// </summary>
		/// <param name="context">The validation context.</param>
		/// <returns>Whether the context is okay.</returns>
		public override bool CheckModel(ValidationContext context)
		{
			// A definition may sit at the top level with no parent, or directly under a Namespace,
			// SourceFile or MergeScript; any other parent fails validation.
			context.Assert(
				(Parent == null || Parent is Namespace || Parent is SourceFile || Parent is MergeScript),
				"invalid parent");
			
			context.Assert(_embeddedScope.Name != null,
				"qualified name cannot be null");
			// This reads Head, so it only runs safely when Name is non-null; a null name is
			// reported by the assert above and skipped here.
			context.Assert(_embeddedScope.Name == null || !String.IsNullOrEmpty(_embeddedScope.Name.Head),
				"qualified name must have at least one part");

			// The local checks run first, and base validation still runs after a failed assert, so
			// one pass can report several problems.
			return base.CheckModel(context);
		}

		/// <summary>
		/// <para>Classes should override this method to accept an element visitor.</para> 
		/// <example>
		/// <code>
		/// public sealed class Foo : Definition
		/// {
		///    public override void AcceptVisitor(IElementVisitor visitor)
		///    {
		///       // NOTE: when copying this code into your classes remember to call operations in this
		///       //       order! visitor.Foo must always be second! If you do not call base.AcceptVisitor
		///       //       in this order then you will confuse many utility classes.
		///       if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
		///          base.AcceptVisitor(visitor);
		///       
		///       visitor.VisitFoo(this);
		///       
		///       if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
		///          base.AcceptVisitor(visitor);
		///    }
		/// }
		/// </code>
		/// </example>
		/// <param name="visitor">A visitor of a model graph.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Base visiting runs before or after VisitDefinition as the visitor asks, and
			// VisitDefinition always stays in the middle; subclasses that copy this pattern must
			// keep that order.
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
				base.AcceptVisitor(visitor);
			visitor.VisitDefinition(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
				base.AcceptVisitor(visitor);
		}

		#region IElementQualifiedScope Members

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.DependencyChanged"/>.
		/// </summary>
		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",	Justification = "TODO")]
		public event EventHandler<DependencyChangedEventArgs> DependencyChanged
		{
			// Handlers attach to the embedded scope, so they are raised by the embedded scope and
			// also by NotifyDependencyChanged below.
			add { _embeddedScope.DependencyChanged += value; }
			remove { _embeddedScope.DependencyChanged -= value; }
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.Name"/>.
		/// </summary>
		public QualifiedName Name
		{
			get { return _embeddedScope.Name; }
			// Setting the name replaces the scope's name directly; this getter can return null
			// after a null is set, and CheckModel reports that case.
			set { _embeddedScope.Name = value; }
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.ParentScope"/>.
		/// </summary>
		public IQualifiedScope ParentScope
		{
			get { return _embeddedScope.ParentScope; }
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.Partial"/>.
		/// </summary>
		public bool Partial
		{
			get { return _embeddedScope.Partial; }
			set { _embeddedScope.Partial = value; }
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.ChildScopes"/>.
		/// </summary>
		public IEnumerable<IQualifiedScope> ChildScopes
		{
			get { return _embeddedScope.ChildScopes; }
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.QualifiedObjects"/>.
		/// </summary>
		public virtual IEnumerable<IQualifiedObject> QualifiedObjects
		{
			get { return _embeddedScope.QualifiedObjects; }
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.QualifiedDependencies"/>.
		/// </summary>
		public IEnumerable<IQualifiedDependency> QualifiedDependencies
		{
			get { return _embeddedScope.QualifiedDependencies; }
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.Resolve(QualifiedName,QualifiedName)"/>.
		/// This method is virtual because we have another, slightly different and more constrained 
		/// implementation for WorkspaceElement.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
		public virtual IEnumerable<IQualifiedObject> Resolve(QualifiedName scopeName, QualifiedName qualifiedName)
		{
			// This is virtual so derived types can narrow resolution; the base form defers
			// entirely to the embedded scope.
			return _embeddedScope.Resolve(scopeName, qualifiedName);
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.GetDependencySources"/>.
		/// </summary>
		public IEnumerable<IQualifiedDependency> GetDependencySources(IQualifiedObject target)
		{
			return _embeddedScope.GetDependencySources(target);
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.GetDependencyTargets"/>.
		/// </summary>
		public IEnumerable<IQualifiedObject> GetDependencyTargets(IQualifiedDependency source)
		{
			return _embeddedScope.GetDependencyTargets(source);
		}
                
        /// <summary>
        /// Forwards to <see cref="EmbeddedNestedQualifiedScope.GetUniqueName"/>.
        /// </summary>
        /// <param name="comparison">Analogous to <see cref="StringComparison"/></param>
        /// <returns>the new name</returns>
        public string GetUniqueName(string baseName, Func<string, string> transform, StringComparison comparison)
        {
            // The comparison argument decides whether candidate names that differ only in case
            // count as clashes.
            return _embeddedScope.GetUniqueName(baseName, transform, comparison);
        }
        /// <summary>
        /// Forwards to <see cref="EmbeddedNestedQualifiedScope.GetUniqueNameAvoidingReservedNames"/>.
        /// </summary>
        /// <param name="comparison">Analogous to <see cref="StringComparison"/></param>
        /// <param name="reservedNames">Additional names that should be avoided when generating a qualified name</param>
        /// <returns>the new name</returns>
        public string GetUniqueNameAvoidingReservedNames(string baseName, Func<string, string> transform, StringComparison comparison, IEnumerable<QualifiedName> reservedNames)
        {
            // Reserved names are avoided as well as names already in the scope, so a caller can
            // keep names free that are not registered yet.
            return _embeddedScope.GetUniqueNameAvoidingReservedNames(baseName, transform, comparison, reservedNames);
        }
        

		#region INestedQualifiedScope Members

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.AllQualifiedObjects"/>.
		/// </summary>
		public IEnumerable<IQualifiedObject> AllQualifiedObjects
		{
			get { return _embeddedScope.AllQualifiedObjects; }
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.AllQualifiedDependencies"/>.
		/// </summary>
		public IEnumerable<IQualifiedDependency> AllQualifiedDependencies
		{
			get { return _embeddedScope.AllQualifiedDependencies; }
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.AllRelationships"/>.
		/// </summary>
		public IEnumerable<QualifiedRelationship> AllRelationships
		{
			get { return _embeddedScope.AllRelationships; }
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.AddQualifiedObject"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public void AddQualifiedObject(IQualifiedObject qobject)
		{
			_embeddedScope.AddQualifiedObject(qobject);
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.RemoveQualifiedObject"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public void RemoveQualifiedObject(IQualifiedObject qobject)
		{
			_embeddedScope.RemoveQualifiedObject(qobject);
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.AddQualifiedDependent"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public void AddQualifiedDependent(IQualifiedDependent dependent)
		{
			_embeddedScope.AddQualifiedDependent(dependent);
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.RemoveQualifiedDependent"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public void RemoveQualifiedDependent(IQualifiedDependent dependent)
		{
			_embeddedScope.RemoveQualifiedDependent(dependent);
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.DetachParentScope"/>.
		/// </summary>
		public void DetachParentScope()
		{
			_embeddedScope.DetachParentScope();
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.AttachParentScope"/>.
		/// </summary>
		public void AttachParentScope(IElementQualifiedScope parentScope)
		{
			// Unlike ParentScope, which is read-only, the parent scope can only change through
			// this method and DetachParentScope.
			_embeddedScope.AttachParentScope(parentScope);
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.ExtractChildScope"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public void ExtractChildScope(IElementQualifiedScope scope)
		{
			_embeddedScope.ExtractChildScope(scope);
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.MergeChildScope"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public void MergeChildScope(IElementQualifiedScope scope)
		{
			_embeddedScope.MergeChildScope(scope);
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.UpdateQualifiedObjectName"/>.
		/// </summary>
		public void UpdateQualifiedObjectName(IQualifiedObject target, QualifiedName oldName)
		{
			_embeddedScope.UpdateQualifiedObjectName(target, oldName);
		}

		/// <summary>
		/// Forwards to <see cref="EmbeddedNestedQualifiedScope.UpdateQualifiedDependencyTargetName"/>.
		/// </summary>
		public void UpdateQualifiedDependencyTargetName(
			IQualifiedDependency dependency,
			QualifiedName oldTargetName,
			bool resolveShouldManagePostTransactionDelegate)
		{
			// The flag is passed through unchanged; this class never reads it.
			_embeddedScope.UpdateQualifiedDependencyTargetName(dependency, oldTargetName, resolveShouldManagePostTransactionDelegate);
		}

		#endregion

		/// <summary>
		/// Raise the <see cref="DependencyChanged"/> event.
		/// </summary>
		/// <param name="e">Arguments to the event.</param>
		public void NotifyDependencyChanged(DependencyChangedEventArgs e)
		{
			// Raising the event goes through the embedded scope, which owns the handler list
			// filled by the DependencyChanged accessors.
			_embeddedScope.NotifyDependencyChanged(e);
		}

		#endregion
	}
}
