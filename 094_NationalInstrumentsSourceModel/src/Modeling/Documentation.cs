using System;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Naming;
#region Using Directives

#endregion

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Provides the documentation of a <see cref="Element"/>.
    /// </summary>
    public class Documentation
    {
        /// <summary>
        /// Gets or sets the internal name.
        /// </summary>
        /// <value>The internal name.</value>
        protected string InternalName { get; set; }

        /// <summary>
        /// Gets or sets the internal description.
        /// </summary>
        /// <value>The internal description.</value>
        protected string InternalDescription { get; set; }

        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        /// <value>The owner.</value>
        protected Element Owner { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Documentation"/> class.
        /// </summary>
        /// <param name="owner">The owner of this object.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = @"TODO")]
        public Documentation(Element owner)
        {
            // Needs to be done before Initialize.
            InternalName = string.Empty;
            // The constructor's own defaults apply only until Initialize runs, because Initialize
            // replaces both of them.
            InternalDescription = string.Empty;
            Owner = owner;
            // Initialize goes after setting Owner and InternalName as it may need the owner in InitializeDocumentation.
            Initialize(owner);
        }
        
        /// <summary>
        /// Initializes the documentation for one model. 
        /// </summary>
        /// <param name="owner">Owner.</param>
        protected virtual void Initialize(Element owner)
        {
            // A default Name/Description pair is provided for each class as instance_Name and instance_Description.
            // The instance here is the element's type.
            string fullTypeNameWithoutNamespace = owner.GetType().FullName;
            // Remove also a '.' from the name.
            string typeName = fullTypeNameWithoutNamespace.Remove(0, fullTypeNameWithoutNamespace.LastIndexOf('.') + 1);

            // Resources are only looked up for an owner attached to a file, since the resource
            // manager is reached through the file's host; a detached owner goes straight to the
            // fallback.
            if(owner.File != null)
            {
                InternalName = owner.File.Host.CompositionContainer.GetExportedValue<ResourceManager.IResourceManager>().LoadString(owner.GetType(), typeName + "_Name");
                InternalDescription = owner.File.Host.CompositionContainer.GetExportedValue<ResourceManager.IResourceManager>().LoadString(owner.GetType(), typeName + "_Description");
            }

            // This also catches a resource lookup that came back empty, not only the detached
            // case, so Name is never left empty here.
            if (string.IsNullOrEmpty(InternalName))
            {
                // Otherwise stick with the type name and hope it isn't too obscure.
                InternalName = typeName.Remove(0,typeName.LastIndexOf('.')+ 1);
            }
        }

        /// <summary>
        /// Gets the name. 
        /// </summary>
        /// <value>The name.</value>
        public virtual string Name
        {
            get
            {
                return InternalName;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public virtual string Description
        {
            get
            {
                return InternalDescription;
            }
        }

        /// <summary>
        /// Gets the instance name.
        /// </summary>
        /// <value>The name of the instance.</value>
        public virtual string InstanceName
        {
            get
            {
                // The qualified name is preferred only when it converts to a non-empty string;
                // otherwise the type-level Name from Initialize is shown.
                IQualifiedObject qualifiedOwner = Owner as IQualifiedObject;
                if ((qualifiedOwner != null) &&
                    !string.IsNullOrEmpty(QualifiedName.ToStringOrDefault(qualifiedOwner.Name)))
                {
                    return qualifiedOwner.Name.ToString();
                }
                else
                {
                    return Name;
                }
            }
        }
    }
}
