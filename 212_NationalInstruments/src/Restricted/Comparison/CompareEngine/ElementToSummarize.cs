using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// Data structure containing information for generating the summary tree view for the comparison results.
    /// </summary>
    public struct ElementToSummarize : System.IEquatable<ElementToSummarize>
    {
        /// <summary>
        /// The root element of the summary tree view node.
        /// </summary>
        public Element RootElement { get; }

        /// <summary>
        /// The title of the summary tree view node.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// The description of the summary tree view node.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementToSummarize"/> struct.
        /// </summary>
        /// <param name="rootElement">The root element of the summary tree view node.</param>
        /// <param name="title">The title of the summary tree view node.</param>
        /// <param name="description">The description of the summary tree view node.</param>
        public ElementToSummarize(Element rootElement, string title, string description)
        {
            // All three are required here, but default(ElementToSummarize) bypasses this
            // constructor and leaves them null. That is why GetHashCode uses null-conditional
            // calls.
            Verifier.VerifyArgumentIsNotNull(rootElement, nameof(rootElement));
            Verifier.VerifyArgumentIsNotNull(title, nameof(title));
            Verifier.VerifyArgumentIsNotNull(description, nameof(description));
            RootElement = rootElement;
            Title = title;
            Description = description;
        }

        ///<inheritdoc/>
        public override bool Equals(object obj)
        {
            // Null or any other boxed type compares unequal.
            return obj is ElementToSummarize && Equals((ElementToSummarize)obj);
        }

        ///<inheritdoc/>
        public bool Equals(ElementToSummarize other)
        {
            // The root element is compared by reference; title and description by ordinal string
            // value.
            return ReferenceEquals(RootElement, other.RootElement)
                && Title == other.Title
                && Description == other.Description;
        }

        ///<inheritdoc/>
        public override int GetHashCode()
        {
            // Equal values always hash alike, because reference-equal roots and equal strings
            // yield the same hash codes.
            return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(RootElement?.GetHashCode(), Title?.GetHashCode()), Description?.GetHashCode());
        }

        ///<inheritdoc/>
        public static bool operator ==(ElementToSummarize summarize1, ElementToSummarize summarize2)
        {
            return summarize1.Equals(summarize2);
        }

        ///<inheritdoc/>
        public static bool operator !=(ElementToSummarize summarize1, ElementToSummarize summarize2)
        {
            return !(summarize1 == summarize2);
        }
    }
}
