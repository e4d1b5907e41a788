using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Direct3D.Internal
{
	/// <summary>Two structures together to describe what plot data needs to be rendered, and what phosphor information
	/// to use if so.</summary>
	internal struct PhosphorPlotRenderInfos
	{		
		public PhosphorPlotRenderInfos(PhosphorUpdate phosphor, ResizableArray<PlotRenderInfo> renderInfos)
		{
			RenderInfos = renderInfos;
			Phosphor = phosphor;
		}

		public ResizableArray<PlotRenderInfo> RenderInfos { get; }

		public PhosphorUpdate Phosphor { get; }

		public bool IsTimedPhosphor => Phosphor.HasPhosphor && RenderInfos == null;
		
		public override string ToString()
		{
			return "RenderInfos={0} ({1})".FormatWithCurrentCulture((object)RenderInfos?.Count ?? "<null>", Phosphor);
		}
	}
}
