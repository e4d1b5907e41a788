using System;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    ///     Extension methods used to simplify adding Intelliglyph content.
    /// </summary>
    public static class IntelliglyphHelpers
    {
        /// <summary>
        ///     Adds Intelliglyph content to the present context.
        /// </summary>
        /// <returns>Disposable object to remove the Intelliglyph content.</returns>
        public static IDisposable AddIntelliglyphContent(this ICommandPresentationContext context) => context.AddRootContentBuilder(new IntelliglyphCommandContentBuilder());
    }
}
