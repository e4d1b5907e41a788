using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// An attribute applied to a <see cref="DynamicComposition"/>-derived type, allowing the type to be discovered by and used by the dynamic composition framework.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportDynamicCompositionAttribute : ExportAttribute, IDynamicCompositionMetadataView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDynamicCompositionAttribute" /> class.
        /// </summary>
        /// <param name="dynamicCompositionType">Type of the dynamic composition. Must inherit from <see cref="IDynamicComposition"/></param>
        /// <param name="fileExtensions">The file extensions which this dynamic composition should handle.</param>
        public ExportDynamicCompositionAttribute(Type dynamicCompositionType, params string[] fileExtensions)
            :base (typeof(IDynamicComposition))
        {
            // Only the full type name is kept, so it can be read from metadata without loading the
            // type; a null type throws here.
            DynamicCompositionType = dynamicCompositionType.FullName;
            // Calling with no extensions gives an empty array; null is substituted only when null
            // is passed explicitly as the array.
            FileExtensions = fileExtensions ?? Enumerable.Empty<string>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDynamicCompositionAttribute" /> class.
        /// </summary>
        /// <param name="dynamicCompositionType">Type of the dynamic composition. Must inherit from <see cref="IDynamicComposition"/></param>
        /// <param name="fileExtensions">The file extensions which this dynamic composition should handle.</param>
        /// <param name="isOwner">Sets whether this dynamic composition is explicitly the owner of the files it consumes</param>
        public ExportDynamicCompositionAttribute(Type dynamicCompositionType, bool isOwner, params string[] fileExtensions)
            : base(typeof(IDynamicComposition))
        {
            // This is the only constructor that sets ownership; the other leaves IsOwner false, so
            // those exports never claim ownership.
            IsOwner = isOwner;
            DynamicCompositionType = dynamicCompositionType.FullName;
            FileExtensions = fileExtensions ?? Enumerable.Empty<string>();
        }

        /// <summary>
        /// Gets or sets the file extensions to dynamically raise composition events on. File extensions are used to identify each
        /// dynamic composition by the file extension they want to consume, this allows host's to determine if a dynamic composition's
        /// functionality is needed before an assembly is loaded into memory to help reduce memory consumption.
        /// </summary>
        public IEnumerable<string> FileExtensions { get; set; }

        /// <summary>
        /// Gets or sets the type of the dynamic composition which extends the <see cref="DynamicComposition"/> base
        /// type and provides runtime methods for dynamically composing components loaded from data files.
        /// </summary>
        public string DynamicCompositionType { get; set; }

        /// <summary>
        /// Sets or gets whether or not a dynamic composition with this export attribute is the owner of the attribute or files it claims
        /// </summary>
        /// <remarks>
        /// If multiple dynamic compositions claim ownership for a file, it will result in a composition error.
        /// Setting this to false means that the dynamic composition will be able to inform the
        /// runtime of which file extensions it uses and what it can do with them, however
        /// This implicit nature means that there is also no guarantee that the file extensions it uses won't be used by someone else.
        /// If you use the optional 'owned' file extensions and add them to the DynamicComposition this export attribute is applied to,
        /// then you are guranteed that the file extension(s) in your dynamic composition will be used by dynmaic compositions which consume
        /// them. This will result in a composition error at launch if another dynamic composition which owns composition attributes is present
        /// on a computer. The reason this is useful is that if perhaps two dynamic compositions use the same extension and one
        /// of those extensions has implicit ownership and the other has explicit ownership, it will always guarantee that
        /// the dynamic composition which explicitly took ownership will be used to handle the file extension.
        /// </remarks>
        public bool IsOwner { get; set; }
    }
}
