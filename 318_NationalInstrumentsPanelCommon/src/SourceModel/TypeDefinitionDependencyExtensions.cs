using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The data types of models that depend on a type definition.
    /// </summary>
    public static class TypeDefinitionDependencyExtensions
    {
        /// <summary>
        /// Gives a model's data type the typedef of the type definition the model depends on: the type wrapped in a
        /// typedef named after the definition (the last segment of its name, the leading segments as its namespace).
        /// A type that already is that typedef, or the type of a model that depends on no type definition, is given
        /// back as it is.
        /// </summary>
        /// <param name="source">The model.</param>
        /// <param name="type">Its data type.</param>
        /// <returns>The data type.</returns>
        public static ValriTor MakeTypedefIfNeeded(this IQualifiedSource source, ValriTor type)
        {
            var dependency = source?.Dependencies.OfType<TypeDefinitionDependency>(source).FirstOrDefault();
            if (dependency == null || dependency.Target == null || dependency.Target.IsEmpty)
            {
                return type;
            }

            QualifiedName typeDefinitionName = dependency.IsControlDefinitionDependency
                ? dependency.Target.GetTypeDefinitionNameFromControlDefinitionName()
                : dependency.Target;
            if (type.GetTypeDefinitionQualifiedName() == typeDefinitionName)
            {
                return type;
            }

            var typedef = (type.IsTypedef() ? type.GetUnderlyingType() : type).MakeTypedef(typeDefinitionName.Last);
            return typeDefinitionName.IsSingle ? typedef : typedef.AddNamespaceName(typeDefinitionName.BeginningSegment);
        }
    }
}
