using System;
using System.Windows;
using NatDesign = NationalInstruments.Design;
using NatSrcModel = NationalInstruments.SourceModel;
using VISrcModel = NationalInstruments.VI.SourceModel;

using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// A view model for an editor of an <see cref="VISrcModel.DisableDiagram"/> for the Platform.
	/// </summary>
	public class DisableDiagramViewModel : NatDesign.ViewElementParentViewModel
	{
		const string DisabledString = "Disabled";

		/// <summary>
		/// Constructor of disable diagram view model
		/// </summary>
		/// <param name="diagram"></param>
		public DisableDiagramViewModel(VISrcModel.DisableDiagram diagram)
			: base(diagram)
		{
		}

		/// <summary>
		/// Gets the disable diagram that this view model represents.
		/// </summary>
		public VISrcModel.DisableDiagram DisableDiagram
		{
			get
			{
				return (VISrcModel.DisableDiagram)Element;
			}
		}

		/// <summary>
		/// Gets or sets the pattern of the disable diagram(A1,A2, etc)
		/// </summary>
		public string Pattern
		{
			get
			{
				// In advanced mode the default diagram shows "Default" appended, for example
				// pattern "A" gives "A,Default" and an empty pattern gives just "Default".
				if (DisableDiagram.Structure.AdvancedMode)
				{
					if (DisableDiagram.IsDefault)
					{
						if (!String.IsNullOrEmpty(DisableDiagram.Pattern))
							return DisableDiagram.Pattern + "," + "Default";
						else
							return "Default";
					}
				}
				return DisableDiagram.Pattern;
			}

			set
			{
				TransactionManager.Transact("Set Pattern", NatSrcModel.TransactionPurpose.User, () =>
				{
					// Wrapped in a user transaction so the change can be undone and the pattern is
					// normalized on save.
					DisableDiagram.SetAndNormalizePattern(value);
				});
			}
		}

		/// <summary>
		/// Gets or sets Isdefaut of disable diagram high level (only for advanced mode).
		/// </summary>
		public bool IsDefault
		{
			get
			{
				return DisableDiagram.IsDefault;
			}

			set
			{
				// Assigning false does nothing; a diagram stops being default only when another
				// diagram becomes default.
				if (value)
				{
					TransactionManager.Transact("Set Default", NatSrcModel.TransactionPurpose.User, () =>
					{
						DisableDiagram.Structure.DefaultDiagram = DisableDiagram;
					});
				}
			}
		}

		/// <summary>
		/// For disable structure high level
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				return DisableDiagram.IsEnabled;
			}
			set
			{
				// Only enabling the diagram whose pattern is "Disabled" acts; it swaps enabled and
				// disabled roles in one undoable transaction, and every other assignment is
				// ignored.
				if (value && DisableDiagram.Pattern == DisabledString)
				{
					using (NatSrcModel.IActiveTransaction transaction = TransactionManager.BeginTransaction("Change Enable/Disable Diagram", NatSrcModel.TransactionPurpose.User))
					{
						DisableDiagram.Structure.MakeEnableDisableDiagrams(DisableDiagram);
						transaction.Commit();
					}
				}
			}
		}

		/// <summary>
		/// Gets a boolean indicating whether the selector for the case structure should be
		/// the arrow or text cursor.
		/// </summary>
		public bool IsRightRailCasesListEditorReadOnly
		{
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// For disable structure use enable/disable; For divide by zero use default only option
		/// </summary>
		public bool DisableEnableOrDefault
		{
			get
			{
				if (DisableDiagram.Structure.AdvancedMode == false)
				{
					return IsEnabled;
				}
				else
				{
					return IsDefault;
				}
			}
			set
			{
				// Assigning false is ignored in both modes, matching the setters it forwards to.
				if (value)
				{
					if (DisableDiagram.Structure.AdvancedMode)
					{
						IsDefault = true;
					}
					else
					{
						IsEnabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Gets the thickness of the diagram.
		/// </summary>
		public Thickness Margin
		{
			get
			{
				return (Thickness)DisableDiagram.Structure.OuterBorderThickness;
			}
		}

		/// <summary>
		/// Overridden by sub classes to respond to underlying model property changes on this modelElement.
		/// Will be called for all changes to the model element.
		/// </summary>
		/// <param name="modelElement"> Model element receiving the property change</param>
		/// <param name="propertyName">The name of the propety that changed</param>
		/// <param name="transactionItem">The transaction for the change</param>
		public override void ModelPropertyChanged(NatSrcModel.Element modelElement, string propertyName, NatSrcModel.TransactionItem transactionItem)
		{
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			// Each model change also raises the derived properties: IsDefault and IsEnabled raise
			// DisableEnableOrDefault, and every listed change also raises IsEnabled.
			if (propertyName == "Pattern" || propertyName == "IsActive" || propertyName == "IsDefault" || propertyName == "IsEnabled")
			{
				if (propertyName == "IsDefault" || propertyName == "IsEnabled")
					NotifyPropertyChanged("DisableEnableOrDefault");

				NotifyPropertyChanged(propertyName);

				if (propertyName != "IsEnabled")
					NotifyPropertyChanged("IsEnabled");
			}
		}

	}//end of the class.
}
