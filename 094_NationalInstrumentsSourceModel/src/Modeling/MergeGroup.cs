using System.Collections.ObjectModel;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Defines a matching startLocation and then the set of similar block diagrams that are candidates for merging.
	/// </summary>
	public class MergeGroup
	{
		/// <summary>
		/// The constructor takes the path to match a point where the block diagram exists
		/// with the xml definition that follows. (such as a methodcall)
		/// </summary>
		public MergeGroup(DPath matchStartingLocation)
		{
			// Both collections are always created and have private setters, so they are never null
			// and callers fill them rather than replace them.
			MatchStartingLocation = matchStartingLocation;
			Parameters = new Collection<MergeParameter>();
			ItemsToAdd = new Collection<MergeItem>();
		}

		/// <summary>
		/// The constructor defaults to a match of all elements, match blocks.
		/// </summary>
		public MergeGroup()
		{
			// The collections are created the same way as in the other constructor, so they are
			// never null here either.
			MatchStartingLocation = DPath.Parse("/descendant-or-self::*");
			Parameters = new Collection<MergeParameter>();
			ItemsToAdd = new Collection<MergeItem>();
		}

		/// <summary>
		/// Gets or sets a location in the graph for searching for diagrams (normally a Method or Block).
		/// </summary>
		public DPath MatchStartingLocation { get; set; }

		/// <summary>
		/// Gets a collection where parameters for token replacement are stored.
		/// </summary>
		public Collection<MergeParameter> Parameters { get; private set; }

		/// <summary>
		/// Gets a collection specifies the items to merge to found diagrams, from the base merge file.
		/// </summary>
		public Collection<MergeItem> ItemsToAdd { get; private set; }
	}
}
