using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	/// <summary>
	/// Type of XAML embedded in the VI to mark it as having a front panel skin. 
	/// </summary>
	public class FrontPanelSkin : Content, IModel
	{
		private string _skinName;

		/// <summary>
		/// The name of the associated skin.
		/// </summary>
		public string SkinName
		{
			get { return _skinName; }
			set
			{
				// The equality check keeps a repeated assignment of the same name from raising a
				// change notification.
				if (_skinName != value)
				{
					_skinName = value;
					OnPropertyChanged("SkinName");
				}
			}
		}

		/// <summary>
		/// Default constructor for a front panel skin
		/// </summary>
		public FrontPanelSkin()
		{
		}

		/// <summary>
		/// Create a front panel skin given a skin name.
		/// </summary>
		/// <param name="skinName">The name of the skin.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
		public FrontPanelSkin(string skinName)
		{
			// Goes through the property setter, so construction raises the SkinName change
			// notification like any later edit.
			this.SkinName = skinName;
		}

		/// <summary>Imported link to the composition host.</summary>
		[Import]
		public ICompositionHost Host { get; set; }

		/// <inheritdoc cref="Element.AcceptVisitor"/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// The skin generator writes the element itself; any other visitor falls through to the
			// base behaviour.
			FrontPanelSkinGenerator gen = visitor as FrontPanelSkinGenerator;
			if (gen != null)
			{
				gen.GenerateFrontPanelSkin(this);
				return;
			}
			base.AcceptVisitor(visitor);
		}

		/// <summary>
		/// An empty ModelBatchRules collection.
		/// </summary>
		public IList<ModelBatchRule> ModelBatchRules
		{
			// A new empty list is returned on each read, so items added to it are never kept.
			get { return new List<ModelBatchRule>();}
		}

		/// <summary>
		/// The name of this model - "FrontPanelSkin".
		/// </summary>
		public string ModelName
		{
			get { return "FrontPanelSkin"; }
		}

		/// <summary>
		/// This property is never used.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations",
			Justification = "Unused for this type")]
		public IWiringBehavior DefaultWiringBehavior
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Create the FrontPanelSkin generator {FrontPanelSkinGenerator}.
		/// </summary>
		/// <returns>A front panel skin generator. {FrontPanelSkinGenerator}</returns>
		public IModelGenerator CreateGenerator()
		{
			// Host must have been set by import before this is called; each call yields a new
			// generator, as the export is NonShared.
			return Host.CreateInstance<FrontPanelSkinGenerator>();
		}
	}
}
