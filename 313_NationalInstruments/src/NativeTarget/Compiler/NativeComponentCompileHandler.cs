/*
 * Adapts the shared component compile handler to the native target: output goes into a self-named
 * subdirectory, one member builder behavior is created in the constructor and reused, and the
 * build result is wrapped as a NativeComponentBuiltPackage listing each file builder's relative
 * output path. After the base semantic analysis of member build results, it sets a compile error
 * on the component when it has more than 5000 members, using the message descriptor that the
 * concrete subclass supplies.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.NativeTarget.Resources;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Compiler;
using MessageDescriptor = NationalInstruments.SourceModel.MessageDescriptor;

namespace NationalInstruments.NativeTarget.Compiler;

public abstract class NativeComponentCompileHandler : ComponentCompileHandler
{
    /// <summary>
    /// The limit is inclusive: 5000 members pass, while 5001 sets the error in
    /// CheckNumberOfComponentMembers.
    /// </summary>
    internal const int MaximumNumberOfComponentMembers = 5000;

    private readonly NativeTargetMemberBuilderBehavior _nativeTargetMemberBuilderBehavior;

    protected override bool ShouldCreateSelfNamedSubDirectory => true;

    protected abstract MessageDescriptor GetComponentHasTooManyMembersErrorMessageDescriptor();

    /// <summary>
    /// Delegates with a null debug source provider.
    /// </summary>
    protected NativeComponentCompileHandler(NativeTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager, ICompositionHost host, OwningComponentInformationRetriever owningComponentInformationRetriever)
        : this(compiler, scheduledActivityManager, host, owningComponentInformationRetriever, null)
    {
    }

    protected NativeComponentCompileHandler(NativeTargetCompiler compiler, IScheduledActivityManager scheduledActivityManager, ICompositionHost host, OwningComponentInformationRetriever owningComponentInformationRetriever, DebugSourceProvider debugSourceProvider)
        : base(compiler, scheduledActivityManager, host, owningComponentInformationRetriever)
    {
        // Built once per handler, so every call to CreateMemberBuilderBehavior returns this same
        // instance.
        _nativeTargetMemberBuilderBehavior = new NativeTargetMemberBuilderBehavior(compiler, debugSourceProvider);
    }

    /// <summary>
    /// Copies both signatures from the build result; virtual so a subclass can return a differently
    /// set up configuration.
    /// </summary>
    protected virtual LeifConfiguration CreateLeifConfiguration(ComponentBuildResult buildResult)
    {
        return new LeifConfiguration
        {
            BuildHierarchySignature = buildResult.BuildHierarchySignature,
            BuildSignature = buildResult.BuildSignature
        };
    }

    protected FileBuilder CreateComponentDebugFileBuilder(DfirRoot targetDfir, ComponentBuildResult buildResult)
    {
        // The casts throw InvalidCastException if the compiler is not a NativeTargetCompiler or
        // the component root is not a BuildableComponentRoot.
        return new ComponentDebugFileBuilder(((NativeTargetCompiler)base.Compiler).GetVersion(), (BuildableComponentRoot)targetDfir.GetComponentRoot(), buildResult, base.Host.GetSharedExportedValues<INativeExecutableInfoFactory>());
    }

    protected override IBuiltPackage CreateExecutionBuiltPackage(CompileSpecification compileSpecification, string absoluteDirectoryForComponent, IEnumerable<FileBuilder> builders, ComponentBuildResult componentBuildResult, CompileMetadata metadata)
    {
        // The Select is lazy, but the package constructor copies it into a list at once, so the
        // paths are captured when the package is created.
        return new NativeComponentBuiltPackage(compileSpecification, ((TargetCompiler)base.Compiler).TargetName, absoluteDirectoryForComponent, builders.Select((FileBuilder b) => b.OutputRelativeFilePath), ((NativeTargetCompiler)base.Compiler).GetVersion(), componentBuildResult.BinaryDependencies, componentBuildResult.BuildHierarchySignature, metadata);
    }

    protected override IMemberBuilderBehavior CreateMemberBuilderBehavior()
    {
        return _nativeTargetMemberBuilderBehavior;
    }

    public sealed override bool IsDefaultBuildSpecEager()
    {
        // Sealed, so subclasses cannot change whether the default build spec is eager; the answer
        // follows a compiler feature toggle.
        return CompilerFeatureToggles.IsComponentEagerCompileAndMemberDependenciesEnabled;
    }

    protected override void SemanticallyAnalyzeMemberBuildResults(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
    {
        // The base analysis runs first, and the member count check then adds its error to the
        // component.
        base.SemanticallyAnalyzeMemberBuildResults(targetDfir, componentBuildResult);
        CheckNumberOfComponentMembers(targetDfir, componentBuildResult);
    }

    private void CheckNumberOfComponentMembers(DfirRoot componentDfirRoot, ComponentBuildResult componentBuildResult)
    {
        if (componentBuildResult.CompileInformation.Count > MaximumNumberOfComponentMembers)
        {
            // The limit is converted to text with the current culture and passed as the message
            // argument, under the localized member limitation title.
            ComponentTargetCompileErrorHelpers.SetComponentTargetCompileError(componentDfirRoot, GetComponentHasTooManyMembersErrorMessageDescriptor(), LocalizedStrings.ComponentMemberLimitationTitle, Convert.ToString(MaximumNumberOfComponentMembers, CultureInfo.CurrentCulture));
        }
    }
}
