/*
 * Turns an array index position into a documentation resource name and a terminal substitution
 * number, and looks up growable-node documentation. The lookup name is the owner's resource base
 * name, an underscore, and the given name. The two values in the pair match the arguments that the
 * three-argument lookup takes.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.VI.SourceModel
{
    internal class ArrayDocumentationIndexPair
    {
        public int TerminalSubstitution { get; set; }
        public string ResourceName { get; set; }
        internal ArrayDocumentationIndexPair(string resourceName, int terminalSubstitution)
        {
            this.ResourceName = resourceName;
            this.TerminalSubstitution = terminalSubstitution;
        }
    }

    internal static class ArrayDocumentationHelpers
    {
        internal static ArrayDocumentationIndexPair HandleCommonNamedIndexConversion(int location, int rank)
        {
            // -1 stands for no substitution number; the named dimensions keep it, and the
            // two-argument lookup passes it too.
            int lookupSpecifier = -1;
            string arraySwitch;
            // Positions are counted back from the last one. For rank 3, location 2 is "col", 1 is
            // "row" and 0 is "page". For rank 6, location 1 falls through to "dim {0}" with
            // substitution 6 - 1 = 5.
            if (location == rank - 1)
            {
                arraySwitch = "col";
            }
            else if (location == rank - 2)
            {
                arraySwitch = "row";
            }
            else if (location == rank - 3)
            {
                arraySwitch = "page";
            }
            else if (location == rank - 4)
            {
                arraySwitch = "vol";
            }
            else
            {
                lookupSpecifier = (rank - location);
                arraySwitch = "dim {0}";
            }

            return new ArrayDocumentationIndexPair("index (" + arraySwitch + ")", lookupSpecifier);

        }

        internal static IDocumentation CommonLookupFromResourceName(Element owner, string resourceName)
        {
            return CommonLookupFromResourceName(owner, resourceName, -1);
        }

        internal static IDocumentation CommonLookupFromResourceName(Element owner, string resourceName, int terminalNumberToSubstitute)
        {
            // For example, a base name B and resource "index (row)" are looked up as "B_index
            // (row)".
            string ResourceName = DocumentationResourceHelpers.GetResourceBaseName(owner) + "_" + resourceName;
            return GrowableNodeDocumentation.Retrieve(owner, ResourceName, terminalNumberToSubstitute);
        }
    }
}
