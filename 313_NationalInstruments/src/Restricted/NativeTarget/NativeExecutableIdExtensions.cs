using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget
{
    /// <summary>
    /// Provides extensions for <see cref="NativeExecutableRuntimeId"/> and
    /// <see cref="NativeExecutableEditorId"/> which are used to convert between
    /// various formats of the same executable Id providing VI document names,
    /// target names, component names, and clone numbers.
    /// </summary>
    public static class NativeExecutableIdExtensions
    {
        /// <summary>
        /// Gets the document name from the executable runtime Id.
        /// </summary>
        /// <param name="executableId">The NativeExecutableRuntimeId</param>
        /// <returns>Document name.</returns>
        public static QualifiedName GetDocumentName(this NativeExecutableRuntimeId executableId)
        {
            // The runtime name is parsed each call; only the source name part is returned.
            return executableId.Name.ParseDfirRootNameFromRuntimeString().Name;
        }

        /// <summary>
        /// Gets the subscope from the executable runtime Id.
        /// </summary>
        /// <param name="executableId">The NativeExecutableRuntimeId.</param>
        /// <returns>Subscope name.</returns>
        public static string GetDocumentSubscope(this NativeExecutableRuntimeId executableId)
        {
            // Parses the same runtime string as GetDocumentName but returns the subscope part.
            return executableId.Name.ParseDfirRootNameFromRuntimeString().ExtraInfo;
        }

        /// <summary>
        /// Converts from a marshallable id to an editor managed id type
        /// </summary>
        /// <param name="executableId">The marshallable executable runtime Id.</param>
        /// <param name="targetName">The target name.</param>
        /// <returns>An equivalent document name, target, and clone id.</returns>
        public static NativeExecutableEditorId ToManagedEditorId(this MarshallableExecutableRuntimeId executableId, QualifiedName targetName)
        {
            var name = executableId.Name;
            // The component name is read from the raw runtime string before it is turned into an
            // editor name.
            var componentName = RuntimeNameHelper.GetComponentNameFromRuntimeString(name);
            // The runtime name is mapped to editor form for the given target before parsing, so
            // the target must match the one used when the runtime id was built.
            var compilableName = name.RuntimeNameToEditorName(targetName).ParseDfirRootNameFromRuntimeString();
            // The clone number and context are copied unchanged from the marshallable id.
            return new NativeExecutableEditorId(new CompilableDefinitionName(compilableName.Name, componentName, compilableName.ExtraInfo), executableId.CloneNumber, executableId.NativeLVContext);
        }

        /// <summary>
        /// Converts from a document name and component name to a runtime executable id.
        /// </summary>
        /// <param name="documentName">The document name.</param>
        /// <param name="componentName">The owning component name.</param>
        /// <param name="targetName">The target name.</param>
        /// <param name="lvContext">The LabVIEW context.</param>
        /// <param name="cloneNumber">The clone number.</param>
        /// <returns>An equivalent document name, target, and clone id.</returns>
        public static NativeExecutableRuntimeId ToRuntimeExecutableId(this QualifiedName documentName, string componentName, QualifiedName targetName, NativeLVContext lvContext, int cloneNumber)
        {
            // Builds a definition name with no subscope and defers to the overload below.
            return new CompilableDefinitionName(documentName, componentName).ToRuntimeExecutableId(targetName, lvContext, cloneNumber);
        }

        /// <summary>
        /// Converts from an editor definition name to a runtime executable id.
        /// </summary>
        /// <param name="editorName">The editor definition name.</param>
        /// <param name="targetName">The target name.</param>
        /// <param name="lvContext">The LabVIEW context.</param>
        /// <param name="cloneNumber">The clone number.</param>
        /// <returns>An equivalent document name and target.</returns>
        public static NativeExecutableRuntimeId ToRuntimeExecutableId(this CompilableDefinitionName editorName, QualifiedName targetName, NativeLVContext lvContext, int cloneNumber)
        {
            // The reverse of ToManagedEditorId: the editor name is mapped to runtime form for the
            // target and then serialized to a string.
            return new NativeExecutableRuntimeId(editorName.EditorNameToRuntimeName(targetName).DfirRootNameToRuntimeString(), cloneNumber, lvContext, editorName.OwningComponentRuntimeName);
        }
    }
}
