/*
 * Publishes an empty MEF export whose only content is one key and identifier pair of part
 * metadata.
 */
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
    [Export]
    [PartMetadata("AssemblyLicense", "{2640BA7B-49C8-4391-9C71-E7FD86991272}")]
    public class AssemblyLicense { }
}
