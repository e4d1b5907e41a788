using System.Text;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Helpers of the IP-core nodes.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Makes <paramref name="name"/> a legal VHDL basic identifier: ASCII letters, digits and single underscores,
        /// starting with a letter and not ending with an underscore ("fft Top-42" gives "fft_Top_42").
        /// </summary>
        public static string MakeValidVhdlName(string name)
        {
            var builder = new StringBuilder();
            foreach (char character in name ?? string.Empty)
            {
                bool isLegal = character < 128 && char.IsLetterOrDigit(character);
                if (isLegal)
                {
                    builder.Append(character);
                }
                else if (builder.Length > 0 && builder[builder.Length - 1] != '_')
                {
                    builder.Append('_');
                }
            }

            if (builder.Length > 0 && builder[builder.Length - 1] == '_')
            {
                builder.Length--;
            }

            if (builder.Length == 0 || !char.IsLetter(builder[0]))
            {
                builder.Insert(0, builder.Length == 0 ? "n" : "n_");
            }

            return builder.ToString();
        }
    }
}
