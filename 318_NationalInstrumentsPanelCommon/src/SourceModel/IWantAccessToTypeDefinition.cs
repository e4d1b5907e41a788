using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Implement this for type definitions that require persistent metadata, but not a root control, in order to function correctly.
    /// </summary>
    public interface ITypeDefinition
    {
        /// <summary>
        /// Get the qualified name of the type definition.
        /// </summary>
        QualifiedName Name { get; }

        /// <summary>
        /// Get whether this type definition requires a root control in order to function correctly.
        /// </summary>
        bool RequiresRootControl { get; }

        /// <summary>
        /// Underlying data type for this type definition.
        /// Used in the case of a resource file (e.g. TDMS) or Panel resources (Panel)
        /// </summary>
        ValriTor UnderlyingType { get; set; }

        /// <summary>
        /// Get the data type of the definition.  This is not discoverable from the root element in the file and is derived from the
        /// other metadata available on the definition at load time.  If the definition does not have a data type, this will throw.
        /// </summary>
        /// <remarks>
        /// The data type is lazily initialized, so it will not have a valid value until after initialization (after VI loaded in UI,
        /// after it has been traversed by the VI analyzer in other contexts).  It is illegal for two independent type definitions on
        /// a VI to return the same data type.  During initialization, type definitions that conflict on their type will be made to
        /// throw.
        /// </remarks>
        [Obsolete("Instead of this, use ControlDefinitionBase.CachedType.", false)]
        ValriTor DataType { get; }

        /// <summary>
        /// Gets the message group scope.
        /// </summary>
        IMessageGroupScope MessageScope { get; }

        /// <summary>
        /// Called to get the scope for hierarchies of this type to violate.
        /// </summary>
        Envoy Scope { get; }

        /// <summary>
        /// Logs an error message for this specific definition with the given source.
        /// </summary>
        /// <param name="category">The category to group this message.</param>
        /// <param name="originatingSource">The element that caused the error. The same source shared among several
        /// messages will be grouped together.</param>
        /// <param name="descriptor">The MessageDescriptor used to generate the error message.</param>
        /// <param name="arguments">Parameters used to format the message string.</param>
        /// <returns>The error message that was created.</returns>
        Message ReportError(string category, Element originatingSource, MessageDescriptor descriptor, params string[] arguments);

        /// <summary>
        /// Get the title to use for the VIA Table cell for this Type Definition.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Call this method to get a newly constructed model that represents the specified type. 
        /// </summary>
        /// <param name="typeDefinitionType">The type that UI should merge if a typedef is not available</param>
        /// <param name="forChecksum">Whether this invocation is done to compute checksum or not</param>
        UIModel CreateControlModelForMergeScript(ValriTor typeDefinitionType, bool forChecksum);

        /// <summary>
        /// Get whether the definition is valid.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Gets the services of the type definition's element (its file, definition and referencing envoy).
        /// </summary>
        IElementServices ElementServices { get; }

        /// <summary>
        /// Gets the envoy that references the type definition.
        /// </summary>
        Envoy ReferencingEnvoy { get; }
    }

    /// <summary>
    /// Type definition can be backed by a definitions file or it can be inlined in a .vi (external type definition)
    /// The content of a definitions file is VI diagram, so the definitions behavior is defined and the type definition control behavior does not apply
    /// the content of external type definition is a control, so we need a type definition control behavior in Block diagram to define what behaviors are allowed
    /// </summary>
    public interface ITypeDefinitionControlBehavior
    {
        /// <summary>
        /// Gets a value indicating if the control is allowed to exist in an external type definition.
        /// </summary>
        bool IsAllowedInTypeDefinition { get; }
    }

    /// <summary>
    /// Define how type definition migration works for a particular panel control
    /// </summary>
    [Flags]
    public enum TypeDefinitionRejectionReasons
    {
        /// <summary>
        /// No rejections.
        /// </summary>
        None = 0,

        /// <summary>
        /// The control hierarchy can not support a type definition.
        /// </summary>
        InvalidControlHierarchy = 1,

        /// <summary>
        /// There was a custom value in the control that would not be preserved by the type definition.
        /// </summary>
        PreservingCustomValue = 2,

        /// <summary>
        /// The type definition dependency is not resolved in every linked context of the control.
        /// </summary>
        DependencyNotResolvedInAllContexts = 4,

        /// <summary>
        /// The type definition dependency of a linked context resolved to another type definition.
        /// </summary>
        DependencyFromLinkedContextResolvedToDifferentType = 8
    }

    /// <summary>
    /// Extensions of <see cref="TypeDefinitionRejectionReasons"/>.
    /// </summary>
    public static class TypeDefinitionRejectionReasonsExtensions
    {
        /// <summary>
        /// Gets whether every bit of <paramref name="flag"/> is set in <paramref name="reasons"/>.
        /// </summary>
        /// <param name="reasons">The reasons.</param>
        /// <param name="flag">The reason (or reasons) looked for.</param>
        /// <returns>True if they are all set.</returns>
        public static bool FlagIsSet(this TypeDefinitionRejectionReasons reasons, TypeDefinitionRejectionReasons flag)
        {
            return (reasons & flag) == flag;
        }
    }

    /// <summary>
    /// Updating the type definition can have multiple results.
    /// </summary>
    public enum TypeDefinitionUpdateResult
    {
        /// <summary>
        /// Control type definition is the same. No handling or notifation is needed.
        /// </summary>
        NoUpdateRequired,

        /// <summary>
        /// Control type definition was updated.
        /// </summary>
        Updated,

        /// <summary>
        /// Type definition update was rejected.
        /// </summary>
        UpdateRejected
    }
}
