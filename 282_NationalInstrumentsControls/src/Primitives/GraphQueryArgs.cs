using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Provides information about how to determine plot points
	/// which are likely to be hit by the mouse pointer during
	/// a query operation.
	/// </summary>
	public sealed class GraphQueryArgs
	{
		/// <summary>
		/// Gets the plots to search.
		/// </summary>
		public PlotsToSearch Plots { get; private set; }

		/// <summary>
		/// Gets the dimensions of the plots to search for.
		/// </summary>
		public SearchDimensions Dimension { get; private set; }

		/// <summary>
		/// Gets the direction in which to search for plots.
		/// </summary>
		public SearchDirections Direction { get; private set; }

		/// <summary>
		/// Gets a value indicating whether to include the plot
		/// immediately hit by the mouse.
		/// </summary>
		public bool IsInclusive { get; private set; }

		/// <summary>
		/// Gets the interpolation at the point that is hit.  This can be used
		/// to predict which equations may have multiple solutions for a single
		/// pixel.
		/// </summary>
		public InterpolationMode Interpolation { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="GraphQueryArgs"/> class.
		/// </summary>
		/// <param name="plots">plots to search</param>
		public GraphQueryArgs(PlotsToSearch plots) : this(plots, SearchDimensions.HorizontalAndVertical)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GraphQueryArgs"/> class.
		/// </summary>
		/// <param name="plots">plots to search</param>
		/// <param name="dimension">dimension(s) to search along</param>
		public GraphQueryArgs(PlotsToSearch plots, SearchDimensions dimension) : this(plots, dimension, SearchDirections.ForwardAndReverse, true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GraphQueryArgs"/> class.
		/// </summary>
		/// <param name="plots">plots to search</param>
		/// <param name="dimension">dimension(s) to search along</param>
		/// <param name="direction">direction(s) to search in</param>
		/// <param name="interpolation">interpolation level to assume when searching</param>
		public GraphQueryArgs(PlotsToSearch plots, SearchDimensions dimension, SearchDirections direction, InterpolationMode interpolation) : this(plots, dimension, direction, true, interpolation)
		{
		}

		/// <summary>
		/// Returns a <see cref="string"/> that represents the current <see cref="GraphQueryArgs"/>.
		/// </summary>
		/// <returns>A <see cref="string"/> that represents the current <see cref="GraphQueryArgs"/>.</returns>
		public override string ToString()
		{
			// The type name here is GetType().Name, not the display name that GraphInteractionArgs
			// uses in its text.
			return "{0}: Plots={1}, Dimension={2}, Direction={3}, IsInclusive={4}, Interpolation={5}".FormatWithCurrentCulture(
				GetType().Name, Plots, Dimension, Direction, IsInclusive, Interpolation);
		}

		// Internal overload that allows us to specify optional parameters.
		internal static GraphQueryArgs Create(PlotsToSearch plots, SearchDimensions dimension = SearchDimensions.HorizontalAndVertical, SearchDirections direction = SearchDirections.ForwardAndReverse, InterpolationMode interpolation = null, bool isInclusive = true)
		{
			// A null interpolation becomes InterpolationMode.None here, while the public
			// four-argument constructor without interpolation uses InterpolationMode.Default. The
			// two paths therefore give different interpolation for the same omitted argument.
			return new GraphQueryArgs(plots, dimension, direction, isInclusive, interpolation ?? InterpolationMode.None);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GraphQueryArgs"/> class.
		/// </summary>
		/// <param name="plots">plots to search</param>
		/// <param name="dimension">dimension(s) to search along</param>
		/// <param name="direction">direction(s) to search in</param>
		/// <param name="isInclusive">indicates whether to include the plot immediately hit by the mouse</param>
		/// <param name="interpolation">interpolation to assume for results close to the cursor</param>
		public GraphQueryArgs(PlotsToSearch plots, SearchDimensions dimension, SearchDirections direction, bool isInclusive, InterpolationMode interpolation)
		{
			// Every other constructor ends up here, so null plots, undefined dimension or
			// direction enum values, and null interpolation are all rejected here before any
			// property is assigned.
			plots.GuardParam(nameof(plots)).NotNull();
			dimension.GuardParam(nameof(dimension)).EnumIsDefined();
			direction.GuardParam(nameof(direction)).EnumIsDefined();
			interpolation.GuardParam(nameof(interpolation)).NotNull();
			Plots = plots;
			Dimension = dimension;
			Direction = direction;
			IsInclusive = isInclusive;
			Interpolation = interpolation;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GraphQueryArgs"/> class.
		/// </summary>
		/// <param name="plots">plots to search</param>
		/// <param name="dimension">dimension(s) to search along</param>
		/// <param name="direction">direction(s) to search in</param>
		/// <param name="isInclusive">indicates whether to include the plot immediately hit by the mouse</param>
		public GraphQueryArgs(PlotsToSearch plots, SearchDimensions dimension, SearchDirections direction, bool isInclusive) : this(plots, dimension, direction, isInclusive, InterpolationMode.Default)
		{
		}
	}
}
