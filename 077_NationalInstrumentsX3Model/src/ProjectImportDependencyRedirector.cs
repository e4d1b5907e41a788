using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Shell;


namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Allows metric content to redirect .rsf metrics files at import time
    /// </summary>
    [Export]
    [Export(typeof(IProjectImportDependencyRedirector))]
    public class ProjectImportDependencyRedirector : IProjectImportDependencyRedirector
    {
        [Import]
        public ArbitraryFileHelper ArbitraryFileHelper
        {
            get;
            set;
        }


        [Import]
        public IDocumentManager DocumentManager
        {
            get;
            set;
        }



        // Used to store the MCC file dependencies we've found that need to
        // be redirected. The key is the original value, the value is what the redirect value will be
        private Dictionary<string, string> _redirectionDictionary = new Dictionary<string, string>();

        #region IProjectImportDependencyRedirector Members

        /// <summary>
        /// Tells us that we are starting redirection is the following metric
        /// files. Expand the dictionary accordingly
        /// </summary>
        /// <param name="dependencyNames">The metric files</param>
        public void StartRedirectionForTheseDependencies(IEnumerable<string> dependencyNames)
        {
            foreach (var name in dependencyNames)
            {
                // Passing the names already assigned keeps two dependencies in one batch from
                // getting the same new name. Restarting a name overwrites its entry, and the old
                // assigned value no longer counts as reserved.
                _redirectionDictionary[name] = DocumentManager.ActiveProject.GetUniqueStorageNameAvoidingReservedNames(
                    name, _redirectionDictionary.Values);
            }
        }

        /// <summary>
        /// Tells us that we are ending redirection is the following metric files, so shrink
        /// the dictionary accordingly
        /// </summary>
        public void EndRedirectionForTheseDependencies(IEnumerable<string> dependencyNames)
        {
            foreach (var name in dependencyNames)
            {
                // Removing a name that was never started does nothing, so ending a batch twice is
                // harmless.
                _redirectionDictionary.Remove(name);
            }
        }

        /// <summary>
        /// Given a configurable method terminal, return back the resolvedpath of the metric file (be it .rsf or .rgf) if it represents a metric
        /// </summary>
        public string GetExternalFileDependencyForTerminal(ConfigurableMethodTerminal configurableMethodTerminal)
        {
            ConfigurableMethodCall configurableMethodCall = configurableMethodTerminal.ConfigurableMethodCall;
            // A wired terminal has no configured file, and a non-string value cannot be a file
            // name, so both give null here.
            if ((configurableMethodCall.BlockInfoForDFIR.TerminalHasDirective(configurableMethodTerminal.Identifier, X3TerminalCompilerDirective.ExternalFileSetting) || configurableMethodCall.BlockInfoForDFIR.TerminalHasDirective(configurableMethodTerminal.Identifier, X3TerminalCompilerDirective.ExternalFileResource)) &&
                (configurableMethodTerminal.InMemoryConfiguredValue != WiredValue.Singleton &&
                    configurableMethodTerminal.InMemoryConfiguredValue is string))
            {
                bool isSetting = configurableMethodCall.BlockInfoForDFIR.TerminalHasDirective(configurableMethodTerminal.Identifier, X3TerminalCompilerDirective.ExternalFileSetting);

                // The configured value holds a bare name; the extension is chosen by directive, so
                // "Alpha" on a setting terminal becomes "Alpha.rsf" and on any other matching
                // terminal "Alpha.rgf".
                string externalFileDependency = (string)configurableMethodTerminal.InMemoryConfiguredValue + (isSetting ? ".rsf" : ".rgf");
                return externalFileDependency;
            }
            return null;
        }

        /// <summary>
        /// Given a particular file name, returns the redirected path we should use instead.
        /// If there is no redirect, we just return back the original path given
        /// </summary>
        public string GetRedirectedDependency(string dependencyName)
        {
            // A null name is returned as null instead of reaching the dictionary lookup, which
            // would throw on a null key.
            if (dependencyName != null && _redirectionDictionary.ContainsKey(dependencyName))
            {
                return _redirectionDictionary[dependencyName];
            }
            return dependencyName;
        }

        /// <summary>
        /// Given a particular qualified name, returns the redirected qualified name we should use instead.
        /// If there is no redirect, we just return back the original path given
        /// </summary>
        public QualifiedName GetRedirectedDependency(QualifiedName dependencyName)
        {
            // Only a single-part name can match, because dictionary keys are plain file names; a
            // name with a tail is returned unchanged even when its head matches.
            if (!dependencyName.HasTail && dependencyName.Head != null && _redirectionDictionary.ContainsKey(dependencyName.Head))
            {
                return new QualifiedName(_redirectionDictionary[dependencyName.Head]);
            }
            return dependencyName;
        }

        /// <summary>
        /// If the given configurable method terminal is a configurable value representing a .rsf file, then
        /// it will replace in memory the file name with its redirection value, if applicable. This is used
        /// during import so that the new mfc contains a sane default value.
        /// </summary>
        public void RedirectConfiguredValue(ConfigurableMethodTerminal configurableMethodTerminal)
        {
            // Null means the terminal does not refer to an external file, and its value is left as
            // it is.
            string externalFileDependency = GetExternalFileDependencyForTerminal(configurableMethodTerminal);

            if (externalFileDependency != null)
            {
                //redirect the metric and get the redirected file
                string redirectedExternalFileDependency = GetRedirectedDependency(externalFileDependency);

                //strip off the extension and change the value in memory
                string filename = Path.GetFileNameWithoutExtension(redirectedExternalFileDependency);
                // Only the bare file name is stored back, so the directory and extension of the
                // redirected name are dropped and the extension is added again on the next lookup.
                configurableMethodTerminal.InMemoryConfiguredValue = filename;
            }
        }
        #endregion
    }
}
