using System.Runtime;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Represents an executable type built by the native compiler.
    /// </summary>
    public sealed class LocalNativeExecutableType : NativeExecutableType
    {
        /// <summary> 
        /// Constructs the LocalNativeExecutableType, a Native Runtime version of the TopLevelSubVIExecutableType class
        /// </summary> 
        /// <param name="target">The target of this executable</param>
        /// <param name="uiDispatcher">The dispatcher</param>
        /// <param name="compiledName">The CompilableDefinitionName which defines the compiled bundle artifact name</param>
        /// <param name="runtimeName">The RuntimeName which represents the full name and path to the underlying artifact in RTS.</param>
        /// <param name="context">The lv context; must not be null.</param>
        public LocalNativeExecutableType(INativeRuntimeExecutionTarget target, PlatformDispatcher uiDispatcher, CompilableDefinitionName compiledName, string runtimeName, NativeLVContext context)
            : base(target, uiDispatcher, compiledName, runtimeName)
        {
            // Rejects a null context up front, because DisposeCore needs it to release the class
            // reference.
            Verifier.Verify(context, !context.IsNull(), ExceptionGenerator.ArgumentNull, nameof(context));
            LVContext = context;
        }

        /// <summary>
        /// Assigned only in the constructor, which already refuses null.
        /// </summary>
        private NativeLVContext LVContext { get; set; }

        /// <summary>
        /// Check this data structure is valid.
        /// </summary>
        protected override void CheckObjectInvariants()
        {
            // Checked before the base invariants, so a bad context is reported first.
            Verifier.Verify(LVContext, !LVContext.IsNull(), ExceptionGenerator.InvalidOperation, nameof(LVContext));
            base.CheckObjectInvariants();
        }

        /// <summary>
        /// Dispose unmanaged and managed resources.
        /// </summary>
        protected override void DisposeCore()
        {
            // Invariants run first so the native release never receives a null context. The class
            // reference is released before base cleanup runs.
            CheckObjectInvariants();
            NativeRuntimeExecutionLibrary.Instance.ReleaseClassReference(RuntimeName, LVContext);

            base.DisposeCore();
        }
    }
}
