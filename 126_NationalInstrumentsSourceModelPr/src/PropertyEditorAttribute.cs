using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Specifies a type to be used as an editor for a given property.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments", Justification = "Parameter name would violate other policies and property is not necessary")]
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class PropertyEditorAttribute : Attribute
    {
        /// <summary>
        /// The assembly qualifed name of the editor.
        /// </summary>
        private readonly string _assemblyQualifiedName;

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "t", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private static void VerifyTypeIsOk(Type t)
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="PropertyEditorAttribute"/> class.
        /// </summary>
        /// <param name="editorAssemblyQualifiedName">
        /// The assembly qualified name of the editor.
        /// </param>
        public PropertyEditorAttribute(string editorAssemblyQualifiedName)
        {
            // The name is stored as given and not checked here. A null or unresolvable name leaves
            // the property without a custom editor when it is resolved later, rather than
            // throwing.
            _assemblyQualifiedName = editorAssemblyQualifiedName;
        }

        /// <summary>
        /// Gets the assembly qualified name of the editor.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Qualifed", Justification = "TODO")]
        public string EditorAssemblyQualifedName
        {
            // This string is also the key of the shared editor cache, so properties naming the
            // same editor type share one editor instance.
            get { return _assemblyQualifiedName; }
        }
    }
}
