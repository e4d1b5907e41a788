using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A dependency of an element on the definition of a class its data type names, which gives the type's look (the
    /// colors and the icon wires and terminals of the type are drawn with): the element is told when the class resolves
    /// or its <see cref="TypeAppearanceProperty"/> export changes. Written new: declared in no part; 309's literals,
    /// data items and property nodes and 351's call-by-reference nodes and control references keep these dependencies
    /// in step with their data types.
    /// </summary>
    public class TypeAppearanceDependency : Dependency
    {
        /// <summary>The name of the export of a class definition that tells a change of its look.</summary>
        public const string TypeAppearanceProperty = nameof(TypeAppearanceProperty);

        /// <summary>Initializes a new instance of the <see cref="TypeAppearanceDependency"/> class.</summary>
        /// <param name="source">The element whose data type names the class.</param>
        /// <param name="target">The qualified name of the class.</param>
        public TypeAppearanceDependency(IQualifiedSource source, QualifiedName target)
            : base(source, target, source as IDependencyTargetExportChanged, new[] { TypeAppearanceProperty })
        {
        }

        /// <summary>
        /// Makes an element's type appearance dependencies those of a data type: one on each class the type names
        /// (itself, or as the element type of an array or a field of a cluster, at any depth).
        /// </summary>
        /// <param name="element">The element (an <see cref="IQualifiedSource"/>; another element is left alone).</param>
        /// <param name="dataType">The data type.</param>
        public static void CreateOrUpdateTypeAppearanceDependency(Element element, ValriTor dataType)
        {
            SetTypeAppearanceDependencies(element, new[] { dataType });
        }

        /// <summary>
        /// Makes an element's type appearance dependencies those of several data types (a node's terminals): dependencies
        /// on classes no type names any more are removed, the missing ones added, the others kept.
        /// </summary>
        /// <param name="element">The element (an <see cref="IQualifiedSource"/>; another element is left alone).</param>
        /// <param name="dataTypes">The data types.</param>
        public static void SetTypeAppearanceDependencies(Element element, IEnumerable<ValriTor> dataTypes)
        {
            if (!(element is IQualifiedSource source) || source.Dependencies == null)
            {
                return;
            }
            var names = new List<QualifiedName>();
            foreach (var dataType in dataTypes ?? Enumerable.Empty<ValriTor>())
            {
                CollectClassNames(dataType, names);
            }
            var existing = source.Dependencies.OfType<TypeAppearanceDependency>(source).ToList();
            foreach (var stale in existing.Where(dependency => !names.Contains(dependency.TargetName)))
            {
                source.Dependencies.Remove(source, stale);
            }
            foreach (var name in names.Where(name => existing.All(dependency => dependency.TargetName != name)))
            {
                source.Dependencies.Add(source, new TypeAppearanceDependency(source, name));
            }
        }

        private static void CollectClassNames(ValriTor type, List<QualifiedName> names)
        {
            if (type.IsUnset())
            {
                return;
            }
            if (type.IsClass())
            {
                var name = type.GetTypeDefinitionQualifiedName();
                if (name != null && !name.IsEmpty && !names.Contains(name))
                {
                    names.Add(name);
                }
            }
            else if (type.IsArray())
            {
                CollectClassNames(type.GetElementType(), names);
            }
            else if (type.IsCluster())
            {
                foreach (var field in type.GetFields())
                {
                    CollectClassNames(field.GetDataType(), names);
                }
            }
        }
    }
}
