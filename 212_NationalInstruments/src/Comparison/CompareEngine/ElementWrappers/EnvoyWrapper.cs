/*
 * Wraps an envoy for comparison, and treats an envoy carrying a particular binding keyword as an
 * artificial folder. Two wrappers match only if both are envoy wrappers with the same overriding
 * model definition type and the same folder flag. After the base comparison,
 * CustomizeCompareResult drops StoragePath differences when the owners were matched to each other,
 * and adds a name difference when the names differ only in case. It then checks any owner
 * difference by comparing each side's path segments: equal segments remove it, and unequal ones
 * relabel it as a file move. Folder segments come from the owner chain, and file segments from the
 * relative project path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// EnvoyWrapper.
    /// </summary>
    public class EnvoyWrapper : ContentWrapper
    {
        /// <summary>
        /// Specific Envoy
        /// </summary>
        public Envoy Envoy
        {
            get { return (Envoy)Content; }
        }

        /// <summary>
        /// Initializes a new instance of the EnvoyWrapper class.
        /// </summary>
        public EnvoyWrapper(Envoy envoy, ElementWrapper ownerWrapper)
            : base(envoy, ownerWrapper)
        {
        }

        /// <summary>
        /// BindingKeyword added to envoy as artificial folder
        /// </summary>
        public static BindingKeyword ArtificialFolderKeyword
        {
            // A new keyword object is built on every get, so membership checks rely on keyword
            // equality rather than identity.
            get { return new BindingKeyword("ArtificalFolder", "http://www.ni.com/CompareEngine"); }
        }

        internal static bool IsEnvoyAnArtificialFolder(Envoy envoy)
        {
            return envoy.BindingKeywords.Contains(ArtificialFolderKeyword);
        }

        /// <summary>
        /// IsArtificialFolder
        /// </summary>
        public bool IsArtificialFolder
        {
            get { return IsEnvoyAnArtificialFolder(this.Envoy); }
        }

        /// <summary>
        /// CustomizeCompareResult
        /// </summary>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            base.CustomizeCompareResult(target, matchResult, compareResult);
            //remove StoragePath differences if Owner of two Envoys is same.
            if (this.Owner != null && matchResult.FindMatchedTarget(this.Owner) == target.Owner)
                compareResult.RemoveDifferenceWithPropertyName("StoragePath");

            var envoyTarget = target as EnvoyWrapper;
            if (envoyTarget != null)
            {
                // Runs after the base comparison, so a case-only rename is reported even though
                // the base step did not add it.
                AddDifferenceDescriptionIfNameDiffersOnlyInCase(compareResult, envoyTarget.Envoy.Name);

                var owner = compareResult.DifferenceDescriptions.FirstOrDefault(propertySymbol => propertySymbol.Symbol == ElementWrapper.OwnerPropertySymbol);
                // An owner difference is only kept if the path segments really differ.
                if (owner != null)
                {
                    var sourcePathSplitter = SplitPathToFileOrFolder(this.Envoy);
                    var targetPathSplitter = SplitPathToFileOrFolder(envoyTarget.Envoy);

                    // For example, ["Lib", "A.gvi"] on both sides removes the owner difference,
                    // while ["Lib", "A.gvi"] against ["Other", "A.gvi"] keeps it and marks it as a
                    // file move.
                    if (sourcePathSplitter.SequenceEqual(targetPathSplitter))
                    {
                        compareResult.RemoveDifference(ElementWrapper.OwnerPropertySymbol);
                    }
                    else
                    {
                        ((DifferenceDescription)owner).OverviewDetails = Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.FileMovedOverviewDetails;
                    }
                }
            }
        }

        private void AddDifferenceDescriptionIfNameDiffersOnlyInCase(CompareResultModified compareResult, QualifiedName targetEnvoyName)
        {
            // A difference is added only when Equals with the flag set to false reports unequal
            // and Equals with the flag set to true reports equal. Names that differ in any other
            // way are left to the base comparison.
            if (!Envoy.Name.Equals(targetEnvoyName, false) && Envoy.Name.Equals(targetEnvoyName, true))
            {
                AddOneDescriptionToChangeResult(compareResult, Envoy.NamePropertySymbol, Envoy.Name, targetEnvoyName);
            }
        }

        internal static List<string> SplitPathToFileOrFolder(Envoy envoy)
        {
            if (IsEnvoyAnArtificialFolder(envoy))
                return SplitPathToFolder(envoy);
            else
                return SplitPathToFile(envoy);
        }

        private static List<string> SplitPathToFolder(Envoy folder)
        {
            var result = new List<string>();
            Envoy folderEnvoy = folder;
            // Climbs while the owner is an envoy that is also an artificial folder, collecting
            // each last name segment. It stops at the first owner that is not such a folder. For
            // example, folder B inside folder A gives ["B", "A"] before the reversal.
            while (folderEnvoy != null && IsEnvoyAnArtificialFolder(folderEnvoy))
            {
                result.Add(folderEnvoy.Name.Last);
                folderEnvoy = folderEnvoy.Owner as Envoy;
            }
            // Reversal puts the segments in root-first order, which SequenceEqual compares in
            // CustomizeCompareResult.
            result.Reverse();
            return result;
        }

        private static List<string> SplitPathToFile(Envoy envoy)
        {
            var result = new List<string>();
            var storageManager = envoy.GetStorageManager();
            string envoyBasePath = envoy.CalculateRelativeProjectPath();
            // Peels one segment off the end per pass until the directory part comes back null or
            // empty. For example, "A/B/x.gvi" yields x.gvi, B, A, and the reversal turns that into
            // [A, B, x.gvi].
            while (!string.IsNullOrEmpty(envoyBasePath))
            {
                result.Add(storageManager.GetFileName(envoyBasePath));
                envoyBasePath = storageManager.GetDirectory(envoyBasePath);
            }
            result.Reverse();
            
            // When the item needs its own folder, the segment just above the file name is dropped,
            // so that folder does not count as a path difference: [A, x, x.gvi] becomes [A,
            // x.gvi]. A single segment is left alone.
            if (envoy.RequiresItemFolder() && result.Count > 1)
                result.RemoveAt(result.Count - 2);

            return result;
        }

        /// <summary>
        /// Determines whether this wrapper can be matched withe the target wrapper, allows for the wrapper type to be different. I.e. final
        /// can be matched with an external routine.
        /// </summary>
        public override bool CanBeMatched(ElementWrapper elementWrapperTarget)
        {
            EnvoyWrapper target = elementWrapperTarget as EnvoyWrapper;
            // Checked in order: the type test first, so the later property reads never see a null
            // target.
            return target != null
                && base.CanBeMatched(target)
                && this.Envoy.OverridingModelDefinitionType == target.Envoy.OverridingModelDefinitionType
                && this.IsArtificialFolder == target.IsArtificialFolder;
        }

        /// <summary>
        /// Returns the folder documentation if the envoy is an artifical folder otherwise returns
        /// the base GetDocumentation() type.
        /// </summary>
        public override IDocumentation GetDocumentation()
        {
            // Artificial folders get built documentation, because the content-based lookup in the
            // base class applies to real content.
            return this.IsArtificialFolder ? CreateDocumentationForArtificialFolder() : base.GetDocumentation();
        }

        /// <summary>
        /// Creates Documentation for an artifical folder.
        /// </summary>
        private IDocumentation CreateDocumentationForArtificialFolder()
        {
            // The instance name is the folder's last name segment, and the description is left
            // empty.
            return new Documentation()
            {
                Name = Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.Documentation_FolderName,
                Description = String.Empty,
                InstanceName = this.Envoy.Name.Last
            };
        }
    }
}
