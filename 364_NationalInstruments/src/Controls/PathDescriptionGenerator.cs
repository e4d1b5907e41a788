using System.Linq;
using System.Text;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>Generates a path description. These are not all encodings that are supported.</summary>
    public class PathDescriptionGenerator
    {
        /// <summary>
        /// Generates a path description. This is the legal WPF set.
        /// </summary>
        /// <returns>The generated path description.</returns>
        public string GeneratePathDescription(SMPathGeometry geometry)
        {
            // This is the starting capacity of the builder. The builder grows past it as needed.
            int addAmount = 50;
            StringBuilder builder = new StringBuilder(addAmount);
            builder.EnsureCapacity(addAmount);

            // Every figure after the first gets a leading space, so two figures produce "M x,y ...
            // Z M x,y ...". An empty geometry gives an empty string.
            bool firstFigure = true;
            foreach (var figure in geometry.Figures)
            {
                builder.Append(firstFigure ? "M " : " M ");
                SmPathStringHelper.AppendPoint(builder, figure.StartPoint);

                foreach (var segment in figure.Segments)
                {
                    builder.Append(' ');
                    segment.WriteTo(builder);
                }

                // " Z" is appended only for closed figures, and open figures end at their last
                // segment.
                builder.Append(figure.IsClosed ? " Z" : string.Empty);

                firstFigure = false;
            }

            return builder.ToString();
        }
    }
}
