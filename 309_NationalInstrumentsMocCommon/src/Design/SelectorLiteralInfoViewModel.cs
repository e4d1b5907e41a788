using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// Provides modeling services for a SelectorDataLiteral.
	/// </summary>
	public class SelectorLiteralInfoViewModel : ElementViewModel
	{
		private NationalInstruments.Controls.SelectorInfo _control;

		/// <summary>
		/// Creates a new instance for a given model.
		/// </summary>
		/// <param name="model"></param>
		public SelectorLiteralInfoViewModel(Element model) : base(model) { }

		/// <summary>
		/// Gets the selector info shown for the model.
		/// </summary>
		/// <value>The selector info.</value>
		public NationalInstruments.Controls.SelectorInfo Content
		{
			get
			{
				// Created lazily from the model on first read; later updates go through
				// ModelPropertyChanged onto this same instance.
				if (_control == null)
				{
					// Assumes the model implements ISelectorInfoModel; any other model makes this
					// null and the next line throws.
					var model = (Model as ISelectorInfoModel);
					_control = new NationalInstruments.Controls.SelectorInfo(model.DisplayValue, model.Value, true);
				}
				return _control;
			}
		}

		/// <summary>
		/// A <see cref="ElementViewModel.ModelPropertyChanged"/> override that handles
		/// specific Model changed events.
		/// </summary>
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			var model = modelElement as ISelectorInfoModel;
			if (model != null)
			{
				switch (propertyName)
				{
					// A value-type change is always followed by a Value change, which handles the
					// update.
					case nameof(ISelectorInfoModel.ValueType):
						// Do nothing on value type / value change -- always kicks off a following value change.
						break;
					case nameof(ISelectorInfoModel.Value):
						// Converts the value to the runtime type for the model's ValueType, using
						// invariant culture so it is unaffected by locale.
						var runtimeType = DataTypes.PFTypes.ValriTorToRuntimeType(model.ValueType);

						if (model.Value != null)
						{
							var tempResults = Convert.ChangeType(model.Value, runtimeType, System.Globalization.CultureInfo.InvariantCulture);
							this.Content.Value = tempResults;
						}
						else
						{
							// A null value becomes zero converted to the runtime type, such as 0.0
							// for a double.
							this.Content.Value = Convert.ChangeType(0, runtimeType, System.Globalization.CultureInfo.InvariantCulture);
						}
						break;
					case nameof(ISelectorInfoModel.DisplayValue):
						this.Content.DisplayValue = (model as ISelectorInfoModel).DisplayValue;
						break;
				}
			}
			// Base handling runs for every property, including ones not handled here.
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
		}
	}
}
