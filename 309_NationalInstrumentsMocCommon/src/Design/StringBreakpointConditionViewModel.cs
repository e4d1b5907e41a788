/*
 * View model for a string breakpoint condition that exposes the model's compare string, compare
 * mode and case flag, and writes each change in its own user transaction. Pattern matching forces
 * case sensitivity, so the displayed case flag and whether the checkbox is enabled both depend on
 * the compare mode. Property notifications come from two places: the setters and the model change
 * callback.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using SMBreakpointCondition = NationalInstruments.MocCommon.SourceModel.StringBreakpointCondition;

namespace NationalInstruments.MocCommon.Design
{
    internal sealed class StringBreakpointConditionViewModel : BreakpointConditionViewModel
    {
        protected override BreakpointConditionControl CreateVisualControl()
        {
            return new StringBreakpointConditionControl();
        }

        /// <summary>
        /// Condition is cast again on every read, so a condition of another type throws
        /// InvalidCastException here.
        /// </summary>
        private SMBreakpointCondition StringCondition
        {
            get { return (SMBreakpointCondition)Condition; }
        }

        public string CompareString
        {
            get
            {
                return StringCondition.CompareString;
            }
            set
            {
                // Writing an equal value does nothing, so no transaction is opened for it.
                if (StringCondition.CompareString != value)
                {
                    TransactionManager.Transact("Change CompareString condition", TransactionPurpose.User, () =>
                        {
                            StringCondition.CompareString = value;
                        });
                }
            }
        }

        public SourceModel.StringCompareMode CompareMode
        {
            get
            {
                return StringCondition.CompareMode;
            }
            set
            {
                if (StringCondition.CompareMode != value)
                {
                    // The old value is captured before the change so the two derived properties
                    // are announced only when forced case sensitivity actually flips, for example
                    // when switching into or out of MatchesPattern.
                    var wasMustBeCaseSensitive = MustBeCaseSensitive;

                    TransactionManager.Transact("Change CompareMode condition", TransactionPurpose.User, () =>
                        {
                            StringCondition.CompareMode = value;
                        });

                    if (wasMustBeCaseSensitive != MustBeCaseSensitive)
                    {
                        NotifyPropertyChanged("CaseSensitive");
                        NotifyPropertyChanged("IsCaseSensitiveCheckboxEnabled");
                    }
                }
            }
        }

        public bool CaseSensitive
        {
            get
            {
                // Example: with the stored flag false and the mode MatchesPattern, this reads
                // true, and the stored flag is left as it is and shows again once the mode changes
                // back.
                return StringCondition.CaseSensitive || MustBeCaseSensitive;
            }
            set
            {
                // The comparison is against the stored flag, not the displayed value, so writing
                // true under MatchesPattern can still record a change.
                if (StringCondition.CaseSensitive != value)
                {
                    TransactionManager.Transact("Change CaseSensitive condition", TransactionPurpose.User, () =>
                        {
                            StringCondition.CaseSensitive = value;
                        });
                }
            }
        }

        public bool IsCaseSensitiveCheckboxEnabled
        {
            get
            { 
                return !MustBeCaseSensitive;
            }
        }

        private bool MustBeCaseSensitive
        {
            get
            {
                return CompareMode == SourceModel.StringCompareMode.MatchesPattern;
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only changes to this view model's own condition are forwarded, and a CompareMode
            // change also refreshes the two values derived from it.
            if (modelElement == Condition)
            {
                switch (propertyName)
                {
                    case "CompareString":
                        NotifyPropertyChanged("CompareString");
                        break;
                    case "CompareMode":
                        NotifyPropertyChanged("CompareMode");
                        NotifyPropertyChanged("CaseSensitive");
                        NotifyPropertyChanged("IsCaseSensitiveCheckboxEnabled");
                        break;
                    case "CaseSensitive":
                        NotifyPropertyChanged("CaseSensitive");
                        break;
                }
            }
        }
    }
}
