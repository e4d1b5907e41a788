using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Reads and writes the ProvidedInterface metadata of service factories: a "TypeOne|TypeTwo" string of the full names
    /// of the interfaces a service provides.
    /// </summary>
    public sealed class ProvidedInterfaceParser
    {
        private const char Separator = '|';

        private ProvidedInterfaceParser(ISet<string> providedInterfaces)
        {
            ProvidedInterfaces = providedInterfaces;
        }

        /// <summary>
        /// Creates the parser for one provided interface.
        /// </summary>
        /// <param name="providedInterface">The interface a service provides.</param>
        public ProvidedInterfaceParser(Type providedInterface)
            : this(new HashSet<string> { providedInterface.FullName })
        {
        }

        /// <summary>
        /// Gets the set of the full names of the provided interfaces.
        /// </summary>
        public ISet<string> ProvidedInterfaces { get; }

        /// <summary>
        /// Merges the "TypeOne|TypeTwo" strings of the metadata into one set, dropping duplicates and empty names.
        /// </summary>
        /// <param name="values">The metadata strings.</param>
        /// <returns>The parser holding the merged set.</returns>
        public static ProvidedInterfaceParser Parse(IEnumerable<string> values)
        {
            var names = new HashSet<string>(
                values.Where(v => v != null)
                    .SelectMany(v => v.Split(Separator))
                    .Select(v => v.Trim())
                    .Where(v => v.Length > 0));
            return new ProvidedInterfaceParser(names);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Join(Separator.ToString(), ProvidedInterfaces);
        }
    }
}
