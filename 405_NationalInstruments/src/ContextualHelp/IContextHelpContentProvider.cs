using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.ContextualHelp
{
    /// <summary>
    /// Adds a visual of its own to the context help pane for the editors it names (written new from its implementers in
    /// 341, 351, 381 and 238, which the caches export under this contract).
    /// </summary>
    public interface IContextHelpContentProvider
    {
        /// <summary>Gets where the content stands among the other providers' contents.</summary>
        double Weight { get; }

        /// <summary>Gets the editors (their edit control type names) the content is shown for.</summary>
        IEnumerable<string> EditorContexts { get; }

        /// <summary>Gets the visual shown in the help pane.</summary>
        PlatformVisual ContentVisual { get; }

        /// <summary>Gets whether the visual keeps its size whatever it shows.</summary>
        bool IsContentSizeStatic { get; }

        /// <summary>Tells the provider that the visual under the mouse is about to change.</summary>
        void PreviewChangeSourceVisual(object serviceProvider);

        /// <summary>Updates the content for the visual now under the mouse.</summary>
        Task ChangeSourceVisualAsync(object serviceProvider, UIPosition mousePosition);
    }
}
