using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
	/// <summary>
	/// A grid control that goes along with an IxridexGridView.
	/// </summary>
	[ToolboxItem(true)]
	public sealed class IxridexGridControl : GridControl, ICustomLocalizationProvider
	{
		/// <summary>
		/// The data source of the grid can be set as an IList.
		/// </summary>
		public override object DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{
				// Only a null or an IList is expected here; anything else is reported through the
				// assertion, but the value is still handed to the base grid.
				Logger.AssertTrue(
					value == null || value is System.Collections.IList,
					"The collection of type [{0}] assigned to the grid does not implement IList.",
					value == null ? "null" : value.GetType().Name);
				base.DataSource = value;
			}
		}

		/// <summary>
		/// Localize the column headings and band headings in this grid.
		/// </summary>
		public void Localize()
		{
			foreach (GridView view in this.ViewCollection)
			{
				// Only columns that implement ILocalizable are relabelled, so plain columns keep
				// the caption they were designed with.
				foreach (GridColumn gridColumn in view.Columns.OfType<ILocalizable>())
				{
					gridColumn.Caption = Localizer.GetString(((ILocalizable)gridColumn).ResourceLookupString);
				}

				var bandedView = view as BandedGridView;
				if (bandedView != null)
				{
					// Bands exist only on banded views, so band captions are localized only when
					// the view is a BandedGridView.
					foreach (GridBand band in bandedView.Bands.OfType<ILocalizable>())
					{
						band.Caption = Localizer.GetString(((ILocalizable)band).ResourceLookupString);
					}
				}
			}
		}

		/// <summary>
		/// Focus when it is clicked on so that copying works.
		/// </summary>
		/// <param name="e">Mouse event args.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Take focus only when the grid and its children lack it, so a click on an editor
			// inside the grid keeps that editor focused.
			if (!ContainsFocus)
			{
				Focus();
			}

			base.OnMouseDown(e);
		}

		/// <summary>
		/// Create the view and view info for this grid.
		/// </summary>
		/// <returns>View to use by default.</returns>
		protected override BaseView CreateDefaultView()
		{
			// The name must match the ViewName of IxridexGridInfoRegistrator, or CreateView cannot
			// find the registration added in RegisterAvailableViewsCore.
			return CreateView(typeof(IxridexGridView).Name);
		}

		/// <summary>
		/// Register our own style for this grid.
		/// </summary>
		/// <param name="collection">Collection in which to register our views.</param>
		protected override void RegisterAvailableViewsCore(InfoCollection collection)
		{
			// The base views are registered first and the custom ones added after, so the standard
			// view names stay available.
			base.RegisterAvailableViewsCore(collection);
			collection.Add(new IxridexGridView.IxridexGridInfoRegistrator());
			collection.Add(new IxridexAdvBandedGridView.IxridexAdvBandedGridInfoRegistrator());
		}
	}
}
