using System;
using System.Linq;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// This proxy is a runtime adapter for the DataGridBase class. It provides the
	/// runtime methods to access the properties of the control from
	/// the diagram. 
	/// </summary>
	[HasLocalizableResources("DataGridBaseProxy")]
	public class DataGridBaseProxy : ControlProxy
	{
		/// <summary>
		/// The headers descriptor is read once in Initialize and used for both the native and HTML
		/// header paths.
		/// </summary>
		private string _columnsTypeDescriptor;

		internal LVDataGrid View => (LVDataGrid)ProxiedObject;

		/// <inheritdoc />
		protected override void Initialize(Composition.ICompositionHost host, DependencyObject control,
			FrontPanelRuntimeOwner owner)
		{
			base.Initialize(host, control, owner);
			_columnsTypeDescriptor = RuntimeAttachedProperties.GetHeadersProxyTypeDescriptor(ProxiedObject);
		}

		/// <summary>
		/// Gets or sets a cell representing the column index and row index of the
		/// visible cell in the upper left corner of the Table.
		/// </summary>
		[CustomDiagramTypeId("TableProxy_TopLeftVisibleCell")]
		public long TopLeftVisibleCell
		{
			get
			{
				ThrowUnsupportedIfOnHtml();
				return InvokeGetter(() => TabularControlProxyHelper.GetTopLeftVisibleCellPointerValue(View, Owner));
			}

			set
			{
				ThrowUnsupportedIfOnHtml();
				ForceInvokeSetter(() => TabularControlProxyHelper.SetTopLeftVisibleCell(View, Owner, value), false, true);
			}
		}

		/// <summary>
		/// Gets or sets the Headers of the DataGridBase.
		/// For HTML panels (get and set) accesses this Proxy Property which
		/// maps to the Headers of the DataGridBase. Note this function has to exist in the .dll
		/// instead of being a javascript function because what we are getting is a pointer address that is
		/// supposed to be used inside the WebPanel server. This means that it has to be limited to runtime execution only.
		/// So it has to exist in the server side as a .NET function instead of a javascript function.
		/// </summary>
		[CustomDiagramTypeId("TableBaseProxy_Headers")]
		public long ColumnHeaders
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					// HTML panels bypass the dispatcher and read the packed value through the HTML
					// property path.
					return this.GetHtmlProperty("ColumnHeaders", _columnsTypeDescriptor).ToInt64();
				}

				return InvokeGetter(() =>
				{
					return ((IDotNetExecutionSupport)Owner.ExecutableFunction)
						.CopyToNativeBuffer(_columnsTypeDescriptor,
							(((DataGrid)View).Columns.Select(x => x.Header).ToArray())).ToInt64();
				});
			}
			set
			{
				if (IsOnHtmlPanel)
				{
					this.InvokeSetPackedHtmlProperty("ColumnHeaders", _columnsTypeDescriptor, (IntPtr)value);
					return;
				}
				var exe = (IDotNetExecutionSupport)Owner.ExecutableFunction;
				// A null result would make columnHeaders.Length throw inside the setter; the
				// column count is never changed by this setter.
				var columnHeaders = (string[])exe.UnflattenToManagedData(
					_columnsTypeDescriptor, new IntPtr(value));
				InvokeSetter(() =>
				{
					int oldColumnCount = ((DataGrid)View).Columns.Count;
					// For example, with 5 columns and 3 headers, columns 0 to 2 take the new text
					// and columns 3 and 4 are cleared; extra headers beyond the column count are
					// ignored.
					int sharedColumnCount = Math.Min(oldColumnCount, columnHeaders.Length);

					for (int i = 0; i < sharedColumnCount; i++)
					{
						((DataGrid)View).Columns[i].Header = columnHeaders[i];
					}

					// If the input array contains less headers than current column count, clear the rest headers.                    
					for (int i = sharedColumnCount; i < oldColumnCount; i++)
					{
						((DataGrid)View).Columns[i].Header = string.Empty;
					}
				}, nameof(ColumnHeaders));
			}
		}

		/// <inheritdoc />
		/// <summary>
		/// Force 2DGridComponent (main graphical part of DataGridBase) to update, and call its internal DataProvider
		/// get new data and update the 2DGridComponent immediately.
		/// </summary>
		protected override async Task UpdateVisualAsync()
		{
			// Awaiting the render lets callers rely on the grid showing the new data once this
			// completes.
			await ((DataGrid)View).RenderVisualAsync();
		}
	}
}
