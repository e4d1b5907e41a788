using System;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.Layout;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Controls.Graphs.LabVIEW.Design;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
	/// <summary>
	/// Implements the Arc LabVIEW graph.
	/// </summary>
	[ExportXamlElement("NationalInstruments.Controls.LVArc")]
	public class ArcModelElement : FrontPanelModelElement, IPathHelper, IProvidePropertyBindingBehavior, IDropObject, ISuppressTabStopRibbonContent
	{
		/// <inheritdoc/>
		public override void SetValueProperty(PropertyIdentifier propIdent, object value, bool useTransactions)
		{
			base.SetValueProperty(propIdent, value, useTransactions);

			// A pure model has no live LVArc to read geometry from, so only the stored value
			// changes.
			if (IsPureModel)
			{
				return;
			}

			// When the user updates Size & Layout properties using the property browser, the arc drawing doesn't get updated
			// to match - this is because we don't have a property storage format injector for LVArc; in this case, we can
			// re-generate definition values from the arc drawing and set volatile properties on the model, and let LabVIEW
			// serialize out the definition propeties. This way the arc drawing will get updated
			if (propIdent.Name == "StrokeThickness")
			{
				// Deferred through the dispatcher so the LVArc's geometry is read after the call
				// that set the stroke thickness has returned. Writing Width and Height here
				// re-enters this method and queues one more StartPoint and EndPoint refresh.
				this.ProxiedObject.Dispatcher.BeginInvoke(() =>
				{
					var lvArc = (LVArc)ProxiedObject;
					this.SetValueProperty(new PropertyIdentifier("Width"), lvArc.Width, useTransactions: false);
					this.SetValueProperty(new PropertyIdentifier("Height"), lvArc.Height, useTransactions: false);
					this.SetValueProperty(new PropertyIdentifier("StartPoint"), lvArc.StartPoint, useTransactions: false);
					this.SetValueProperty(new PropertyIdentifier("EndPoint"), lvArc.EndPoint, useTransactions: false);
				});
			}
			else if (propIdent.Name == "Width" || propIdent.Name == "Height")
			{
				// Only the end points are written back, so this branch does not trigger itself
				// again.
				this.ProxiedObject.Dispatcher.BeginInvoke(() =>
				{
					var lvArc = (LVArc)ProxiedObject;
					this.SetValueProperty(new PropertyIdentifier("StartPoint"), lvArc.StartPoint, useTransactions: false);
					this.SetValueProperty(new PropertyIdentifier("EndPoint"), lvArc.EndPoint, useTransactions: false);
				});
			}
		}

		/// <inheritdoc />
		public override bool IsCandidatePath
		{
			get { return true; }
		}

		/// <inheritdoc />
		public bool ShowLabel
		{
			get { return false; }
		}

		/// <inheritdoc />
		public IPropertyTypeModerator CreateModerator()
		{
			return ShapePropertyTypeModerator.Singleton;
		}

		/// <inheritdoc />
		public Type GetControlTypeInCategory(PropertyIdentifier propertyName, IDataType propertyType)
		{
			return ReflectedType;
		}

		// Override the base boolean if we want the data model to show
		// the default 'bind to control' property.
		/// <inheritdoc />
		public override bool ShowDefaultBindingEditor
		{
			get
			{
				return false;
			}
		}

		/// <inheritdoc />
		bool IDropObject.IsDropObject
		{
			get { return true; }
		}

		/// <summary>
		/// Gets a bool indicating whether this element should be tab-stoppable.
		/// </summary>
		/// <value>A bool indicating whether this element should be tab-stoppable.</value>
		public bool HideTabStop
		{
			get { return true; }
		}
	}
}
