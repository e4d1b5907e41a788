using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>View model for a loop iteration count</summary>
	public sealed class LoopIterationViewModel : LoopBuiltInViewModel
	{
		/// <summary>Initializes a new instance of the <see cref="LoopIterationViewModel"/> class.</summary>
		/// <param name="element">The loop iteration element.</param>
		public LoopIterationViewModel(LoopIteration element)
			: base(element)
		{
		}

		/// <summary>Gets the loop model.</summary>
		public override Loop Loop
		{
			// The loop comes from the iteration model itself, not from the parent view model, so
			// it is available before this view model joins the visual tree.
			get { return LoopIteration.Loop; }
		}

		/// <summary>Gets the loop iteration model.</summary>
		public LoopIteration LoopIteration
		{
			get { return (LoopIteration)Element; }
		}

		/// <summary>Gets an enumerator for all the rendering commands that should always be drawn as part of this element when rendering its subvisuals.</summary>
		public override IEnumerable<RenderData> RenderData
		{
			get
			{
				// The rectangle is yielded first so the iteration icon draws on top of it.
				yield return StockAssets.GetLightPrimitiveRectangle(this);
				yield return new ViewModelImageData(this)
				{
					ImageUri = new NationalInstruments.SourceModel.ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/IterationTerminal"),
				};
			}
		}
	}
}
