/*
 * Supplies the command content for a mixed selection by adding only the panel-common header, with
 * a fixed weight and every request marked handled; the document edit control creates it lazily and
 * returns it for every content type.
 */
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Selection command content for mixed selection in the document
    /// </summary>
    public class ControlDefinitionMixedSelectionCommandContent : IProvideCommandContent
    {
        #region Construction
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ControlDefinitionMixedSelectionCommandContent()
        {
        }
        #endregion
        #region IProvideCommandContent Implmentation

        /// <inheritdoc />
        public string EditingContext
        {
            // The context is the runtime type's full name, so every instance reports the same
            // value.
            get { return GetType().FullName; }
        }

        /// <inheritdoc />
        public void CreateCommandContent(ICommandPresentationContext context)
        {
            PanelCommonCommands.AddHeader(context);
        }

        /// <inheritdoc />
        public double GetWeight<T>()
        {
            // Returns .1 whatever T is; the type argument is ignored.
            return .1;
        }

        /// <inheritdoc />
        public bool GetHandled<T>()
        {
            // Reports handled for every T.
            return true;
        }

        #endregion
    }
}
