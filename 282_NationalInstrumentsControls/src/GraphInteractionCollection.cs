using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represenets a collection of <see cref="GraphInteraction"/> objects.
	/// </summary>
	public class GraphInteractionCollection : Collection<GraphInteraction>
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphInteractionCollection"/> class.
        /// </summary>
        public GraphInteractionCollection()
            : base()
        {
        }
	}
}
