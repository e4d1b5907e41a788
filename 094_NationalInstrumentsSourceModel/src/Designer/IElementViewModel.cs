using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Represents the way in which a model element is displayed.  
    /// This object gets bound to a newly-created SourceModel.Element when the
    /// element is added to a diagram.
    /// </summary>
    /// <remarks>Implement this interface to define custom presentation of 
    /// specific model element types.
    /// </remarks>
    public interface IElementViewModel
    {
        /// <summary>
        /// Gets the element to which this view model is bound.
        /// </summary>
        Element Element { get; }

        /// <summary>
        /// Called whenever the specified element is deleted.
        /// </summary>
        /// <param name="multiDelete">
        /// Whether this is one of multiple elements deleted in
        /// the current operation.
        /// </param>
        /// <returns>
        /// Whether this is the last element to be deleted from its parent.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "multi", Justification = "TODO")]
        bool AnimateDelete(bool multiDelete);

        /// <summary>
        /// Can Copy current element.
        /// </summary>
        bool CanCopy { get;}

        /// <summary>
        /// Used to informed that element was rebinded.
        /// </summary>
        /// <param name="modelElement">The element this view model is now bound to.</param>
        void Rebind(Element modelElement);
    }
}
