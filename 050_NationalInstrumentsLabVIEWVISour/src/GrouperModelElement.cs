using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	///  <summary>
	/// Model element for the Grouper front panel control.
	/// </summary>
	[ExportXamlElement("NationalInstruments.Controls.Grouper")]
	public class GrouperModelElement : FrontPanelModelElement, IPathHelper, IDropObject
	{
		public bool NoStretch { get; set; }
		
		private static readonly PropertyIdentifier _renderTransformOriginIdentifier =
			new PropertyIdentifier("RenderTransformOrigin");
		private static readonly PropertyIdentifier _animationsIdentifier =
			new PropertyIdentifier("Animations", typeof(AnimationProperties));
		private static readonly PropertyIdentifier _eventsIdentifier =
			new PropertyIdentifier("Events", typeof(EventProperties));
		private static readonly PropertyIdentifier _rotationAngleIdentifier =
			new PropertyIdentifier("RotationAngle", typeof(ControlStateProperties));
		private static readonly PropertyIdentifier _scaleXIdentifier =
			new PropertyIdentifier("ScaleX", typeof(ControlStateProperties));
		private static readonly PropertyIdentifier _scaleYIdentifier =
			new PropertyIdentifier("ScaleY", typeof(ControlStateProperties));
		private static readonly PropertyIdentifier _skewXIdentifier =
			new PropertyIdentifier("SkewX", typeof(ControlStateProperties));
		private static readonly PropertyIdentifier _skewYIdentifier =
			new PropertyIdentifier("SkewY", typeof(ControlStateProperties));
		private static readonly PropertyIdentifier _translateXIdentifier =
			new PropertyIdentifier("TranslateX", typeof(ControlStateProperties));
		private static readonly PropertyIdentifier _translateYIdentifier =
			new PropertyIdentifier("TranslateY", typeof(ControlStateProperties));
		private static readonly PropertyIdentifier _visibilityIdentifier = new PropertyIdentifier("Visibility");
		private static readonly PropertyIdentifier _opacityIdentifier = new PropertyIdentifier("Opacity");
		private static readonly PropertyIdentifier _isHitTestVisibleIdentifier = new PropertyIdentifier("IsHitTestVisible");

		/// <summary>
		/// Set the value of given property identifier. Forwards to children when appropriate.
		/// </summary>
		/// <param name="propIdent">PropertyIdentifier for the property we're interested in setting. {PropertyIdentifier}</param>
		/// <param name="value">Value of the property we're interested in setting. {object}</param>
		/// <param name="useTransactions">Is transaction in use. {bool}</param>
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#",
			Justification = "TODO")]
		public override void SetValueProperty(PropertyIdentifier propIdent, object value, bool useTransactions)
		{
			//Set value property to all children as well, so we can forward the contrainer property.
			if (IsPropertyAggregated(propIdent))
				foreach (XamlElement xamlElement in Children)
					if (xamlElement.PropertyExists(propIdent))
						xamlElement.SetValueProperty(propIdent, value, useTransactions);
			// Children are updated before the grouper itself, so the change reaches each child
			// that has the property as well as the container.
			base.SetValueProperty(propIdent, value, useTransactions);
		}

		/// <summary>
		/// Determines whether the specified property should be aggregated to child elements.
		/// </summary>
		/// <param name="ident">The property identifier. <see cref="PropertyIdentifier"/></param>
		/// <returns><c>True</c> if the specified property should be aggregated to
		/// child elements; otherwise, <c>False</c>.</returns>
		private bool IsPropertyAggregated(PropertyIdentifier ident)
		{
			// Size, position, transform, limits, visibility, opacity, hit testing, animations and
			// events stay on the grouper alone, as do properties attached to the grouper's own
			// type; every other property is passed on to the children.
			return ident != PropertyIdentifier.Width && ident != PropertyIdentifier.Height &&
			       ident != PropertyIdentifier.CanvasLeft && ident != PropertyIdentifier.CanvasTop &&
			       ident != PropertyIdentifier.RenderTransform &&
			       ident != PropertyIdentifier.Margin && ident != _renderTransformOriginIdentifier &&
			       ident != _animationsIdentifier && ident != _eventsIdentifier && ident != _rotationAngleIdentifier &&
			       ident != _scaleXIdentifier && ident != _scaleYIdentifier && ident != _skewXIdentifier &&
			       ident != _skewYIdentifier && ident != _translateXIdentifier && ident != _translateYIdentifier &&
			       ident != PropertyIdentifier.MaxWidth && ident != PropertyIdentifier.MaxHeight &&
			       ident != PropertyIdentifier.MinHeight && ident != PropertyIdentifier.MinWidth &&
			       ident != _visibilityIdentifier && ident != _opacityIdentifier && ident != _isHitTestVisibleIdentifier &&
			       ident.AttachedType != ReflectedType;
		}

		/// <summary>
		/// Candidate path
		/// </summary>
		public bool IsCandidatePath
		{
			get { return false; }
		}

		/// <summary>
		/// Do we show the label on the window. Always returns false.
		/// </summary>
		public bool ShowLabel
		{
			get { return false; }
		}

		bool IDropObject.IsDropObject
		{
			get { return true; }
		}

		/// <summary>
		/// Determines whether Default Terminal is to be dropped on the block diagram or not.
		/// </summary>
		public override bool DropDefaultTerminal
		{
			get { return false; }
		}
	}
}
