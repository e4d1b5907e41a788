namespace NationalInstruments.SystemModel
{
    using System;
    using System.Linq;
    using NationalInstruments.SourceModel;
    using NationalInstruments.Core;

    /// <summary>
    /// Helper methods relating to Internals
    /// </summary>
    public static class InternalsHelper
    {
        /// <summary>
        /// Gets a child of this process that has the Target.IsInternals symbol set to true, or
        /// the content itself if there is no such child.
        /// </summary>
        /// <param name="content">An <see cref="ISystemModelContent"/> instance.</param>
        /// <returns>Either the content of new process that has a symbol with <see cref="StaticSystemModelContentExtensions.CheckValueIsTrue(ISystemModelContent, SourceElementName)"/>true</returns>
        public static ISystemModelContent GetInternalsIfDefined(this ISystemModelContent content)
        {
            // Only a process can have subprocesses, so any other content skips the search and is
            // returned unchanged.
            var process = content as IProcess;
            // Where several subprocesses are marked as internals, the first in subprocess order
            // wins.
            var internalsProc = (content is IProcess)
                ? process.Subprocesses.FirstOrDefault(p => p.CheckValueIsTrue(Symbols.IsInternals))
                : null;

            return internalsProc ?? content;
        }
        
        /// <summary>
        /// Gets a child of this process that has the Target.IsInternals symbol set to true, or
        /// the content itself if there is no such child. Additionally it will find the first target
        /// configuration with a type name of "*.DesktopHost" if IsInternal is not set for backwards
        /// compatibility.
        /// </summary>
        /// <param name="content">An <see cref="ISystemModelContent"/> instance.</param>
        /// <returns>Either the content of new process that has a symbol with <see cref="StaticSystemModelContentExtensions.CheckValueIsTrue(ISystemModelContent, SourceElementName)"/>true</returns>
        [Obsolete("This method will be removed once we make the DesktopHost marked as Internals.")]
        public static ISystemModelContent GetInternalsIfDefinedOrDesktopHost(this ISystemModelContent content)
        {
            // GetInternalsIfDefined returns the same instance when no marked child exists, and
            // that identity is what the next comparison tests.
            var internalsProc = content.GetInternalsIfDefined();
            var process = content as IProcess;

            // A non-process content never reaches the dereference here: its result is the content
            // itself, while process is null, so the references differ.
            if (internalsProc == process)
            {
                // This is only a fallback; a child marked IsInternals always takes priority over a
                // DesktopHost child.
                internalsProc = process.Subprocesses.FirstOrDefault(IsDesktopHost);
            }

            return internalsProc ?? content;
        }

        /// <summary>
        /// Determines if this process has nested internals by checking for that the
        /// the target process is either is internals via "Target.IsInternals" or
        /// if it is of type *.DesktopHost.
        /// </summary>
        /// <param name="content">An <see cref="ISystemModelContent"/> instance.</param>
        /// <returns>true if this process has Internals</returns>
        [Obsolete("This method will be removed once we make the DesktopHost marked as Internals.")]
        public static bool IsInternalsOrDesktopHost(this ISystemModelContent content)
        {
            // check if you are marked as internals, or if you are a DesktopHost
            return content.CheckValueIsTrue(Symbols.IsInternals) || IsDesktopHost(content);
        }

        /// <summary>
        /// Sees if a content is of type DesktopHost and assumes it is internal
        /// </summary>
        /// <param name="content">An <see cref="ISystemModelContent"/> instance.</param>
        /// <returns>true if the configuration is for a DesktopHost</returns>
        private static bool IsDesktopHost(ISystemModelContent content)
        {
            // This is a case-sensitive substring match on the local kind name, so any kind whose
            // name contains DesktopHost anywhere counts, not only names ending in it.
            return content.Kind.Name.LocalName.Contains("DesktopHost");
        }
    }
}
