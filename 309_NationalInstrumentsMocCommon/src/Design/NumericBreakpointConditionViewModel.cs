using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.DataTypes;
using NationalInstruments.FuseControls;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>Breakpoint Condition View Model for Numeric Wires</summary>
	internal sealed class NumericBreakpointConditionViewModel : BreakpointConditionViewModel
	{
		#region Private Fields

		private int _numericTextBoxTabIndex;
		private ShellNumericTextBox _singleValueNumericTextBox;
		private ShellNumericTextBox _leftValueNumericTextBox;
		private ShellNumericTextBox _rightValueNumericTextBox;

		#endregion Private Fields

		/// <summary>
		/// Gets the numeric breakpoint condition being represented
		/// </summary>
		NumericBreakpointCondition NumericCondition
		{
			get
			{
				return (NumericBreakpointCondition)Condition;
			}
		}

		/// <inheritdoc />
		protected override BreakpointConditionControl CreateVisualControl()
		{
			// The text boxes must exist before the control is created, because the control binds
			// to them through this view model.
			CreateNumericTextBoxes();
			return new NumericBreakpointConditionControl();
		}

		#region NumericBreakpointCondition Proxy Properties

		/// <summary>
		/// Gets or sets the NumericBreakpointConditionMode value
		/// </summary>
		public NumericBreakpointConditionMode Mode
		{
			get { return NumericCondition.Mode; }
			set
			{
				if (NumericCondition.Mode != value)
				{
					// Each change runs inside a user transaction so it can be undone, and an
					// unchanged value opens no transaction.
					TransactionManager.Transact("Change Mode of condition", TransactionPurpose.User, () =>
					{
						NumericCondition.Mode = value;
					});
				}
			}
		}

		/// <summary>
		/// Gets the <see cref="ValriTor" /> that the single value must be compatible with.
		/// </summary>
		public ValriTor WireType
		{
			get { return NumericCondition.WireType; }
		}

		/// <summary>
		/// Gets or sets the SingleValue value
		/// </summary>
		public object SingleValue
		{
			get { return NumericCondition.SingleValue; }
			set
			{
				// This compares object references on boxed values, so an equal number in a
				// different box still goes through a transaction.
				if (NumericCondition.SingleValue != value)
				{
					TransactionManager.Transact("Change SingleValue of condition", TransactionPurpose.User, () =>
					{
						NumericCondition.SingleValue = value;
					});
				}
			}
		}

		/// <summary>
		/// Gets or sets the SingleValueOperator value
		/// </summary>
		public NumericComparisonOperator SingleValueOperator
		{
			get { return NumericCondition.SingleValueOperator; }
			set
			{
				if (NumericCondition.SingleValueOperator != value)
				{
					TransactionManager.Transact("Change SingleValueOperator of condition", TransactionPurpose.User, () =>
					{
						NumericCondition.SingleValueOperator = value;
					});
				}
			}
		}

		/// <summary>
		/// Gets or sets the LeftValue value
		/// </summary>
		public object LeftValue
		{
			get { return NumericCondition.LeftValue; }
			set
			{
				if (NumericCondition.LeftValue != value)
				{
					// If the new left value cannot be paired with the current right value, the
					// right value is set to the same value, keeping the pair allowed.
					var requiresValuesToBeSet = !NumericCondition.AreAllowedLeftAndRightValues(value, RightValue);

					// Both assignments happen in one transaction, so a single undo restores both
					// the left and right values.
					using (var transaction = TransactionManager.BeginTransaction("Handle Set LeftValue", TransactionPurpose.User))
					{
						if (requiresValuesToBeSet)
						{
							// The right value is assigned before the left value.
							NumericCondition.RightValue = value;
						}
						NumericCondition.LeftValue = value;
						transaction.Commit();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the LeftValueOperator value
		/// </summary>
		public NumericComparisonOperator LeftValueOperator
		{
			get { return NumericCondition.LeftValueOperator; }
			set
			{
				if (NumericCondition.LeftValueOperator != value)
				{
					TransactionManager.Transact("Change LeftValueOperator of condition", TransactionPurpose.User, () =>
					{
						NumericCondition.LeftValueOperator = value;
					});
				}
			}
		}

		/// <summary>
		/// Gets or sets the RightValue value
		/// </summary>
		public object RightValue
		{
			get { return NumericCondition.RightValue; }
			set
			{
				if (NumericCondition.RightValue != value)
				{
					// This mirrors LeftValue: an unallowed pair moves the left value onto the new
					// right value within the same undoable step.
					var requiresValuesToBeSet = !NumericCondition.AreAllowedLeftAndRightValues(LeftValue, value);

					using (var transaction = TransactionManager.BeginTransaction("Handle Set RightValue", TransactionPurpose.User))
					{
						if (requiresValuesToBeSet)
						{
							NumericCondition.LeftValue = value;
						}
						NumericCondition.RightValue = value;
						transaction.Commit();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the RightValueOperator value
		/// </summary>
		public NumericComparisonOperator RightValueOperator
		{
			get { return NumericCondition.RightValueOperator; }
			set
			{
				if (NumericCondition.RightValueOperator != value)
				{
					TransactionManager.Transact("Change RightValueOperator of condition", TransactionPurpose.User, () =>
					{
						NumericCondition.RightValueOperator = value;
					});
				}
			}
		}

		#endregion NumericBreakpointCondition Proxy Properties

		#region UI Properties


		/// <summary>
		/// Gets or sets the shell edit box control of the single value input
		/// </summary>
		public ShellNumericTextBox SingleValueNumericTextBox
		{
			get { return _singleValueNumericTextBox; }
			private set
			{
				// The binding on the old box is cleared before it is replaced, so the discarded
				// box can no longer write back into the condition.
				if (_singleValueNumericTextBox != null)
				{
					BindingOperations.ClearBinding(_singleValueNumericTextBox, ShellNumericTextBox.ValueProperty);
				}
				_singleValueNumericTextBox = value;
				NotifyPropertyChanged(nameof(SingleValueNumericTextBox));
			}
		}

		/// <summary>
		/// Gets or sets the shell edit box control of the left value input
		/// </summary>
		public ShellNumericTextBox LeftValueNumericTextBox
		{
			get { return _leftValueNumericTextBox; }
			private set
			{
				if (_leftValueNumericTextBox != null)
				{
					BindingOperations.ClearBinding(_leftValueNumericTextBox, ShellNumericTextBox.ValueProperty);
				}
				_leftValueNumericTextBox = value;
				NotifyPropertyChanged(nameof(LeftValueNumericTextBox));
			}
		}

		/// <summary>
		/// Gets or sets the shell edit box control of the right value input
		/// </summary>
		public ShellNumericTextBox RightValueNumericTextBox
		{
			get { return _rightValueNumericTextBox; }
			private set
			{
				if (_rightValueNumericTextBox != null)
				{
					BindingOperations.ClearBinding(_rightValueNumericTextBox, ShellNumericTextBox.ValueProperty);
				}
				_rightValueNumericTextBox = value;
				NotifyPropertyChanged(nameof(RightValueNumericTextBox));
			}
		}

		/// <summary>
		/// Gets whether this BreakpointCondition is in SingleValue Comparison mode.
		/// This is used in the style of the UI control for the Operator controls being correctly styled based on the current mode.
		/// </summary>
		public bool IsSingleValueComparisonMode
		{
			get { return Mode == NumericBreakpointConditionMode.SingleValue; }
		}

		#endregion UI Properties

		/// <summary>
		/// Reacts to the supplied model element property change being a property the view model cares about.
		/// </summary>
		public override void ModelPropertyChanged(Element modelElement, string propertyName,
			TransactionItem transactionItem)
		{
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			// Only changes to this view model's own condition are forwarded; the names of model
			// and view model properties match, so one name serves both.
			if (modelElement == Condition)
			{
				switch (propertyName)
				{
					case nameof(NumericBreakpointCondition.Mode):
						NotifyPropertyChanged(nameof(Mode));
						// IsSingleValueComparisonMode is derived from Mode and has to be raised
						// with it.
						NotifyPropertyChanged(nameof(IsSingleValueComparisonMode));
						break;

					case nameof(NumericBreakpointCondition.SingleValue):
						NotifyPropertyChanged(nameof(NumericBreakpointCondition.SingleValue));
						break;

					case nameof(NumericBreakpointCondition.SingleValueOperator):
						NotifyPropertyChanged(nameof(SingleValueOperator));
						break;

					case nameof(NumericBreakpointCondition.LeftValue):
						NotifyPropertyChanged(nameof(NumericBreakpointCondition.LeftValue));
						break;

					case nameof(NumericBreakpointCondition.LeftValueOperator):
						NotifyPropertyChanged(nameof(LeftValueOperator));
						break;

					case nameof(NumericBreakpointCondition.RightValue):
						NotifyPropertyChanged(nameof(NumericBreakpointCondition.RightValue));
						break;

					case nameof(NumericBreakpointCondition.RightValueOperator):
						NotifyPropertyChanged(nameof(RightValueOperator));
						break;

					// A new wire type needs new text boxes, which are only rebuilt while the
					// condition can be enabled.
					case nameof(NumericBreakpointCondition.WireType):
						if (Condition.CanBeEnabled)
						{
							CreateNumericTextBoxes();
						}

						break;
				}
			}
		}

		#region Private Functions

		private void OverrideShellNumericTextBoxValueBinding(ShellNumericTextBox textBox, PropertyPath property)
		{
			var valueBinding = new Binding
			{
				Source = this,
				Path = property,
				Mode = BindingMode.TwoWay
			};
			textBox.SetBinding(ShellNumericTextBox.ValueProperty, valueBinding);
		}

		private void CreateNumericTextBoxes()
		{
			SingleValueNumericTextBox = CreateNumericTextBox(nameof(SingleValue));
			LeftValueNumericTextBox = CreateNumericTextBox(nameof(LeftValue));
			RightValueNumericTextBox = CreateNumericTextBox(nameof(RightValue));
		}

		private void InitializeNumericTextBox(ShellNumericTextBox textBox, string valuePropertyName)
		{
			OverrideShellNumericTextBoxValueBinding(textBox, new PropertyPath(valuePropertyName));
			SetNumericTextBoxVisualProperties(textBox);
		}

		private void SetNumericTextBoxVisualProperties(ShellNumericTextBox textBox)
		{
			textBox.VerticalAlignment = VerticalAlignment.Center;
			textBox.InteractionMode = NumericTextBoxInteractionModes.BackscrollEditMode
										 | NumericTextBoxInteractionModes.UpDownControl
										 | NumericTextBoxInteractionModes.KeyboardNavigation;
			textBox.TextBoxWidth = double.NaN;
			textBox.MinWidth = 70;
			textBox.MaxWidth = 196;
			// The tab index keeps increasing each time boxes are rebuilt, so later sets get higher
			// indices, but their order among themselves stays single, left, right.
			textBox.TabIndex = _numericTextBoxTabIndex++;
		}

		private ShellNumericTextBox CreateNumericTextBox(string valuePropertyName)
		{
			var textBox = new ShellNumericTextBox();

			InitializeNumericTextBox(textBox, valuePropertyName);

			return textBox;
		}

		#endregion Private Functions

	}
}
