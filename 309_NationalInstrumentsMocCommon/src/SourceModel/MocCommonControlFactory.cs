using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A control factory that handles the creation of a value class control
    /// regardless of the surrounding context
    /// </summary>
    [ExportControlFactory("Panel", 0.1)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MocCommonControlFactory : ControlFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MocCommonControlFactory()
        {
            // Typedefs and user-defined classes first try to load their own control definition; no
            // base name is given because the control comes from the definition.
            AddPredicateMapping(context => IsTypeBackedByGType(context.Type),
                                null,
                                CreateFromGTypeIfFoundAsync);

            // User-defined classes that yield no control from their definition fall back to a
            // value class control.
            AddPredicateMapping(
                context => context.Type.IsUserDefinedClass(),
                LocalizedStrings.ValueClassControlBaseName,
                CreateValueClass,
                ConfigureValueClass
                );

            AddPredicateMapping(
                context => context.Type.IsGObject(),
                LocalizedStrings.GObjectControlBaseName,
                CreateValueClass,
                ConfigureValueClass
                );

            // Async channel types never receive a control.
            PreventControlForType(context => context.Type.IsAsyncChannelType());
        }

        /// <inheritdoc/>
        public override Task OnAnyControlCreatedAsync(ICreateControlContext context, UIModel controlModel)
        {
            // Dependencies on the type definition are recorded under the builder's write lock,
            // before the base handling runs.
            using (context.ScopedControlBuilder.AcquireWriteLock())
            {
                context.Type.SetTypeDefinitionDependencies(controlModel);
            }

            return base.OnAnyControlCreatedAsync(context, controlModel);
        }

        private static bool IsTypeBackedByGType(ValriTor type)
        {
            return type.IsTypedef() || type.IsUserDefinedClass();
        }

        /// <summary>
        /// Attempts to get a load a Typedef whose name matches the qualified Typedef name in the context's
        /// target scope envoy graph. If created, UIModel(s) are returned representing the the typedef/user defined class.
        /// </summary>
        private static async Task<IEnumerable<UIModel>> CreateFromGTypeIfFoundAsync(
            ICreateControlContext context,
            ControlCreator controlCreator,
            ControlConfigurator controlConfigurator)
        {
            // Without a target scope there is nowhere to resolve the definition, so no control is
            // produced.
            if (context.TargetScope == null)
            {
                return Enumerable.Empty<UIModel>();
            }

            var qualifiedName = context.Type.GetTypeDefinitionQualifiedName();
            var scope = context.TargetScope.GetDependencyResolutionScope();
            // Only the first envoy matching the qualified name is used.
            var referenceEnvoy = scope.Resolve(qualifiedName).FirstOrDefault();

            if (referenceEnvoy == null)
            {
                return Enumerable.Empty<UIModel>();
            }

            // Holds the loaded source file only when this method loaded it, so the finally block
            // releases only what was acquired here.
            ILockedSourceFile lsf = null;
            try
            {
                var definition = referenceEnvoy.ReferenceDefinition as TypeDefinition;
                if (definition == null)
                {
                    try
                    {
                        // An unloaded definition is loaded on demand; a failed load yields no
                        // control rather than an exception.
                        lsf = await referenceEnvoy.LoadAsync();
                        definition = referenceEnvoy.ReferenceDefinition as TypeDefinition;
                    }
                    catch (EnvoyLoadException)
                    {
                        return Enumerable.Empty<UIModel>();
                    }
                }

                if (definition == null || !definition.ProvidesControlDefinition)
                {
                    return Enumerable.Empty<UIModel>();
                }

                // Copy the typedefs control and create a clone of it under the control factory for the terminal.
                var compiledType = ValriTor.Unset;
                bool canCopyFactoryMergeScript = false;
                MergeScriptBuildResult typeDefMergeScriptBuildResult = null;
                var controlHierarchyValidator = ControlHierarchyValidator.GetValidator(context.Host);

                using (definition.AcquireModelReadLock())
                {
                    // The default control is read only while both the definition and that control
                    // are rooted, under the definition's read lock.
                    if (definition.Rooted && definition.DefaultControl?.Rooted == true)
                    {
                        var controlModel = definition.DefaultControl.GetRootControls().FirstOrDefault();
                        compiledType = TypeDefinitionHelpers.GetDataTypeFromCacheOrCreate(definition);
                        // The hierarchy validator rejects nesting that would make a type's control
                        // contain itself; only then is the merge script copied.
                        canCopyFactoryMergeScript = controlHierarchyValidator.IsValid(context.ScopedControlBuilder.ParentControl, controlModel, compiledType);
                        if (canCopyFactoryMergeScript)
                        {
                            typeDefMergeScriptBuildResult =
                                definition.DefaultControl.GetControlFactoryMergeScript(context.Directionality);
                        }
                    }
                }

                // A valid nesting with no merge script produces nothing and falls through to the
                // empty result.
                if (canCopyFactoryMergeScript)
                {
                    if (typeDefMergeScriptBuildResult != null)
                    {
                        // Running the merge script returns a merge result, get the newly added control from the primary components added.
                        var mergeScript = MergeScript.FromResult(typeDefMergeScriptBuildResult, context.Host);
                        var mergeScriptResolver = new MergeScriptResolver(mergeScript, context.Host);

                        using (context.ScopedControlBuilder.AcquireWriteLock())
                        {
                            var mergeResult = mergeScriptResolver.Merge(context.ScopedControlBuilder.ParentControl);
                            return mergeResult.PrimaryElementsAdded.OfType<UIModel>().ToList();
                        }
                    }
                }
                else if (!compiledType.IsUnset())
                {
                    return await CreateDataTypeCompatiblePlaceholderControlAsync(context, compiledType);
                }
            }
            finally
            {
                // Disposal runs on every return path, including the placeholder and merge
                // branches.
                lsf?.Dispose();
            }

            return Enumerable.Empty<UIModel>();
        }
        private static Task<IEnumerable<UIModel>> CreateDataTypeCompatiblePlaceholderControlAsync(ICreateControlContext context, ValriTor childType)
        {
            // If we're unable to handle populating the merge scripts of a typdef not in the current library, create a control
            // that can still connect to that data type.
            var childContext = context.CreateChildContext(context.ScopedControlBuilder, childType.GetTypeWithoutModifier());

            return ((IReentrantControlBuilder)context.ScopedControlBuilder).CreateControlAsync(childContext);
        }

        /// <summary>
        /// Called to create the element for a value class control model
        /// </summary>
        protected virtual ValueClassModel CreateValueClass()
        {
            return ValueClassModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Configure the control according to the mapping context. At this point,
        /// the newly created control is a local variable that is not yet added to the
        /// model. Changes to the control should not cause user undoable changes in the model.
        /// </summary>
        protected virtual void ConfigureValueClass(ICreateControlContext context, UIModel controlModel)
        {
            if (controlModel is ValueClassModel valueClassControl)
            {
                // The control is not yet in the model here, so setting the class type creates no
                // undoable change.
                valueClassControl.ClassType = context.Type;
            }
        }
    }
}
