using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// View Model class for ArrayIndexReplaceReadPoser
	/// </summary>
	public class ArrayIndexReplaceReadPoserViewModel : NationalInstruments.Design.BorderNodeViewModel
	{
		/// <summary>
		/// Constructor for ArrayIndexReplaceReadPoserViewModel
		/// </summary>
		/// <param name="element">The corresponding model.</param>
		public ArrayIndexReplaceReadPoserViewModel (NationalInstruments.VI.SourceModel.ArrayIndexReplaceReadPoser element)
			: base (element)
		{
			// Observes every primary inner terminal and the outer terminal so changes on them
			// reach ModelPropertyChanged on this view model, not only changes on the poser itself.
			foreach (var child in Tunnel.PrimaryInnerTerminals)
			{
				NotificationManager.AddObserver(child, this);
			}
			NotificationManager.AddObserver(Tunnel.PrimaryOuterTerminal, this);
		}
		
		/// <summary>
		/// Gets the associated model
		/// </summary>
		public NationalInstruments.VI.SourceModel.ArrayIndexReplaceReadPoser Model => (NationalInstruments.VI.SourceModel.ArrayIndexReplaceReadPoser)Element;
		
		/// <summary>
		/// Number of vertical chunks in node based on connections on the left and right.
		/// </summary>
		public int VerticalChunkCount => Model.VerticalChunkCount;

		/// <summary>
		/// Whether the node is in its iconic state.
		/// </summary>
		public bool IsIconView => Model.Template == NationalInstruments.SourceModel.ViewElementTemplate.Icon;

		/// <summary>
		/// Height of node
		/// </summary>
		public double HeaderHeight => Model.OffsetForVerticalChunk(Model.MinimumVerticalChunkCount);

		/// <summary>
		/// Resource Uri for foreground asset (inverse information used for PlatformVisuals where 
		/// the color choice is determined primarily by the background)
		/// </summary>
		protected override NationalInstruments.SourceModel.ResourceUri ForegroundUri => new NationalInstruments.SourceModel.ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/Nodes/IndexArray");

		/// <summary>
		/// Provides accessor to the foreground image for the viewmodel
		/// </summary>
		public override NationalInstruments.Core.NineGridData ForegroundImageData => new NationalInstruments.Design.ViewModelImageData((NationalInstruments.Design.ElementViewModel)this) { ImageUri = ForegroundUri };
		
		/// <summary>
		/// Generate render data for the viewmodel
		/// </summary>
		public override System.Collections.Generic.IEnumerable<NationalInstruments.Core.RenderData> RenderData
		{
			// Yield order is draw order: optional background, then header fill, then foreground
			// icon, then one separator per extra chunk, each drawn over the previous.
			get
            {
                // render bg
                if (IsIconView && Bounds.Height > MinimumSize.Height + .1)
                {
                    // The stretched background only appears once the iconic node has been grown
                    // more than 0.1 past its minimum height; the tolerance keeps rounding noise
                    // from toggling it.
                    var bg = new NationalInstruments.Design.ViewModelImageData(this)
                    {
                        ImageUri = new NationalInstruments.SourceModel.ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_GrowNode_Background"),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                        VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                        Stretch = System.Windows.Media.Stretch.Fill,
                        Margin = new System.Windows.Thickness(0, 10, 0, 0),
                        Slicing = new System.Windows.Thickness(5)
                    };
                    // The top margin of 10 leaves the header area to the header fill yielded next.
                    yield return bg;
                }

                // header fill
                var fill = new NationalInstruments.Design.ViewModelImageData(this)
                {
                    ImageUri = new NationalInstruments.SourceModel.ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_GrowNode"),
                    Slicing = new System.Windows.Thickness(5),
                    Width = Bounds.Width,
                    Height = (float)HeaderHeight,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                    VerticalAlignment = System.Windows.VerticalAlignment.Top
                };
                // The header fill is pinned top-left and sized to the offset of the minimum chunk
                // count, so it covers exactly the fixed header and not the grown rows.
                yield return fill;
                
                // foreground image
                if (ForegroundImageData != null)
                {
                    yield return ForegroundImageData;
                }
                
                // add grow node features
                for (int i = 2; i < Model.VerticalChunkCount; i++)
                {
                    var chunk = new NationalInstruments.Design.ViewModelImageData(this)
                    {
                        ImageUri = new NationalInstruments.SourceModel.ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/GrowNode_Separators")
                    };
                    float offsetValue = Model.OffsetForVerticalChunk(i);
                    chunk.Margin = new NationalInstruments.Core.SMThickness(0, offsetValue, 0, 0);
                    chunk.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    yield return chunk;
                }
            }
		}

		/// <summary>
		/// If the node's Resizable property can be changed.
		/// </summary>
		public override bool Resizable => true;
		
		/// <summary>
		/// Returns the directions in which this element can be resized.
		/// </summary>
		public override NationalInstruments.SourceModel.ResizeDirections ResizeDirections => NationalInstruments.SourceModel.ResizeDirections.Vertical;
		
		/// <summary>
		/// Return NineGridData so it can be used to generate the icon
		/// </summary>
		public override System.Collections.Generic.IEnumerable<NationalInstruments.Core.NineGridData> IconData
		{
			get
			{
				// Keeps the icon in step with RenderData: three layers when the grown background
				// is shown, otherwise only the header fill and foreground.
				return System.Linq.Enumerable.Take(base.IconData, IsIconView && Bounds.Height > MinimumSize.Height + .1 ? 3 : 2);
			}
		}

		/// <summary>
		/// This function is invoked when the model data changes. It can modify the model
		/// element as part of the transaction in which the change occurs.
		/// </summary>
		/// <param name="modelElement">The element whose property changed.</param>
		/// <param name="propertyName">The name of the property that changed.</param>
		/// <param name="transactionItem">The transaction item that caused the change.</param>
		/// <remarks>The host is inside an undoable transaction when this function is called.
		/// All changes to the model including execution of commands on it should be done
		///  inside the transaction.
		/// </remarks>
		public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, NationalInstruments.SourceModel.TransactionItem transactionItem)
		{
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			
			// The model property and this view model property share the name, so it is forwarded
			// as is.
			if (propertyName == "VerticalChunkCount")
			{
				NotifyPropertyChanged(propertyName);
			}

			// A rank change alters the header height, so bindings to HeaderHeight are refreshed.
			if (propertyName == "Rank")
			{
				NotifyPropertyChanged(nameof(HeaderHeight));
			}
		}

		/// <summary>
		/// Creates the PlatformVisual for the terminal
		/// </summary>
		/// <param name="terminal">The terminal for which the PlatformVisual has to be created</param>
		/// <returns>A PlatformVisual</returns>
		public NationalInstruments.Core.PlatformVisual CreateTerminalVisual(NationalInstruments.SourceModel.Terminal terminal)
        {
			// Returning the null visual suppresses the per-terminal platform visual for this node.
			return NationalInstruments.Core.PlatformVisual.NullVisual;
        }

		/// <summary>
		/// Creates the PlatformVisual for the WireJoint
		/// </summary>
		/// <param name="joint">The WireJoint for which the PlatformVisual has to be created</param>
		/// <returns>A PlatformVisual</returns>
		public NationalInstruments.Core.PlatformVisual CreateWireVisual(NationalInstruments.SourceModel.WireJoint joint)
        {
			return NationalInstruments.Core.PlatformVisual.NullVisual;
        }
		
		/// <inheritdoc/>
		public override void CreateContextHelpServicesForTerminal (NationalInstruments.Design.TerminalViewModel terminal)
		{
			base.CreateContextHelpServicesForTerminal (terminal);
			// Replaces the terminal's help service after the base call, so this one is the service
			// left registered.
			terminal.SetService<NationalInstruments.ContextualHelp.IContextHelpInfoService> (new NationalInstruments.Design.TerminalContextHelpInfoService ((NationalInstruments.Design.ElementViewModel)terminal, true));
		}
	}
}
