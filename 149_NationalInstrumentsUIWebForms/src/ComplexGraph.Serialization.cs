/*
 * Carries the complex graph's state across postbacks and handles its client interaction. On save,
 * each saved annotation state gets a type tag so the right annotation subclass can be rebuilt, and
 * each plot's data goes out through that plot's own data state management. On load, axes, plots,
 * cursors and annotations are rebuilt from the non-property hashtable. ProcessVirtualProxies then
 * swaps the placeholder (virtual proxy) axes and plots for real collection members, chosen by
 * descriptor index. Plot data is loaded only after that step. Postback clicks, refresh callbacks,
 * interaction-mode checks and the remote "UpdateRange" call are handled here too.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WebForms.Internal;

namespace NationalInstruments.UI.WebForms
{
	public partial class ComplexGraph
	{
		/// <summary>
		/// Keys into ViewStateData.NonPropertyData; PlotsKey and CursorsKey are also matched
		/// case-insensitively by ComplexLegendItemSourceProvider.
		/// </summary>
		private const string XAxesKey = "XAxes";
		private const string YAxesKey = "YAxes";
		private const string CustomDivisions = "CustomDivisions";
		private const string PlotsKey = "Plots";
		private const string Plot = "Plot";
		private const string CursorsKey = "Cursors";
		private const string AnnotationsKey = "Annotations";
		/// <summary>
		/// EventType is the key under which an annotation's concrete type name is stored in its
		/// state; the four names below are its only values.
		/// </summary>
		private const string EventType = "Type";
		private const string ComplexPoint = "ComplexPoint";
		private const string ComplexRange = "ComplexRange";
		private const string MagnitudeCircle = "MagnitudeCircle";
		private const string MagnitudePhaseRange = "MagnitudePhaseRange";
		private const string Position = "Position";

		/// <summary>
		/// Zero-length arrays used as starting values for saved data and as the initial data handed
		/// to a plot's Load.
		/// </summary>
		private static readonly ComplexDouble[] emptyComplexDoubleArray = new ComplexDouble[0];
		private static readonly double[] emptyDoubleArray = new double[0];

		/// <summary>
		/// ShouldSerializeInteractionMode and ResetInteractionMode compare against or restore this
		/// value.
		/// </summary>
		private const ComplexGraphWebInteractionModes DefaultInteractionMode = ComplexGraphWebInteractionModes.None;

		#region Internal Methods

		#region SaveViewState
		/// <summary>
		/// Annotation type tags are added to whatever annotation list is present in data after the
		/// base call. Plot data is written through each plot's DataStateManagement rather than into
		/// data.
		/// </summary>
		internal override void SaveNonPropertyViewState(ViewStateData data)
		{
			base.SaveNonPropertyViewState(data);

			SaveComplexAnnotationExtraViewState(data);

			GraphWebHelper.SaveViewState(ComplexGraphManager, data);

			SavePlotData();
		}

		#endregion SaveViewState

		#region LoadViewState
		/// <summary>
		/// Axes load with a callback that also restores each axis's custom divisions, then plots
		/// and cursors. Annotation instances are built by CreateComplexAnnotationFromHashtable from
		/// their type tag. Null data leaves every collection untouched.
		/// </summary>
		internal override void LoadCollectionPropertiesViewState(ViewStateData data)
		{
			base.LoadCollectionPropertiesViewState(data);

			if(data != null)
			{
				ViewStateData.LoadViewStateData<ComplexXAxis>(data.NonPropertyData, XAxesKey, XAxes, LoadCustomDivisions);
				ViewStateData.LoadViewStateData<ComplexYAxis>(data.NonPropertyData, YAxesKey, YAxes, LoadCustomDivisions);
				ViewStateData.LoadViewStateData<ComplexPlot>(data.NonPropertyData, PlotsKey, Plots);

				LoadCursorsViewState(data.NonPropertyData);

				ViewStateData.LoadViewStateData<ComplexAnnotation>(data.NonPropertyData, AnnotationsKey, Annotations, new ViewStateDeserializationCreator<ComplexAnnotation>(CreateComplexAnnotationFromHashtable));
			}
		}

		private void LoadCursorsViewState(Hashtable hashCore)
		{
			// Cursor plot references are taken out of the cursor state, the cursors are loaded,
			// and the plot references are then loaded in a second pass and put back.
			if(hashCore.ContainsKey(CursorsKey))
			{
				// Relies on index alignment: returnPlots[i] holds the plot entry stripped from
				// serializedCursors[i].
				ArrayList serializedCursors = hashCore[CursorsKey] as ArrayList;
				ArrayList returnPlots = new ArrayList();
				Hashtable tempHashCore = new Hashtable();
				bool noPlotReferences = true;
				foreach(Hashtable element in serializedCursors)
				{
					// One hashtable is added per cursor, even without a plot entry, so both lists
					// keep the same indexes.
					returnPlots.Add(new Hashtable());
					Hashtable returnPlot = returnPlots[serializedCursors.IndexOf(element)] as Hashtable;
					if(element.ContainsKey(Plot))
					{
						noPlotReferences = false;
						object plotData = element[Plot];
						element.Remove(Plot);
						returnPlot.Add(Plot, plotData);
					}
				}
				// First pass loads the cursors with their plot references removed.
				ViewStateData.LoadViewStateData<ComplexCursor>(hashCore, CursorsKey, Cursors);
				tempHashCore.Add(CursorsKey, returnPlots);
				if(!noPlotReferences)
				{
					// Second pass over the same cursors, with hashtables holding only the plot
					// entries. It is skipped when no cursor had a plot.
					ViewStateData.LoadViewStateData<ComplexCursor>(tempHashCore, CursorsKey, Cursors);
					foreach(Hashtable element in returnPlots)
					{
						if(element.Contains(Plot))
						{
							// Puts the plot entry back into the original cursor state at the same
							// index, leaving the saved state as it was.
							Hashtable hashTableToAddTo = serializedCursors[returnPlots.IndexOf(element)] as Hashtable;
							hashTableToAddTo.Add(Plot, element[Plot]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Callback passed to LoadViewStateData for each X axis. It fills that axis's
		/// CustomDivisions from the axis's own hashtable.
		/// </summary>
		private void LoadCustomDivisions(ComplexXAxis serializable, Hashtable hashCore)
		{
			ViewStateData.LoadViewStateData<AxisCustomDivision>(hashCore, CustomDivisions, serializable.CustomDivisions);
		}

		private void LoadCustomDivisions(ComplexYAxis serializable, Hashtable hashCore)
		{
			ViewStateData.LoadViewStateData<AxisCustomDivision>(hashCore, CustomDivisions, serializable.CustomDivisions);
		}

		/// <summary>
		/// Type tags are stripped from the annotation states before the graph helper loads its view
		/// state.
		/// </summary>
		internal override void LoadNonPropertyViewState(ViewStateData data)
		{
			base.LoadNonPropertyViewState(data);

			LoadComplexAnnotationExtraViewState(data);

			GraphWebHelper.LoadViewState(ComplexGraphManager, data);
		}

		#endregion LoadViewState

		#region Helper Methods for LoadViewState

		/// <summary>
		/// Plots go first, so their axes and base plots are real before cursors and annotations are
		/// pointed at collection members.
		/// </summary>
		internal override void ProcessVirtualProxies()
		{
			FixUpPlotVirtualProxies();
			FixUpCursorVirtualProxies();
			FixUpAnnotationVirtualProxies();
		}

		private void FixUpCursorVirtualProxies()
		{
			// With no plots this whole step is skipped, and cursor proxies stay in place.
			IList plotCollection = GetPlotCollection();
			if (plotCollection != null && plotCollection.Count > 0)
			{
				foreach (ComplexCursor cursor in Cursors)
				{
					FixUpCursor(plotCollection, cursor);
				}
			}
		}

		/// <summary>
		/// A proxy plot is replaced by the plot at the descriptor's index. For example, Index 1
		/// with three plots gives plotCollection[1]. An out-of-range index or a non-ComplexPlot
		/// entry leaves the proxy as it is.
		/// </summary>
		private static void FixUpCursor(IList plotCollection, ComplexCursor cursor)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(cursor.Plot))
			{
				VirtualProxyDescriptor desc = VirtualProxyDescriptor.GetDescriptor(cursor.Plot);
				// The index must lie in 0..Count-1; Index 3 with three plots keeps the proxy.
				if (desc != null && desc.Index >= 0 && desc.Index < plotCollection.Count)
				{
					ComplexPlot plot = plotCollection[desc.Index] as ComplexPlot;
					if(plot != null)
					{
						ComplexPlot cPlot = cursor.Plot;
						cursor.Plot = plot;
						// The discarded proxy goes through DisposeComplexPlot, so its proxy axes
						// are disposed with it.
						DisposeComplexPlot(cPlot);
					}
				}
			}
		}

		/// <summary>
		/// For each annotation, proxy X and Y axes are replaced by the XAxes or YAxes entry at the
		/// descriptor's index.
		/// </summary>
		private void FixUpAnnotationVirtualProxies()
		{
			foreach (ComplexAnnotation cAnnotationElement in Annotations)
			{
				FixUpAnnotationXAxis(cAnnotationElement);
				FixUpAnnotationYAxis(cAnnotationElement);
			}
		}

		private void FixUpAnnotationXAxis(ComplexAnnotation annotation)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(annotation.XAxis))
			{
				VirtualProxyDescriptor desc = VirtualProxyDescriptor.GetDescriptor(annotation.XAxis);
				if (desc != null && desc.Index >= 0 && desc.Index < this.XAxes.Count)
				{
					ComplexXAxis axis = annotation.XAxis;
					annotation.XAxis = this.XAxes[desc.Index];
					// Disposed only after the reassignment, so the annotation never points at a
					// disposed axis.
					axis.Dispose();
				}
			}
		}

		private void FixUpAnnotationYAxis(ComplexAnnotation annotation)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(annotation.YAxis))
			{
				VirtualProxyDescriptor desc = VirtualProxyDescriptor.GetDescriptor(annotation.YAxis);
				if (desc != null && desc.Index >= 0 && desc.Index < this.YAxes.Count)
				{
					ComplexYAxis axis = annotation.YAxis;
					annotation.YAxis = this.YAxes[desc.Index];
					axis.Dispose();
				}
			}
		}

		private void FixUpPlotVirtualProxies()
		{
			// For each plot, the X axis, the Y axis and the base plot are resolved, in that order.
			foreach (ComplexPlot plotElement in Plots)
			{
				FixUpPlotXAxis(plotElement);
				FixUpPlotYAxis(plotElement);
				FixUpPlotDependantPlot(plotElement);
			}
		}

		private void FixUpPlotXAxis(ComplexPlot plot)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(plot.XAxis))
			{
				VirtualProxyDescriptor desc = VirtualProxyDescriptor.GetDescriptor(plot.XAxis);
				if (desc != null && desc.Index >= 0 && desc.Index < XAxes.Count)
				{
					ComplexXAxis axis = plot.XAxis;
					plot.XAxis = XAxes[desc.Index];
					axis.Dispose();
				}
			}
		}

		private void FixUpPlotYAxis(ComplexPlot plot)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(plot.YAxis))
			{
				VirtualProxyDescriptor desc = VirtualProxyDescriptor.GetDescriptor(plot.YAxis);
				if (desc != null && desc.Index >= 0 && desc.Index < YAxes.Count)
				{
					ComplexYAxis axis = plot.YAxis;
					plot.YAxis = YAxes[desc.Index];
					axis.Dispose();
				}
			}
		}

		private void FixUpPlotDependantPlot(ComplexPlot plot)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(plot.BasePlot))
			{
				VirtualProxyDescriptor desc = VirtualProxyDescriptor.GetDescriptor(plot.BasePlot);
				// Base plot proxies resolve against this graph's own Plots collection by index.
				if (desc != null && desc.Index >= 0 && desc.Index < Plots.Count)
				{
					ComplexPlot basePlot = Plots[desc.Index];
					if (basePlot != null)
					{
						ComplexPlot plotToDispose = plot.BasePlot;
						plot.BasePlot = basePlot;
						DisposeComplexPlot(plotToDispose);
					}
				}
			}
		}

		/// <summary>
		/// For a proxy plot, each proxy axis is detached (set to null) and disposed before the plot
		/// itself. Real axes are never disposed here. A non-proxy plot is simply disposed.
		/// </summary>
		private static void DisposeComplexPlot(ComplexPlot plot)
		{
			if (VirtualProxyDescriptor.IsVirtualProxyObject(plot))
			{
				if (VirtualProxyDescriptor.IsVirtualProxyObject(plot.XAxis))
				{
					ComplexXAxis toDispose = plot.XAxis;
					plot.XAxis = null;
					toDispose.Dispose();
				}

				if (VirtualProxyDescriptor.IsVirtualProxyObject(plot.YAxis))
				{
					ComplexYAxis toDispose = plot.YAxis;
					plot.YAxis = null;
					toDispose.Dispose();
				}
			}
			plot.Dispose();
		}

		#endregion Helper Methods for LoadViewState

		#region Complex Annotation State Management
		/// <summary>
		/// Pairs Annotations[i] with saved state i up to the shorter length. With 3 live
		/// annotations and 2 saved states, only indexes 0 and 1 are tagged. Already-tagged states
		/// and annotations of other types get no tag.
		/// </summary>
		private void SaveComplexAnnotationExtraViewState(ViewStateData data)
		{
			if (data != null && data.NonPropertyData.ContainsKey(AnnotationsKey))
			{
				ArrayList annotations = data.NonPropertyData[AnnotationsKey] as ArrayList;
				if (annotations != null)
				{
					int count = Math.Min(Annotations.Count, annotations.Count);
					for(int i = 0; i < count; i ++)
					{
						Hashtable annotationState = annotations[i] as Hashtable;
						if(annotationState != null && !annotationState.ContainsKey(EventType))
						{
							ComplexAnnotation annotation = Annotations[i];
							if(annotation is ComplexPointAnnotation)
							{
								annotationState.Add(EventType, ComplexPoint);
							}
							else if(annotation is ComplexRangeAnnotation)
							{
								annotationState.Add(EventType, ComplexRange);
							}
							else if(annotation is MagnitudeCircleAnnotation)
							{
								annotationState.Add(EventType, MagnitudeCircle);
							}
							else if(annotation is MagnitudePhaseRangeAnnotation)
							{
								annotationState.Add(EventType, MagnitudePhaseRange);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes type tags from the first Math.Min(Annotations.Count, annotations.Count) saved
		/// states. States beyond the live annotation count keep theirs.
		/// </summary>
		private void LoadComplexAnnotationExtraViewState(ViewStateData data)
		{
			if (data != null && data.NonPropertyData.ContainsKey(AnnotationsKey))
			{
				ArrayList annotations = data.NonPropertyData[AnnotationsKey] as ArrayList;
				if (annotations != null)
				{
					int count = Math.Min(Annotations.Count, annotations.Count);
					for(int i = 0; i < count; i ++)
					{
						Hashtable annotationState = annotations[i] as Hashtable;
						if(annotationState != null && annotationState.ContainsKey(EventType))
						{
							annotationState.Remove(EventType);
						}
					}
				}
			}
		}

		/// <summary>
		/// Factory called per saved annotation state. It matches the tag case-insensitively against
		/// the four type names. A missing or non-string tag, or an unknown name, returns null.
		/// </summary>
		private ComplexAnnotation CreateComplexAnnotationFromHashtable(Hashtable annotationState)
		{
			ComplexAnnotation annotation = null;
			if (annotationState != null && annotationState.ContainsKey(EventType))
			{
				string type = annotationState[EventType] as string;
				if (type != null)
				{
					if(string.Compare(type, ComplexPoint, true, CultureInfo.CurrentCulture) == 0)
					{
						annotation = new ComplexPointAnnotation();
					}
					else if(string.Compare(type, ComplexRange, true, CultureInfo.CurrentCulture) == 0)
					{
						annotation = new ComplexRangeAnnotation();
					}
					else if(string.Compare(type, MagnitudeCircle, true, CultureInfo.CurrentCulture) == 0)
					{
						annotation = new MagnitudeCircleAnnotation();
					}
					else if(string.Compare(type, MagnitudePhaseRange, true, CultureInfo.CurrentCulture) == 0)
					{
						annotation = new MagnitudePhaseRangeAnnotation();
					}
				}
				// The tag is removed whenever the key exists, even if no type matched, so the
				// state passed on no longer carries it.
				annotationState.Remove(EventType);
			}
			return annotation;
		}
		#endregion Complex Annotation State Management

		#region Complex Data State Management

		/// <summary>
		/// Every plot whose DataStateManagement is not None has its X/Y data composed into one
		/// ComplexDouble array. That array is saved together with PlotsKey and the plot's index i.
		/// Plot order must therefore match at load time for index i to find the same plot.
		/// </summary>
		private void SavePlotData()
		{
			for (int i = 0; i < Plots.Count; i++)
			{
				ComplexPlot plot = Plots[i];

				if (plot.DataStateManagement != ComplexDoubleDataStateManagement.None)
				{
					ComplexDouble[] complexData = SavePlotDataCore(plot);
					if (complexData != null)
					{
						ComplexDoubleDataStateManagementArgs args = new ComplexDoubleDataStateManagementArgs(Context, StateId, complexData, PlotsKey, true, i);
						plot.DataStateManagement.Save(this, args);
					}
				}
			}
		}

		/// <summary>
		/// Mirrors SavePlotData. Each managed plot's Load starts from an empty array, and the
		/// result is written back through LoadPlotDataCore.
		/// </summary>
		private void LoadPlotData()
		{
			for (int i = 0; i < Plots.Count; i++)
			{
				ComplexPlot plot = Plots[i];
				if (plot.DataStateManagement != ComplexDoubleDataStateManagement.None)
				{
					ComplexDoubleDataStateManagementArgs args = new ComplexDoubleDataStateManagementArgs(Context, StateId, emptyComplexDoubleArray, PlotsKey, true, i);
					plot.DataStateManagement.Load(this, args);
					ComplexDouble[] complexData = args.GetData();
					LoadPlotDataCore(plot, complexData);
				}
			}
		}

		/// <summary>
		/// Returns the empty array when the plot has no IXYDataPersistence service, or when either
		/// array is null or their lengths differ. For example, 5 outer and 4 inner values save no
		/// data.
		/// </summary>
		private static ComplexDouble[] SavePlotDataCore(ComplexPlot plot)
		{
			ComplexDouble[] complexData = emptyComplexDoubleArray;
			IXYDataPersistence xyPlotStatePersistence = WebControlHelper.GetService<IXYDataPersistence>(plot);
			if (xyPlotStatePersistence != null)
			{
				double[] outerXData = emptyDoubleArray;
				double[] innerXData = emptyDoubleArray;
				xyPlotStatePersistence.Save(out outerXData, out innerXData);
				if(outerXData != null && innerXData != null && outerXData.Length == innerXData.Length)
				{
					complexData = ComplexDouble.ComposeArray(outerXData, innerXData);
				}
			}
			return complexData;
		}

		/// <summary>
		/// A null plot, null or empty data, a missing service, or unequal decomposed arrays all
		/// leave the plot's data unchanged.
		/// </summary>
		private static void LoadPlotDataCore(ComplexPlot plot, ComplexDouble[] complexData)
		{
			if(plot != null && complexData != null && complexData.Length > 0)
			{
				IXYDataPersistence xyPlotStatePersistence = WebControlHelper.GetService<IXYDataPersistence>(plot);
				if(xyPlotStatePersistence != null)
				{
					double[] outerXData = null;
					double[] innerXData = null;
					NationalInstruments.ComplexDouble.DecomposeArray(complexData, out outerXData, out innerXData);
					if (outerXData != null && innerXData != null && outerXData.Length == innerXData.Length)
					{
						xyPlotStatePersistence.Load(outerXData, innerXData);
					}
				}
			}
		}

		#endregion Complex Data State Management

		/// <summary>
		/// The attribute text comes from GraphScripts for the current InteractionMode flags.
		/// </summary>
		internal override string GetInteractionModeAttribute()
		{
			return GraphScripts.ComplexInteractionModeToString(InteractionMode);
		}

		#endregion Internal Methods

		internal override int GetInteractionEntryCount()
		{
			return GraphWebHelper.GetInteractionEntryCount(ComplexGraphManager);
		}

		/// <summary>
		/// True only when the graph is enabled, the EditRanges flag is set, and at least one axis
		/// uses EditRange. The Y axes are scanned only when no X axis matched.
		/// </summary>
		internal override bool HasEditRanges
		{
			get
			{
				bool hasEditRanges = false;

				if (this.Enabled && (this.InteractionMode & ComplexGraphWebInteractionModes.EditRanges) != ComplexGraphWebInteractionModes.None)
				{
					// check XAxes collection
					foreach(ComplexXAxis xAxis in this.XAxes)
					{
						if (xAxis.InteractionMode == ScaleInteractionMode.EditRange)
						{
							hasEditRanges = true;
							break;
						}
					}

					// check YAxes collection
					if (!hasEditRanges)
					{
						foreach(ComplexYAxis yAxis in this.YAxes)
						{
							if (yAxis.InteractionMode == ScaleInteractionMode.EditRange)
							{
								hasEditRanges = true;
								break;
							}
						}
					}
				}

				return hasEditRanges;
			}
		}

		#region LoadVirtualProxySetViewState

		/// <summary>
		/// Plot data loads only after the base has processed virtual proxies, so plots are fully
		/// resolved first.
		/// </summary>
		internal override void LoadViewStatePostProcessedVirtualProxies(ViewStateData data)
		{
			base.LoadViewStatePostProcessedVirtualProxies(data);
			LoadPlotData();
		}

		#endregion LoadVirtualProxySetViewState

		#region ProcessStatePost
		/// <summary>
		/// After the base step, each cursor is moved to its own current Position, in collection
		/// order.
		/// </summary>
		internal override void ProcessStatePostEventLock()
		{
			base.ProcessStatePostEventLock();
			SyncCursorPosition();
		}

		private void SyncCursorPosition()
		{
			for (int i = 0; i < Cursors.Count; ++i)
			{
				Cursors[i].MoveCursor(Cursors[i].Position);
			}
		}
		#endregion ProcessStatePost

		#region Client interaction

		/// <summary>
		/// Handles a postback of the graph, zooming or raising the plot area click when the plot area was clicked.
		/// </summary>
		/// <param name="eventArgument">The argument of the postback event.</param>
		protected override void RaisePostBackEvent(string eventArgument)
		{
			// Only image-input clicks inside PlotAreaBounds are handled here. ZoomAroundPoint is
			// tested before PlotAreaClick, and the InteractionMode setter rejects having both.
			// Either branch returns without calling the base; any other postback falls through.
			if (ImageInputClick && PlotAreaBounds.Contains(ImageInputClickX, ImageInputClickY))
			{
				if ((InteractionMode & ComplexGraphWebInteractionModes.ZoomAroundPoint) != ComplexGraphWebInteractionModes.None)
				{
					ZoomAroundClientPoint(ImageInputClickX, ImageInputClickY);
					return;
				}

				if ((InteractionMode & ComplexGraphWebInteractionModes.PlotAreaClick) != ComplexGraphWebInteractionModes.None)
				{
					ClickEventArgs args = new ClickEventArgs(ImageInputClickX, ImageInputClickY);
					OnPlotAreaClick(args);
					return;
				}
			}

			base.RaisePostBackEvent(eventArgument);
		}

		/// <summary>
		/// Handles a refresh callback and saves the plot data when view state is enabled.
		/// </summary>
		/// <returns>The result of the refresh callback.</returns>
		protected override RefreshCallbackResult RaiseRefreshCallbackEvent()
		{
			// Plot data is saved after the base callback, and only when view state is enabled.
			RefreshCallbackResult result = base.RaiseRefreshCallbackEvent();
			if (EnableViewState)
			{
				SavePlotData();
			}
			return result;
		}

		internal override bool RenderAsImageInput
		{
			get
			{
				// Image input needs both an enabled graph without rich client interaction and the
				// PlotAreaClick or ZoomAroundPoint flag.
				return Enabled && !SupportsRichClientInteraction
					&& (InteractionMode & (ComplexGraphWebInteractionModes.PlotAreaClick | ComplexGraphWebInteractionModes.ZoomAroundPoint)) != ComplexGraphWebInteractionModes.None;
			}
		}

		internal override bool IsInteractive
		{
			get
			{
				// EditRanges on its own counts only when some axis is editable. Any other non-None
				// value, including EditRanges combined with other flags, counts as interactive.
				bool isInteractive = false;
				if (InteractionMode == ComplexGraphWebInteractionModes.EditRanges)
				{
					isInteractive = HasEditRanges;
				}
				else if (InteractionMode != ComplexGraphWebInteractionModes.None)
				{
					isInteractive = true;
				}
				return isInteractive;
			}
		}

		internal override void RenderEditRangesBehaviorData(XmlWriter xml)
		{
			GraphWebHelper.RenderEditRangesBehaviorData(ComplexGraphManager, xml);
		}

		internal override bool DispatchRemoteMethod(XmlElement element)
		{
			// A null element reports true (handled), as does "UpdateRange". Only other element
			// names return false.
			bool handled = true;
			if (element != null)
			{
				switch (element.Name)
				{
					case "UpdateRange":
						GraphWebHelper.HandleUpdateRangeInteractionEntry(ComplexGraphManager, element);
						break;

					default:
						handled = false;
						break;
				}
			}

			return handled;
		}

		#endregion Client interaction
	}
}
