using System.Collections.Generic;
using System.Linq;

// Written new: the terminal mapping that the VI model's method calls (050) use when their signature changes, and that
// 077's X3 mapper derives from; no part declares it.
namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>Why terminals are mapped.</summary>
    public enum TerminalMapperReason
    {
        /// <summary>The same target read again (a relink, a paste or a drag): terminals keep their identifiers.</summary>
        PasteOrDrag,
        /// <summary>The target replaced by another: terminals are matched by identifier, then by name.</summary>
        Replace
    }

    /// <summary>
    /// The default terminal mapper. Each mapping pairs an old terminal with the new one it becomes; an old terminal left
    /// alone maps to <c>null</c> (it goes), a new one left alone comes from <c>null</c> (it is added).
    /// </summary>
    public class TerminalMapper : ITerminalMapper
    {
        /// <inheritdoc/>
        public virtual IEnumerable<Mapping<Terminal>> MapTerminalsForRelink(IEnumerable<Terminal> fromTerminals, IEnumerable<Terminal> toTerminals)
        {
            return MapTerminalsCore(fromTerminals, toTerminals, TerminalMapperReason.PasteOrDrag, false);
        }

        /// <inheritdoc/>
        public virtual IEnumerable<Mapping<Terminal>> MapTerminalsForReplace(IEnumerable<Terminal> fromTerminals, IEnumerable<Terminal> toTerminals)
        {
            return MapTerminalsCore(fromTerminals, toTerminals, TerminalMapperReason.Replace, true);
        }

        /// <summary>
        /// Pairs the terminals: first those with the same identifier and direction; then, when <paramref name="matchByName"/>
        /// is set or the reason is a replace, the rest by name and direction.
        /// </summary>
        protected IEnumerable<Mapping<Terminal>> MapTerminalsCore(IEnumerable<Terminal> fromTerminals, IEnumerable<Terminal> toTerminals, TerminalMapperReason reason, bool matchByName)
        {
            List<Terminal> from = fromTerminals.ToList();
            List<Terminal> to = toTerminals.ToList();
            var mappings = new List<Mapping<Terminal>>();
            Match(from, to, mappings, (a, b) => a.Identifier == b.Identifier && a.Direction == b.Direction);
            if (matchByName || reason == TerminalMapperReason.Replace)
            {
                Match(from, to, mappings, (a, b) => !string.IsNullOrEmpty(a.Name) && a.Name == b.Name && a.Direction == b.Direction);
            }
            mappings.AddRange(from.Select(t => new Mapping<Terminal>(t, null)));
            mappings.AddRange(to.Select(t => new Mapping<Terminal>(null, t)));
            return mappings;
        }

        private static void Match(List<Terminal> from, List<Terminal> to, List<Mapping<Terminal>> mappings, System.Func<Terminal, Terminal, bool> same)
        {
            foreach (Terminal newTerminal in to.ToList())
            {
                Terminal oldTerminal = from.FirstOrDefault(t => same(t, newTerminal));
                if (oldTerminal != null)
                {
                    mappings.Add(new Mapping<Terminal>(oldTerminal, newTerminal));
                    from.Remove(oldTerminal);
                    to.Remove(newTerminal);
                }
            }
        }
    }

    /// <summary>Finds the terminal mapper of an element.</summary>
    public static class TerminalMapperExtensions
    {
        private static readonly TerminalMapper _default = new TerminalMapper();

        /// <summary>Gets the terminal mapper for the element's terminals (the default one: no part of this generation exports another).</summary>
        public static ITerminalMapper GetTerminalMapper(this Element element)
        {
            return _default;
        }
    }
}
