using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): how an edit control that holds other content (a data viewer, a panel, a diagram
    // with a designer) has its content's commands merged with the designer's. Implemented by 288's data viewer view,
    // 318's panel edit control and 381's diagram control.

    /// <summary>
    /// How the command content of a container and of its selection are merged.
    /// </summary>
    public enum CommandContentMergeStrategy
    {
        /// <summary>The commands of both, each once.</summary>
        Union,

        /// <summary>Only the commands both have.</summary>
        Intersection,

        /// <summary>The content's commands rather than the container's.</summary>
        PreferContent,

        /// <summary>No merge: each keeps its own.</summary>
        NoMerging,
    }

    /// <summary>
    /// Tells how the command content of an edit control's selection is merged with its container's.
    /// </summary>
    public interface ICommandContentMergeStrategyProvider
    {
        /// <summary>Gets the part of a selection whose command content is shown.</summary>
        /// <param name="selection">The selection.</param>
        /// <returns>The view models kept.</returns>
        IEnumerable<IViewModel> FilterSelection(IEnumerable<IViewModel> selection);

        /// <summary>Gets how the content of a type of the selection is merged.</summary>
        /// <param name="selection">The selection.</param>
        /// <param name="contentType">The type of content (tool bar, configuration pane, ...).</param>
        /// <returns>The strategy.</returns>
        CommandContentMergeStrategy GetMergeStrategy(IEnumerable<IViewModel> selection, string contentType);

        /// <summary>Gets the provider of the content of a type that doesn't depend on the selection, or null.</summary>
        /// <param name="contentType">The type of content.</param>
        /// <returns>The provider, or null.</returns>
        IProvideCommandContent GetStaticCommandContentProvider(string contentType);
    }
}
