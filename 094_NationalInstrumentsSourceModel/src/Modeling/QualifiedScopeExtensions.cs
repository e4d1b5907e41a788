using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Utility methods for querying dependent scopes.
    /// </summary>
    public static class QualifiedScopeExtensions
    {
        /// <summary>
        /// Get all the file which refer to this element.
        /// </summary>
        /// <param name="element">Element to find callers.</param>
        /// <returns>Set of SourceFile which call this element.</returns>
        public static HashSet<SourceFile> GetCallers(this Element element)
        {
            // The set keeps each caller file once.
            var callerSet = new HashSet<SourceFile>();
            var calleeSourceFile = element.File;

            // Other similar functions operatae over all objects under a project,
            // but for the purpose of SourceFile don't need to over that much scope.
            if (calleeSourceFile.Parent != null)
            {
                foreach (var child in calleeSourceFile.Parent.Children)
                {
                    var file = child as SourceFile;
                    if (file != null)
                    {
                        if (null != file.MainDefinition)
                        {
                            // find callers through each file's MainDefinition
                            var qualifiedScope = file.MainDefinition as IQualifiedScope;

                            var dependencies = qualifiedScope.GetExternalDependencies(QualifiedDependentDepths.All);
                            // Only a dependency's first qualified object is compared with the
                            // callee's MainDefinition.
                            if (dependencies.Where(d => d.QualifiedObjects.FirstOrDefault() == calleeSourceFile.MainDefinition).FirstOrDefault() != null)
                            {
                                callerSet.Add(file);
                            }
                        }
                    }
                }
            }
            // Empty when the callee file has no parent or no sibling file depends on its
            // MainDefinition.
            return callerSet;
        }

        /// <summary>
        /// Get all the elements which this scope refers to.
        /// </summary>
        /// <param name="scope">Qualified scope for the elements.</param>
        /// <returns>Set of SourceFile which scope refer to.</returns>
        public static HashSet<SourceFile> GetCallees(this IQualifiedScope scope)
        {
            var scopeDependencies = scope.GetExternalDependencies(QualifiedDependentDepths.All);
            var calleeSet = new HashSet<SourceFile>();

            foreach (var dependency in scopeDependencies)
            {
                // Only the first qualified object counts, and only when it is Content; the set
                // drops duplicate files.
                var content = dependency.QualifiedObjects.FirstOrDefault() as Content;
                if (content != null)
                {
                    calleeSet.Add(content.File);
                }
            }
            return calleeSet;
        }
    }
}
