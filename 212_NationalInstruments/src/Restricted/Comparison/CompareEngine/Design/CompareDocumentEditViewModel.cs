using NationalInstruments.Core;
using NationalInstruments.Shell;
using System;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// View model of the compare document edit control
    /// </summary>
    public class CompareDocumentEditViewModel : DocumentEditControlViewModel
    {
        /// <summary>
        /// Return the merge of two QueryResult
        /// </summary>
        /// <typeparam name="T">The type of interface</typeparam>
        public override QueryResult<T> QueryService<T>()
        {
            // Inside a compare control, services come from both side editors instead of this view
            // model.
            var compareDocumentEditControl = View.AsUIElement as CompareDocumentEditControl;
            if (compareDocumentEditControl != null)
            {
                var leftResult = GetService<T>(compareDocumentEditControl.LeftEditor);
                var rightResult = GetService<T>(compareDocumentEditControl.RightEditor);
                // Union keeps left results first and drops duplicates, so a service that both
                // sides return appears once.
                return new QueryResult<T>(leftResult.Union(rightResult));
            }
            else
            {
                return base.QueryService<T>();
            }
        }

        /// <summary>
        /// Get the appropriate service from the subEditor
        /// </summary>
        /// <typeparam name="T">The type of interface</typeparam>
        /// <param name="view">subEditor</param>
        /// <returns>Appropriate service</returns>
        private QueryResult<T> GetService<T>(DocumentEditControl view) where T : class
        {
            if (view != null && view.ViewModel != null)
            {
                return view.ViewModel.QueryService<T>();
            }
            // A side with no editor or no view model adds this default result to the union.
            return default(QueryResult<T>);
        }
    }
}
