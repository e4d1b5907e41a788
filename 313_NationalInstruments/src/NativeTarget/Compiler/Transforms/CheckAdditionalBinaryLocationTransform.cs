/*
 * Checks every additional binary loading location of the application that owns the DFIR and
 * attaches an error message to the DFIR for each path the validator rejects. Execute first marks
 * this transform's message category as changed, then validates the paths one by one; an empty
 * location list adds no messages.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.ErrorStrings;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// A dfir transform that verifies extra binary location dfir contains valid paths
    /// </summary>
    internal class CheckAdditionalBinaryLocationTransform : IDfirTransform
    {
        /// <summary>
        /// Shared by the category mark in Execute and every message built here, so all of them fall
        /// under one category.
        /// </summary>
        private static readonly string TransformCategory = "NI.Dfir.Component.CheckAdditionalBinaryLocationTransform";

        /// <summary>
        /// Create a invalid path for additional binary location error
        /// </summary>
        /// <param name="path">path</param>
        public static DfirMessage CreateInvalidPathForAdditionalBinaryLocationError(string path)
        {
            return new DfirMessage(
                MessageSeverity.Error,
                TransformCategory,
                ComponentNativeTargetUserMessage.InvalidPathForAdditionalBinaryLocation,
                ComponentNativeTargetErrors.InvalidPathForAdditionalBinaryLocation_AttributeTitle,
                path);
        }

        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, TransformCategory);

            // The direct cast throws InvalidCastException if the component root is not an
            // ApplicationRoot.
            var applicationRoot = (ApplicationRoot)dfirRoot.GetComponentRoot();
            var extraBinRefs = applicationRoot.AdditionalBinaryLoadingLocations;

            foreach (var path in extraBinRefs)
            {
                if (!NativeApplicationAdditionalBinaryLoadingPathValidator.IsValid(path))
                {
                    // Each invalid entry gets its own message, so a bad path listed twice is
                    // reported twice.
                    DfirMessageHelper.SetDfirMessage(dfirRoot, CreateInvalidPathForAdditionalBinaryLocationError(path));
                }
            }
        }
    }
}
