using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.Restricted.VI.SourceModel
{
    /// <summary>
    /// Helper function to encapsulate documentation-related transform functions that are
    /// normally encapsulated in array specific code.  This allows us to call these functions
    /// from individual nodes.
    /// </summary>
    internal static class ArrayDocumentationHelpers
    {
        /// <summary>
        /// A generic evaluator function for retrieving an index description for the align upon
        /// normalization transform.  This should only be called by nodes that are, or behave
        /// in this manner as array functions do.  A maximum rank of four is assumed.
        /// </summary>
        /// <param name="location">location of the index substitution.</param>
        /// <param name="rank">max dimensionality of the associate data type.</param>
        /// <returns>Pair of .net resource string name and index to substitute into doc</returns>
        internal static ArrayDocumentationIndexPair HandleCommonNamedIndexConversion(int location, int rank)
        {
            // Maps an index position to a name counted from the last dimension. For rank 3,
            // location 2 gives col, 1 gives row and 0 gives page.
            string resource;
            int terminalIndex = -1;

            // Named cases cover only the last four dimensions. Earlier ones fall through to the
            // numbered form.
            if (location == (rank - 1))
            {
                resource = "col";
            }
            else if (location == (rank - 2))
            {
                resource = "row";
            }
            else if (location == (rank - 3))
            {
                resource = "page";
            }
            else if (location == (rank - 4))
            {
                resource = "vol";
            }
            else
            {
                // For example, rank 6 and location 1 give terminal 5 with "dim {0}". Rank 6 and
                // location 0 give 6.
                terminalIndex = rank - location;
                resource = "dim {0}";
            }

            // The result looks like "index (col)" or "index (dim {0})". The {0} is left for
            // documentation lookup to fill with the terminal number.
            return new ArrayDocumentationIndexPair(@"index (" + resource + ")", terminalIndex);
        }

        /// <summary>
        /// Common method for retrieving documentation via the message scope.  This assumes you
        /// are calling this function from within the scope of a referenced function (generic
        /// multiply array behavior).
        /// </summary>
        /// <param name="owner">owner of the doc callls.</param>
        /// <param name="resourceName">name of the resource that is local to the verification specific scope.</param>
        internal static IDocumentation CommonLookupFromResourceName(Element owner, string resourceName)
        {
            // -1 means no terminal number is substituted.
            return CommonLookupFromResourceName(owner, resourceName, -1);
        }

        /// <summary>
        /// Common method for retrieving documentation via the message scope.  This assumes you
        /// are calling this function from within the scope of a referenced function (generic
        /// multiply array behavior).
        /// </summary>
        /// <param name="owner">owner of the doc callls.</param>
        /// <param name="resourceName">name of the resource that is local to the verification specific scope.</param>
        /// <param name="terminalNumberToSubstitute">terminal index to be substituted in doc</param>
        internal static IDocumentation CommonLookupFromResourceName(Element owner, string resourceName, int terminalNumberToSubstitute)
        {
            // The resource key is the owner's base name, an underscore, then the local name. For
            // example "Base" and "index (row)" give "Base_index (row)".
            string concatenatedResourceName = ResourceBasedDocumentation.GetResourceBaseName(owner) + @"_" + resourceName;
            return GrowableNodeDocumentation.Retrieve(owner, concatenatedResourceName, terminalNumberToSubstitute);
        }
    }
}
