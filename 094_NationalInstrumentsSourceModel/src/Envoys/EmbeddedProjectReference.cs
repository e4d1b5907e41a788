/*
 * A definition reference whose definition lives inside the project's own file, in a namespace
 * named after the reference, rather than in a file of its own. Because ReferencedFile is
 * Project.File, InitializeNew runs without opening its own transaction and places the default
 * definition in a namespace first named after the project. InitializationComplete then renames
 * that namespace and the definition to this reference's Name. Validate rebinds the definition by
 * looking that namespace up by Name, and RemoveFromProject deletes it.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Envoys
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(EmbeddedProjectReference))]
    public class EmbeddedProjectReference : DefinitionReference
    {
        /// <summary>
        /// Creates a new EmbeddedProjectReference.
        /// </summary>
        public EmbeddedProjectReference()
        {
        }

        internal override void AddEnvoyKeywords()
        {
            base.AddEnvoyKeywords();
            // The base adds "DefinitionReference" first, so both keywords are bound.
            AddBindingKeywords("EmbeddedReference", false);
        }

        /// <summary>
        /// Assumes InitializeNew set Definition and placed it directly in the Namespace it created.
        /// </summary>
        internal override void InitializationComplete()
        {
            base.InitializationComplete();
            ((Namespace)Definition.Parent).Name = Name;
            Definition.Name = Name;
        }

		/// <inheritdoc/>
        public override bool Validate(Modeling.ValidationContext context)
        {
            // Only the Start state rebinds; First throws InvalidOperationException if no namespace
            // carries this Name, and the namespace's first definition supplies both Definition and
            // the overriding type.
            if (context.State == ValidationState.Start)
            {
                // Find the namespace within the file that matches the envoy name
				var validateNamespace = File.Namespaces.Where(n => n.Name == Name).First();
                // Update the definition pointed to by this envoy
                UpdateDefinition(validateNamespace.Definitions[0]);
            }

            return base.Validate(context);
        }

        public override SourceFile ReferencedFile
        {
            get { return Project.File; }
        }

        public override void RemoveFromProject()
        {
            if (Project != null)
            {
                if (ReferencedFile != null)
                {
                    var namespaceNode = ReferencedFile.Namespaces.Where(c => c.Name == Name).FirstOrDefault();
                    if (namespaceNode != null)
                    {
                        // A User transaction is begun only when the manager reports one should be;
                        // otherwise the variable holds null.
                        using (var projectItemResult = ReferencedFile.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBeginTransaction ? ReferencedFile.TransactionManager.BeginTransaction("Remove Project Item", TransactionPurpose.User) : null)
                        {
                            ReferencedFile.Children.Remove(namespaceNode);
                            projectItemResult.CheckNullCommit();
                        }
                    }
                }
                // The base removal runs whether or not a matching namespace was found, but only
                // when Project is non-null.
                base.RemoveFromProject();
            }
        }
    }
}
