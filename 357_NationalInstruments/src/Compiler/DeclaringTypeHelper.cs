using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Class for getting and setting declaring types.
    /// </summary>
    public static class DeclaringTypeHelper
    {
        /// <summary>
        /// The descriptor's name is this helper's full type name, so every graph stores its
        /// declaring type under one shared attribute key.
        /// </summary>
        private static readonly AttributeDescriptor _declaringTypeTokenName = new AttributeDescriptor(typeof(DeclaringTypeHelper).FullName, false);
        /// <summary>
        /// A fixed string key rather than a type name; the getter and setter below must use this
        /// same descriptor or they will not see each other's value.
        /// </summary>
        private static readonly AttributeDescriptor _declaringTypeCompileSpecificationTokenName = new AttributeDescriptor("NationalInstruments.Compiler.DeclaringTypeCompileSpecification", false);

        /// <summary>
        /// Gets the <see cref="DeclaringTypeAttributeToken"/> of the <see cref="DfirRoot"/>. This represents
        /// the <see cref="ValriTor"/> of the class the <see cref="DfirRoot"/> is contained within, if any.
        /// </summary>
        /// <param name="graph"><see cref="DfirRoot"/>.</param>
        /// <returns><see cref="DeclaringTypeAttributeToken"/>.</returns>
        public static ValriTor GetDeclaringType(this DfirRoot graph)
        {
            // Reading goes through GetOrCreate, so asking for the declaring type of a graph that
            // never had one registers the attribute instead of failing.
            return graph.GetOrCreateNamedSparseAttributeToken<ValriTor>(_declaringTypeTokenName).GetAttribute(graph);
        }

        /// <summary>
        /// Sets the <see cref="DeclaringTypeAttributeToken"/> of the <see cref="DfirRoot"/>. This represents
        /// the <see cref="ValriTor"/> of the class the <see cref="DfirRoot"/> is contained within, if any.
        /// </summary>
        /// <param name="graph"><see cref="DfirRoot"/>.</param>
        /// <param name="declaringType">Declaring type.</param>
        public static void SetDeclaringType(this DfirRoot graph, ValriTor declaringType)
        {
            graph.GetOrCreateNamedSparseAttributeToken<ValriTor>(_declaringTypeTokenName).SetAttribute(graph, declaringType);
        }

        /// <summary>
        /// Retrieves the declaring type's associated <see cref="CompileSpecification"/>.
        /// </summary>
        /// <param name="graph"><see cref="DfirRoot"/></param>
        /// <returns>The declaring type's associated <see cref="CompileSpecification"/>. May be <see langword="null" />.</returns>
        public static CompileSpecification GetDeclaringTypeCompileSpecification(this DfirRoot graph)
        {
            // The specification sits inside a wrapper, and the getter reads the wrapper's Value,
            // so a graph that was never assigned one returns null as documented.
            return graph.GetOrCreateNamedSparseAttributeToken<CompileSpecificationWrapper>(_declaringTypeCompileSpecificationTokenName).
                GetAttribute(graph).Value;
        }

        /// <summary>
        /// Assigns the declaring type's associated <see cref="CompileSpecification"/>
        /// </summary>
        /// <param name="graph"><see cref="DfirRoot"/></param>
        /// <param name="declaringTypeCompileSpecification">The declaring type's associated
        /// <see cref="CompileSpecification"/></param>
        public static void SetDeclaringTypeCompileSpecification(this DfirRoot graph, CompileSpecification declaringTypeCompileSpecification)
        {
            // A new wrapper is made on every set, so setting null stores a wrapper whose Value is
            // null rather than removing the attribute.
            graph.GetOrCreateNamedSparseAttributeToken<CompileSpecificationWrapper>(_declaringTypeCompileSpecificationTokenName).
                SetAttribute(graph, new CompileSpecificationWrapper(declaringTypeCompileSpecification));
        }

        /// <summary>
        /// Determines whether or not the graph belongs to a class member.
        /// </summary>
        /// <param name="graph">The <see cref="DfirRoot"/> in question.</param>
        /// <returns>Whether or not the <see cref="DfirRoot"/> is a class member.</returns>
        public static bool IsClassMember(this DfirRoot graph)
        {
            // A graph counts as a class member only when a declaring type has been set; an unset
            // ValriTor means it is not.
            return !GetDeclaringType(graph).IsUnset();
        }
    }
}
