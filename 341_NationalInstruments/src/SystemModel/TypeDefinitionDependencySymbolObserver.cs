using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

// ReSharper disable once CheckNamespace
namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Handles processing changes to ValriTor dependency symbols that can potentially need TypeDefinition to be pulled in.
    /// </summary>
    internal sealed class TypeDefinitionDependencySymbolObserver : DependencySymbolObserver<ValriTor, TypeDefinitionDependency>
    {
        /// <summary>
        /// Respond to a symbol being added.
        /// </summary>
        /// <param name="source">The qualified source we're registered on.</param>
        /// <param name="process">The process the source is a member of.</param>
        /// <param name="newValue">The new value of the symbol.</param>
        public override void OnAdded(IQualifiedSource source, IProcess process, ValriTor newValue)
        {
            // there may already be a TypeDefinitionDependency if we're copying a source with a type definition the deps of the source and apply them
            // this is intended to pick up primitives and other non-typedefs only.
            if (!source.Dependencies.AnyOfType<TypeDefinitionDependency>(source))
            {
                // Runs only when the source has no type definition dependency yet, so dependencies
                // already brought in by a copy are kept and not rebuilt.
                TypeDefinitionSupport.SetTypeDefinitionDependencies(newValue, (Element)source);    
            }
        }

        /// <summary>
        /// Respond to a symbol's value being changed.
        /// </summary>
        /// <param name="source">The qualified source we're registered on.</param>
        /// <param name="process">The process the source is a member of.</param>
        /// <param name="oldValue">The old value of the symbol.</param>
        /// <param name="newValue">The new value of the symbol.</param>
        public override void OnValueChanged(IQualifiedSource source, IProcess process, ValriTor oldValue, ValriTor newValue)
        {
            // we want to respond and check for a TypeDefinition for all TypeDefinitions no matter what.
            TypeDefinitionSupport.SetTypeDefinitionDependencies(newValue, (Element)source);
        }

        /// <summary>
        /// Create the TypeDefinitionDependencySymbolTargetExportChanged.
        /// </summary>
        /// <param name="dependency">The type definition dependency.</param>
        /// <param name="symbol">The dynamic property symbol.</param>
        /// <returns>New instance of TypeDefinitionDependencySymbolTargetExportChanged.</returns>
        public override DependencySymbolTargetExportChanged CreateTargetExportChanged(TypeDefinitionDependency dependency, DynamicPropertySymbol symbol)
        {
            // Flags use with any symbol other than DataType, but execution still goes on to create
            // the export change.
            Log.Assert(236923270u, symbol == Symbols.DataType, "this observer is only intended to work with Symbols.DataType");

            return TypeDefinitionDependencySymbolTargetExportChanged.Create(dependency, symbol);
        }

        /// <summary>
        /// Handles when the observed symbol is cleared from the System Variable
        /// </summary>
        public override void OnCleared(IQualifiedSource source, IProcess process, ValriTor oldValue)
        {
            // Clearing the symbol removes the source's type definition targets, which is the
            // reverse of the set made when it is added or changed.
            TypeDefinitionSupport.ClearTypeDefinitionTargets((Element)source);
        }
    }
}
