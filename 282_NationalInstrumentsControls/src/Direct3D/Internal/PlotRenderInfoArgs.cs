/*
 * Carries the inputs that PlotRenderInfo.TryUpdate checks. The constructor sets the required
 * values and leaves LinePatternInfos, Shape, ShapeScreenSize and UseCullLocations null, empty or
 * false. LinePatternInfos must be set whenever UsedOptions includes DashArray and the options hold
 * a non-empty dash array, because ValidateAndSet calls Get on it.
 */
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls.Direct3D.Internal
{
	internal struct PlotRenderInfoArgs
	{
		public PlotRenderInfoArgs(RenderTargetOptions options, PhosphorEffect phosphorEffect, UsedOptions usedOptions, bool isAntiAliased, int minimumValues)
		{
			Options = options;
			PhosphorEffect = phosphorEffect;
			UsedOptions = usedOptions;
			IsAntiAliased = isAntiAliased;
			MinimumValues = minimumValues;
			LinePatternInfos = null;
			Shape = null;
			ShapeScreenSize = new Size();
			UseCullLocations = false;
		}

		public RenderTargetOptions Options { get; }
		public PhosphorEffect PhosphorEffect { get; }
		/// <summary>
		/// Updates whose first buffer has fewer values than this are ignored.
		/// </summary>
		public int MinimumValues { get; }
		public bool IsAntiAliased { get; }
		public UsedOptions UsedOptions { get; set; }
		public LinePatternInfos LinePatternInfos { get; set; }
		public PointShape Shape { get; set; }
		public Size ShapeScreenSize { get; set; }
		public bool UseCullLocations { get; set; }
	}
}
