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

        /// <summary>Gets or sets the name of the type definition.</summary>
        public QualifiedName Target
        {
            get => TargetName;
            set => TargetName = value;
        }

        /// <summary>Gets the name the type definition was last resolved under, or an empty name.</summary>
        public QualifiedName LastResolvedTargetName => TypeDefinitionSupport.GetLastResolvedTargetName(this);

        /// <summary>
        /// Gets the name the type definition was last resolved under, or an empty name.
        /// </summary>
        /// <returns>The name.</returns>
        public QualifiedName GetLastResolvedTargetName() => TypeDefinitionSupport.GetLastResolvedTargetName(this);

        /// <summary>
        /// Sets the name the type definition was last resolved under (an empty name clears it).
        /// </summary>
        /// <param name="name">The name.</param>
        public void SetLastResolvedTargetName(QualifiedName name) => TypeDefinitionSupport.SetLastResolvedTargetName(this, name);

        /// <summary>Gets the envoy of the type definition the dependency resolved to, or null.</summary>
        public Envoy SelectedTargetEnvoy => SelectedQualifiedTarget;

        /// <summary>Gets whether the dependency is on the control definition of a type definition.</summary>
        public bool IsControlDefinitionDependency => Target?.Last == TypeDefinitionSupport.ControlDefinitionElementName;
    }
}
