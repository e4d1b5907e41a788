using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// Semantic analysis Transform that runs on Shared LibraryMoc.
    /// </summary>
    internal class SharedLibrarySemanticAnalysisTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Validates and Annotates the Dfir
        /// </summary>
        /// <param name="dfirRoot">root level Dfir object</param>
        /// <param name="cancellationToken">token to allow user to cancel operations</param>
        public Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, "dfirRoot");
            // Checks cancellation up front so no work is done on an already cancelled compile.
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            ValidateNoDuplicateNames(dfirRoot, cancellationToken);

            return Task.FromResult((object)null);
        }
        
        /// <summary>
        /// Checks whether there are two entry points with the same name in a 
        /// Shared Library VI Moc. This would be caught the linker, but it's 
        /// better to alert the user right away. Adds an error message to the 
        /// DFIR if there are two entry points with the same name.
        /// </summary>
        /// <param name="graph">The DfirRoot to check.</param>
        /// <param name="cancellationToken">The cancellation token objet.</param>
        /// <remarks>
        /// This is the only test we need to do, because the name of the entry point is determined 
        /// on the moc reflector side and can't be changed via semantic analysis. If that were to change, 
        /// we'll have to move this test and the message that was added for this test.
        /// </remarks>
        public void ValidateNoDuplicateNames(DfirRoot graph, CompileCancellationToken cancellationToken)
        {
            // Can be null, and is then handled below after the null-conditional Select.
            var lvFan = graph.GetExternalLibraryEntryPoints();
            //getting names by their user defined names as getting by source name 
            //will return paterns similar to  "Libraryname: Entry->name"
            var externalLibFanoutNames = lvFan?.Select((id => id.Name.SourceName.Last));
            var seenNames = new HashSet<string>();
            var dupeNames = new Dictionary<string, uint>(); //used to track the number of occurrences of a particular duplicate name
            // Null here means the entry point list was null, as opposed to empty. An empty list
            // passes through with no messages.
            if (externalLibFanoutNames == null)
            {
                return;     //this situation can arise when the library is invalid eg: in scenarios where the wrong platform is selected when creating a cross platform library
            }

            // First determine the entry point names in the reflected MOC
            foreach (var name in externalLibFanoutNames)
            {
                // check for cancellation at the beginning of each loop
                if (cancellationToken.IsCancellationRequested)
                {
                    CompileCanceledException.ThrowIt();
                }

                // We note dupes and add them to dupeNames, which we can then use to add messages for each case
                if (!seenNames.Contains(name))
                {
                    seenNames.Add(name);
                }
                else if (dupeNames.ContainsKey(name))
                {
                    // The count is the total number of occurrences, so three entries with the same
                    // name report 3.
                    dupeNames[name]++;
                }
                else
                {
                    // Starts at 2 because the first occurrence was only recorded in seenNames.
                    dupeNames.Add(name, 2); //it's the second occurrence, because we're only now detecting that there are two occurrences.
                }
            }

            if (!dupeNames.IsEmpty())
            {
                //duplicate names where located
                // Note: the DfirRoot is already cached, and adding an error message to it
                //       will cause it to be recompiled from source.
                foreach (var dupeName in dupeNames)
                {
                    // check for cancellation at the beginning of each loop
                    if (cancellationToken.IsCancellationRequested)
                    {
                        CompileCanceledException.ThrowIt();
                    }
                    
                    // Adds one graph-level message per duplicated name, carrying the name and its
                    // total occurrence count.
                    graph.SetDfirMessage(ExternalCodeDfirMessages.DuplicateEntryPointName(dupeName.Key, dupeName.Value));
                }
            }
        }
    }
}
