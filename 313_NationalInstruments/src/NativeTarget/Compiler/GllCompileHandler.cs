using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.MocCommon.Licensing;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Envoys;
using MessageDescriptor = NationalInstruments.SourceModel.MessageDescriptor;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// This will handle the logic to build a LabVIEW exe/dll and then targeting the application builder custom action.
    /// </summary>
    public sealed class GllCompileHandler : NativeComponentCompileHandler
    {
        internal readonly string TransformCategory = typeof(GllCompileHandler).FullName;

        private readonly bool _doBackendLicenseCheck;
        private readonly DfirRootRuntimeType _handledRuntimeType;

        #region Constructor

        /// <summary>
        /// Construct a new library compile handler.
        /// </summary>
        /// <param name="parent">The native target compiler that owns this handler.</param>
        /// <param name="scheduledActivityManager">The scheduled activity manager.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="owningComponentInformationRetriever">Owning component information retriever.</param>
        /// <param name="handledRuntimeType">The handled runtime type.</param>
        /// <param name="doBackendLicenseCheck">Do backend license check.</param>
        public GllCompileHandler(
            NativeTargetCompiler parent,
            IScheduledActivityManager scheduledActivityManager,
            ICompositionHost host,
            OwningComponentInformationRetriever owningComponentInformationRetriever,
            DfirRootRuntimeType handledRuntimeType,
            bool doBackendLicenseCheck)
            : this(
            parent,
            scheduledActivityManager,
            host,
            owningComponentInformationRetriever,
            handledRuntimeType,
            doBackendLicenseCheck,
            null
            )
        {
        }
        public GllCompileHandler(
            NativeTargetCompiler parent,
            IScheduledActivityManager scheduledActivityManager,
            ICompositionHost host,
            OwningComponentInformationRetriever owningComponentInformationRetriever,
            DfirRootRuntimeType handledRuntimeType,
            bool doBackendLicenseCheck,
            DebugSourceProvider debugSourceProvider)
            : base(
            parent,
            scheduledActivityManager,
            host,
            owningComponentInformationRetriever,
            debugSourceProvider
            )
        {
            _handledRuntimeType = handledRuntimeType;
            _doBackendLicenseCheck = doBackendLicenseCheck;
        }

        #endregion // Constructor

        #region Public Methods

        /// <summary>
        /// The core method that will handle compiling a given dfir root.
        /// </summary>
        /// <param name="compileSpecification">
        /// The compileSpecification to use when identifying signatures in compiled operations.
        /// </param>
        /// <param name="targetDfir">
        /// The graph to compile.
        /// </param>
        /// <param name="cancellationToken">
        /// A cancellation token that can be used to instruct implemented activities to halt compilation.
        /// </param>
        /// <param name="progressToken">
        /// The token in which the compile thread needs to publish event messages in regards to its progress.
        /// </param>
        /// <param name="compileThreadState">
        /// The object holding holding references to services, data, and events that are shared across all handlers
        /// in the compile thread that are being used to compile the compile units in a compile specification.
        /// </param>
        /// <returns>A task format of the result of the compile cache entry.</returns>
        public async override Task<System.Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(CompileSpecification compileSpecification, DfirRoot targetDfir,
            CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            if (_doBackendLicenseCheck)
            {
                // The license error category is marked changed before the check, so a message from
                // an earlier compile can be replaced or cleared.
                DfirMessageHelper.MarkErrorCategoryChanged(targetDfir, GllCompileHandlerMessages.LicenseErrorCategory);

                // Check if user has an active license. Set DfirMessages for the ExternalResource that we are configured
                // to add to.
                if (SetDfirErrorsForMissingLicenses(targetDfir))
                {
                    // A missing license returns an error cache entry with no signature and skips
                    // the base compile entirely.
                    return new System.Tuple<CompileCacheEntry, CompileSignature> (await ReflectErrorsAndCreateErrorCacheEntryAsync(targetDfir, cancellationToken, progressToken, compileThreadState), null);
                }
            }
            
            return await base.CompileCoreAsync(compileSpecification, targetDfir, cancellationToken, progressToken, compileThreadState);
        }

        #endregion // Public Methods

        #region Protected Methods

        /// <summary>
        /// Called from the base class to determine if this handler processes a certain runtime type.
        /// </summary>
        /// <param name="runtimeType">The current runtimeType.</param>
        /// <returns>True if this hanlder can process the given runtimeType.</returns>
        public override bool CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // Each handler instance serves exactly one runtime type, fixed at construction.
            return runtimeType == _handledRuntimeType;
        }

        #endregion // Protected Methods

        #region Private Methods

        /// <summary>
        /// This method will create the file builders that produce the library and its debug information.
        /// </summary>
        /// <param name="targetDfir">The cached component DFIR</param>
        /// <param name="componentBuildResult">The build result.</param>
        /// <returns>The collection of file builders to execute.</returns>
        protected override IEnumerable<FileBuilder> CreateFileBuilders(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
        {
            List<FileBuilder> fileBuilders = new List<FileBuilder>();

            var dataBuilder = Host.GetSharedExportedValue<IExecutableDataBuilder>();

            // Assumes the component root is a GllRoot. Any other root type throws here.
            var isPlugin = ((GllRoot)targetDfir.GetComponentRoot()).IsPlugin;

            var leifConfiguration = CreateGllLeifConfiguration(componentBuildResult, isPlugin);

            // The library file builder is added first and the debug file builder second.
            var resourcePEBuilder = new PEGllFileBuilder(targetDfir, componentBuildResult, dataBuilder, leifConfiguration);

            fileBuilders.Add(resourcePEBuilder);

            var debugFileBuilder = CreateComponentDebugFileBuilder(targetDfir, componentBuildResult);
            fileBuilders.Add(debugFileBuilder);

            return fileBuilders;
        }

        private LeifConfiguration CreateGllLeifConfiguration(ComponentBuildResult buildResult, bool isPlugin)
        {
            return new PEGllConfiguration(isPlugin)
            {
                BuildHierarchySignature = buildResult.BuildHierarchySignature,
                BuildSignature = buildResult.BuildSignature
            };
        }

        protected override MessageDescriptor GetComponentHasTooManyMembersErrorMessageDescriptor()
        {
            return ComponentModelOfComputationUserMessage.LibraryHasTooManyMembers;
        }

        private bool SetDfirErrorsForMissingLicenses(DfirRoot targetDfir)
        {
            // This DFIR compile handler is used for building General Libraries.
            // Use license key for App Builder
            bool landSimLicenseNotFound = false;
            // Only the application-builder license is checked. The return value is true when the
            // build must stop.
            if (!LicenseCheckerHelpers.IsAppBuilderLicenseActivated(Host))
            {
                DfirMessageHelper.SetDfirMessage(targetDfir, GllCompileHandlerMessages.MissingAppBuilderLicenseErrorMessage);
                landSimLicenseNotFound = true;
            }

            return landSimLicenseNotFound;
        }

        private void SetDfirMessageIfExportedMemberIsClass(ComponentMember exportedMember, ComponentBuildResult componentBuildResult)
        {
            // The indexer throws if the member has no compile information. The class check is not
            // null-guarded, unlike the inline check below.
            if (componentBuildResult.CompileInformation[exportedMember.Name].CompileSignature.SignatureType.IsClass())
            {
                DfirMessageHelper.SetDfirMessage(exportedMember, ComponentModelOfComputationUserMessages.CreateDfirErrorForComponentErrorCode(ComponentModelOfComputationUserMessage.GLLCannotExportClass, TransformCategory));
            }
        }

        private void SetDfirMessageIfExportedMemberIsInlinedVI(ComponentMember exportedMember, ComponentBuildResult componentBuildResult)
        {
            // A missing signature counts as not inlined.
            if (componentBuildResult.CompileInformation[exportedMember.Name].CompileSignature?.ShouldAlwaysInline ?? false)
            {
                DfirMessageHelper.SetDfirMessage(exportedMember, ComponentModelOfComputationUserMessages.CreateDfirErrorForComponentErrorCode(ComponentModelOfComputationUserMessage.MemberFunctionCannotBeExported, TransformCategory));
            }
        }
        #endregion
    }

    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    public class NativeGllCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new GllCompileHandlerFactory();
        }
    }

    internal sealed class GllCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            // The cast assumes the parent is always a NativeTargetCompiler. This factory always
            // handles library runtime types with the license check on.
            return new GllCompileHandler((NativeTargetCompiler)parent,
                scheduledActivityManager,
                Host,
                new OwningComponentInformationRetriever(AssociatedEnvoy.ParentScope),
                DfirRootRuntimeType.LibraryType,
                true,
                new DebugSourceProvider(AssociatedEnvoy.ParentScope));
        }
    }

    /// <summary>
    /// This class will contain all the messages dfir compile handler can add related to packed libraries.
    /// </summary>
    public static class GllCompileHandlerMessages
    {
        /// <summary>
        /// Equals the handler type's full name, the same value as TransformCategory.
        /// </summary>
        internal const string LicenseErrorCategory = "NationalInstruments.NativeTarget.Compiler.GllCompileHandler";

        public static readonly DfirMessage MissingAppBuilderLicenseErrorMessage =
            new DfirMessage(MessageSeverity.Error, LicenseErrorCategory, ComponentModelOfComputationUserMessage.MissingAppBuilderLicense);

    }

    /// <summary>
    /// Represents an in memory IconImageFrame from a MultiFrameIcon
    /// </summary>
    abstract class IconImageFrame
    {
        public static IconImageFrame FromStream(byte[] buffer)
        {
            // Buffers that do not start with the PNG signature are treated as BMP data.
            if (IsPng(buffer))
            {
                return new PngIconImageFrame(buffer);
            }

            return new BmpIconImageFrame(buffer);
        }

        private static bool IsPng(byte[] buffer)
        {
            const int pngSignatureLength = 8;
            // A buffer of 8 bytes or fewer is rejected even if it is exactly the signature,
            // because a frame needs data after it.
            if (buffer.Length <= pngSignatureLength)
            {
                throw new ComponentTargetIconFileInvalidException("This icon file is not supported/valid.");
            }
            return new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }.SequenceEqual(buffer.Take(pngSignatureLength));
        }

        public abstract int Width
        {
            get;
            protected set;
        }

        public abstract int Height
        {
            get;
            protected set;
        }

        public abstract int BitsPerPixel
        {
            get;
        }

        protected bool IsDimensionInRange(int length)
        {
            // Valid dimensions are 1 to 256 inclusive.
            return length <= 256
                && length > 0;
        }
    }
}
