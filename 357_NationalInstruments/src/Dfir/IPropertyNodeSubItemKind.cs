/*
 * Describes a kind of property node sub-item: its identifier and terminal types, a check of
 * sub-items against a filter, and conversions between a list of sub-item names and one selection
 * string.
 */
using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public interface IPropertyNodeSubItemKind
    {
        string Identifier { get; }

        IEnumerable<ValriTor> TerminalTypes { get; }

        IEnumerable<string> IdentifyInvalidSubItems(IPropertyNodeFilter filter, IEnumerable<string> subItems);

        string GenerateSubItemString(IEnumerable<string> subItems);

        IEnumerable<string> ParseSubItemString(string selection);
    }
}
