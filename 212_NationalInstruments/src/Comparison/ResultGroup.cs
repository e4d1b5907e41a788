using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Represents a group of compare results with a common base.
    /// </summary>
    public class ResultGroup
    {
        /// <summary>
        /// The source owner of this result group. Typically a Content.
        /// This property cannot be null since all compare results have this value.
        /// </summary>
        public Content GroupSourceOwner { get; set; }

        /// <summary>
        /// The target owner of this result group. Typically a Content.
        /// This property is null if the owning content is deleted.
        /// </summary>
        public Content GroupTargetOwner { get; set; }

        /// <summary>
        /// Is the result group comparing a root element.
        /// </summary>
        public bool IsRootElementResult { get; set; }

        /// <summary>
        /// Gets a value indicating if any of the compare results are comparing a definition's property.
        /// </summary>
        public bool IsDefinitionPropertyResult { get; set; }

        /// <summary>
        /// All changes in this group, net list.
        /// </summary>
        public ICollection<CompareResult> Changes { get; private set; }

        /// <summary>
        /// Gets a value indicating if the ResultGroup is a real group or a virtual group
        /// that contains a single content.
        /// </summary>
        public bool HasActualGroup { get; set; }

        /// <summary>
        /// Initializes a new instance of the ResultGroup class.
        /// </summary>
        /// <param name="singleCompareResult">Single comparison result</param>
        public ResultGroup(CompareResult singleCompareResult)
        {
            // Changes always starts with exactly this one result; a null argument is stored as a
            // single null entry.
            Changes = new List<CompareResult>() { singleCompareResult };
        }

        /// <summary>
        /// Initializes a new instance of the ResultGroup class.
        /// </summary>
        /// <param name="compareResults">Compare Result Set</param>
        public ResultGroup(IEnumerable<CompareResult> compareResults)
        {
            // The sequence is copied into a new list, so later changes to the passed collection do
            // not reach the group. A null argument throws ArgumentNullException.
            Changes = new List<CompareResult>(compareResults);
        }

        /// <summary>
        /// Gets the content id from the specified content element wrapper
        /// </summary>
        /// <param name="wrapper">Content wrapper</param>
        /// <returns>Content id of the specified wrapper or an empty id
        /// if the wrapper is null</returns>
        private static ContentId GetContentId(ElementWrapper wrapper)
        {
            ContentWrapper contentWrapper = wrapper as ContentWrapper;
            // Anything that is not a ContentWrapper, including null, yields ContentId.EmptyId.
            return contentWrapper != null ? contentWrapper.Content.Identifier : ContentId.EmptyId;
        }
    }
}
