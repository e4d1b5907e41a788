/*
 * Plots several scatter plots from one shared one-dimensional array and one two-dimensional array,
 * sending row or column i of the 2-D array to plot i. The four public methods differ only in which
 * axis receives the shared array and whether they call PlotXYAppend or PlotXY. Each runs its loop
 * between BeginUpdate and EndUpdate, with EndUpdate in a finally block so it still runs if a plot
 * call throws partway through.
 */
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// For internal use only.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class ScatterGraphManager : XYGraphManager
	{
		/// <summary>
		/// For internal use only.
		/// </summary>
		public ScatterGraphManager(ControlBroker broker) : base(broker)
		{}
		
		/// <summary>
		/// Uses an as-cast, so this is null when PlotAreaManager is of another type.
		/// </summary>
		private XYGraphPlotAreaManager ScatterGraphPlotAreaManager
		{
			get
			{
				return PlotAreaManager as XYGraphPlotAreaManager;
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public virtual void PlotXYAppendMultiple(double[] xData, double[,] yData, DataOrientation orientation)
		{
			BeginUpdate();
			try
			{
				ControlElementCollection plots = ScatterGraphPlotAreaManager.Plots;
				ScatterPlotElement plot;
				// The orientation picks which dimension of yData counts the plots. A value that
				// matches neither case plots nothing, but BeginUpdate and EndUpdate still run.
				switch (orientation)
				{
					case DataOrientation.DataInRows:
						// For a 3x5 yData, GetLength(0) is 3, so plots 0, 1 and 2 each get a
						// 5-element row paired with the same xData. Plot i must exist in the
						// collection and be a ScatterPlotElement.
						for (int i = 0; i < yData.GetLength(0); i++)
						{
							plot = plots[i] as ScatterPlotElement;
							double[] ydata = Arraysmith.GetRow(i,yData);
							plot.PlotXYAppend( xData, ydata);
						}
						break;
					case DataOrientation.DataInColumns:
						// For a 5x3 yData, GetLength(1) is 3, so three plots each get a 5-element
						// column.
						for (int i = 0; i < yData.GetLength(1); i++)
						{
							plot = plots[i] as ScatterPlotElement;
							// The result of GetColumn is cast to double[], unlike GetRow.
							double[] ydata = (double[])Arraysmith.GetColumn(i,yData);
							plot.PlotXYAppend( xData, ydata);
						}
						break;
				}
			}
			finally
			{
				EndUpdate();
			}
			
		}
	
		/// <summary>
		/// For internal use only.
		/// </summary>
		public virtual void PlotXYMultiple(double[] xData, double[,] yData, DataOrientation orientation)
		{
			BeginUpdate();
			try
			{
				ControlElementCollection plots = ScatterGraphPlotAreaManager.Plots;
				ScatterPlotElement plot;
				switch (orientation)
				{
					case DataOrientation.DataInRows:
						for (int i = 0; i < yData.GetLength(0); i++)
						{
							plot = plots[i] as ScatterPlotElement;
							double[] ydata = Arraysmith.GetRow(i,yData);
							// Calls PlotXY rather than PlotXYAppend. Otherwise this follows the
							// same row and column indexing as the append method above.
							plot.PlotXY( xData, ydata);
						}
						break;
					case DataOrientation.DataInColumns:
						for (int i = 0; i < yData.GetLength(1); i++)
						{
							plot = plots[i] as ScatterPlotElement;
							double[] ydata = (double[])Arraysmith.GetColumn(i,yData);
							plot.PlotXY( xData, ydata);
						}
						break;
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public virtual void PlotYXAppendMultiple(double[] yData, double[,] xData, DataOrientation orientation)
		{
			BeginUpdate();
			try
			{
				ControlElementCollection plots = ScatterGraphPlotAreaManager.Plots;
				ScatterPlotElement plot;
				switch (orientation)
				{
					case DataOrientation.DataInRows:
						// The axes are swapped here: each row of xData becomes one plot's x
						// values, and the single yData array is shared by every plot.
						for (int i = 0; i < xData.GetLength(0); i++)
						{
							plot = plots[i] as ScatterPlotElement;
							double[] xdata = Arraysmith.GetRow(i,xData);
							plot.PlotXYAppend(xdata, yData);
						}
						break;
					case DataOrientation.DataInColumns:
						for (int i = 0; i < xData.GetLength(1); i++)
						{
							plot = plots[i] as ScatterPlotElement;
							double[] xdata = (double[])Arraysmith.GetColumn(i,xData);
							plot.PlotXYAppend(xdata, yData);
						}
						break;
				}			
			}
			finally
			{
				EndUpdate();
			}
			
		}
		
		/// <summary>
		/// For internal use only.
		/// </summary>
		public virtual void PlotYXMultiple(double[] yData, double[,] xData, DataOrientation orientation)
		{
			BeginUpdate();
			try
			{
				ControlElementCollection plots = ScatterGraphPlotAreaManager.Plots;
				ScatterPlotElement plot;
				switch (orientation)
				{
					case DataOrientation.DataInRows:
						// Each plot's x data comes from row i of the 2-D array, and every plot
						// receives the same yData array.
						for (int i = 0; i < xData.GetLength(0); i++)
						{
							plot = plots[i] as ScatterPlotElement;
							double[] xdata = Arraysmith.GetRow(i,xData);
							plot.PlotXY(xdata, yData);
						}
						break;
					case DataOrientation.DataInColumns:
						for (int i = 0; i < xData.GetLength(1); i++)
						{
							plot = plots[i] as ScatterPlotElement;
							double[] xdata = (double[])Arraysmith.GetColumn(i,xData);
							plot.PlotXY(xdata, yData);
						}
						break;
				}
			}
			finally
			{
				EndUpdate();
			}
			
		}
	}
}
