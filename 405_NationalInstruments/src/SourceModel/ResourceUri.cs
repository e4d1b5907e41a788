using System;

namespace NationalInstruments.SourceModel
{
    // Written new (no part of this generation declares it): the address of a resource in the assembly of a type, which
    // the view models of part 318 (ClusterViewModel.ForegroundUri) give.

    /// <summary>The address of a resource (an image) in the assembly that holds a type.</summary>
    public class ResourceUri
    {
        /// <summary>Initializes a new instance of the <see cref="ResourceUri"/> class.</summary>
        /// <param name="assemblyType">A type of the assembly that holds the resource.</param>
        /// <param name="path">The resource's path in that assembly.</param>
        public ResourceUri(Type assemblyType, string path)
        {
            AssemblyType = assemblyType;
            BasePath = path;
            Uri = new Uri("/" + assemblyType.Assembly.GetName().Name + ";component/" + path.TrimStart('/'), UriKind.Relative);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceUri"/> class for a resource in the assembly of an object's
        /// type (a view model names its own glyphs so: <c>new ResourceUri(this, "Design/Resources/...")</c>; 351, 381,
        /// 123, 316, 390).
        /// </summary>
        /// <param name="owner">The object whose type's assembly holds the resource.</param>
        /// <param name="path">The resource's path in the assembly.</param>
        public ResourceUri(object owner, string path)
            : this(owner.GetType(), path)
        {
        }

        private ResourceUri()
        {
        }

        /// <summary>Gets the address of no resource (a view model without a foreground or background image gives it).</summary>
        public static ResourceUri Empty { get; } = new ResourceUri();

        /// <summary>Gets a type of the assembly that holds the resource, or null for <see cref="Empty"/>.</summary>
        public Type AssemblyType { get; }

        /// <summary>Gets the pack address of the resource.</summary>
        public Uri Uri { get; }

        /// <summary>Gets the path of the resource in its assembly, as given.</summary>
        public string BasePath { get; }
    }
}
