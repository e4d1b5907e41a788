using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A control's or data element's dependency on a type definition its type uses (a typedef, or the control
    /// definition of one: the typedef's name with <see cref="TypeDefinitionSupport.ControlDefinitionElementName"/>
    /// appended), found by the typedef's qualified name.
    /// </summary>
    public class TypeDefinitionDependency : Dependency
    {
        /// <summary>
        /// Creates a dependency on a type definition.
        /// </summary>
        /// <param name="source">The source that depends.</param>
        /// <param name="target">The name of the type definition.</param>
        public TypeDefinitionDependency(IQualifiedSource source, QualifiedName target)
            : base(source, target)
        {
        }

        /// <summary>
        /// Creates a dependency on a type definition that was last resolved under another name.
        /// </summary>
        /// <param name="source">The source that depends.</param>
        /// <param name="target">The name of the type definition.</param>
        /// <param name="lastResolvedTargetName">The name it was last resolved under, or an empty name.</param>
        public TypeDefinitionDependency(IQualifiedSource source, QualifiedName target, QualifiedName lastResolvedTargetName)
            : this(source, target)
        {
            if (lastResolvedTargetName != null && !lastResolvedTargetName.IsEmpty)
            {
                TypeDefinitionSupport.SetLastResolvedTargetName(this, lastResolvedTargetName);
            }
        }

        /// <summary>Gets the name of the type definition.</summary>
        public QualifiedName Target => TargetName;

        /// <summary>Gets the name the type definition was last resolved under, or an empty name.</summary>
        public QualifiedName LastResolvedTargetName => TypeDefinitionSupport.GetLastResolvedTargetName(this);

        /// <summary>Gets the envoy of the type definition the dependency resolved to, or null.</summary>
        public Envoy SelectedTargetEnvoy => SelectedQualifiedTarget;

        /// <summary>Gets whether the dependency is on the control definition of a type definition.</summary>
        public bool IsControlDefinitionDependency => Target?.Last == TypeDefinitionSupport.ControlDefinitionElementName;
    }
}
