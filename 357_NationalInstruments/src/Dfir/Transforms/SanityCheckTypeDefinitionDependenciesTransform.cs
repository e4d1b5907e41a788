using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// This transform ensures that elements whose attributes depend on TypeDefinitions properly declare their compilation dependencies.
    /// </summary>
    public class SanityCheckTypeDefinitionDependenciesTransform : IDfirTransform
    {
        /// <summary>
        /// Call this function within SanityCheckTypeDefinitionDependenciesTransform implementations to ignore a constant
        /// based on manual validation of the dependency.
        /// </summary>
        /// <param name="constant">Constant to ignore</param>
        /// <remarks>
        /// When called in the context of the source model transform, the INST should be analyzed for correctness of compile
        /// invalidation dependencies. This allows test specific exclusions.
        /// </remarks>
        public static void Ignore(Constant constant)
        {
            // The ignore flag is a sparse attribute keyed by a name owned by this class, so every
            // call on the same root uses the same token.
            constant.SetAttribute(GetIgnoreToken(constant.DfirRoot), true);
        }

        /// <summary>
        /// Call this function within SanityCheckTypeDefinitionDependenciesTransform implementations to ignore a dataitem
        /// based on manual validation of the dependency.
        /// </summary>
        /// <param name="dataItem">DataItem to ignore</param>
        /// <remarks>
        /// When called in the context of the source model transform, the VI should be analyzed for correctness of compile
        /// invalidation dependencies.  This allows test specific exclusions.
        /// </remarks>
        public static void Ignore(DataItem dataItem)
        {
            dataItem.SetAttribute(GetIgnoreToken(dataItem.DfirRoot), true);
        }

        public static bool IsIgnored(DfirRoot dfirRoot)
        {
            return dfirRoot.GetAttribute(GetIgnoreToken(dfirRoot));
        }

        public static bool IsIgnored(Constant constant)
        {
            return constant.GetAttribute(GetIgnoreToken(constant));
        }

        public static bool IsIgnored(DataItem dataItem)
        {
            return dataItem.GetAttribute(GetIgnoreToken(dataItem));
        }

        private static SparseAttributeToken<bool> GetIgnoreToken(DfirElement dfirElement)
        {
            // GetOrCreate means the first call registers the token and later calls reuse it.
            return dfirElement.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(new AttributeDescriptor($"{typeof(SanityCheckTypeDefinitionDependenciesTransform).FullName}.{nameof(Ignore)}", true));
        }

        private const string _errorMessage = "Node is missing compile invalidation dependencies for a typedef";

        #region IDfirTransform Members

        /// <summary>Executes this instance.</summary>
        /// <param name="dfirRoot">The dfir root.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            Execute(dfirRoot.BlockDiagram);
        }

        /// <summary>Executes this instance.</summary>
        /// <param name="diagram">The diagram.</param>
        public void Execute(Diagram diagram)
        {
            // This can be turned off through our feature toggle. Useful to quiet large numbers of errors that arise
            // while fixing other issues within the INST
            // Also this can be turned off through ignoring the dataitem, useful to quiet large numbers of errors that arise
            // while fixing other issues within a VI
            if (!CompilerFeatureToggles.IsSanityCheckTypeDefinitionDependenciesTransformEnabled || IsIgnored(diagram.DfirRoot))
            {
                return;
            }

            var diagramName = diagram.DfirRoot.Name;

            // Subscope diagrams are excluded, since the parent diagram should capture the necessary dependencies, if any.
            if (diagramName.HasSubscope)
            {
                return;
            }

            // Pull out all nodes that don't have a matching signature dependency for all nodes that aren't adapt to
            // diagram type in their constant case
            foreach (Constant constant in diagram.GetAllNodes().OfType<Constant>().Where(c => !IsIgnored(c)))
            {
                this.CheckTypeDefinitionDependency(diagram.DfirRoot, constant.DataType, constant);
            }

            // Pull out all nodes that don't have a matching signature dependency for all NI_Data types not defined
            // relative to context
            foreach (var dataItem in diagram.DfirRoot.DataItems.Where(d => !d.AdaptToDiagramType && !IsIgnored(d)))
            {
                this.CheckTypeDefinitionDependency(diagram.DfirRoot, dataItem.DataType, dataItem);
            }
        }

        private void CheckTypeDefinitionDependency(DfirRoot dfirRoot, ValriTor dataType, DfirElement element)
        {
            // Elements without source model ids are skipped, since the error could not be traced
            // to source.
            if (!element.HasAnySourceModelIds)
            {
                return;
            }

            var compileInvalidationDependencies = dfirRoot.Dependencies.OfType<CompileInvalidationDfirDependency>();

            VerifyTypeDependencies(dataType, compileInvalidationDependencies, element);
        }

        private static string GetId(DfirElement element)
        {
            if (element is Node elementAsNode)
            {
                return ":" + elementAsNode.UniqueId;
            }

            if (element is DataItem elementAsDataItem)
            {
                return ":" + elementAsDataItem.UniqueId;
            }

            return string.Empty;
        }

        private void VerifyTypeDependencies(ValriTor type, IEnumerable<CompileInvalidationDfirDependency> compileInvalidationDependencies, DfirElement element)
        {
            var typeDefinitions = type.FindAllTopLevelTypeDefinitions();

            if (typeDefinitions.Any())
            {
                var qualifiedTypeDefNames = typeDefinitions.Select(td => td.GetTypeDefinitionQualifiedName()).Distinct().ToList();

                var passedDependencyNames = compileInvalidationDependencies?.Select(d => d.DependeeName.QualifiedName).Distinct().ToList() ??
                                                                             new List<QualifiedName>();

                // Every top-level typedef must match some dependency name in full or by its ending
                // segments; with no dependencies any typedef fails.
                var passed = qualifiedTypeDefNames.All(r => passedDependencyNames.Any(p => r.MatchesAllOrEndingSegmentOf(p)));

                string elementDebugString = string.Format(CultureInfo.InvariantCulture, "DfirNode {0}{1}  SourceModel {2}"
                                                          , element
                                                          , GetId(element)
                                                          , element.SourceIdForDebugging.ToUserVisibleString());
                var message = string.Format(CultureInfo.InvariantCulture,
                                            $"{_errorMessage}: Typedef is {{0}}, Node is {{1}}",
                                            type.GetTypeDefinitionQualifiedName(),
                                            elementDebugString);

                // The message is built before the check, so it is formatted even when verification
                // passes.
                // A failed check is reported as an internal error; it doesn't stop the compile.
                if (!passed)
                {
                    Log.ReportErrorInternal(0xCBC7811D, message);
                }
            }
        }

        internal static bool IsMissingTypeDefinitionSignatureDependencyError(Core.ErrorReportedEventArgs reportedError)
        {
            // Errors are recognised by the shared message text, so changing _errorMessage also
            // changes what this matches.
            return (reportedError.ErrorType == ReportedErrorType.Internal) &&
                   reportedError.Message.Contains(_errorMessage);
        }

        #endregion
    }
}
