using System;
using System.Security.Permissions;
using NationalInstruments.Restricted;

namespace NationalInstruments.NetworkVariable.WindowsForms
{
    /// <summary>
    /// Used as parameter type within the <see cref="NetworkVariableObjectSelector"/> to indicate the tool tip
    /// text for a certain item.
    /// </summary>
    public class BeforeTypeToolTipEventArgs : EventArgs
    {
        /// <summary>
        /// Never null: the constructor rejects null, and the two-argument constructor gives
        /// String.Empty.
        /// </summary>
        private string mItemPath;
        private readonly Type mType;
        /// <summary>
        /// Kept non-null by both the constructor and the ToolTipText setter, so handlers can use it
        /// without checking.
        /// </summary>
        private string mToolTipText;

        /// <summary>
        /// Initializes a new instance of the <see cref="BeforeTypeToolTipEventArgs"/> class.
        /// </summary>
        /// <param name="type">The type of the <see cref="NationalInstruments.NetworkVariable.NetworkVariableLocation{TMetadata}"/> whose <see cref="NationalInstruments.NetworkVariable.NetworkVariableLocation{TMetadata}.DataType"/> is requested.</param>
        /// <param name="toolTipText">The description text of the network variable.</param>
        /// <exception cref="ArgumentNullException"><paramref name="type" /> or <paramref name="toolTipText" /> is null.</exception>
        public BeforeTypeToolTipEventArgs(Type type, string toolTipText)
            : this(type, toolTipText, String.Empty)
        {
        }
 
        /// <summary>
        /// Initializes a new instance of the <see cref="BeforeTypeToolTipEventArgs"/> class.
        /// </summary>
        /// <param name="type">The type of the <see cref="NationalInstruments.NetworkVariable.NetworkVariableLocation{TMetadata}"/> whose <see cref="NationalInstruments.NetworkVariable.NetworkVariableLocation{TMetadata}.DataType"/> is requested.</param>
        /// <param name="toolTipText">The description of the network variable</param>
        /// <param name="itemPath">The path of the item.</param>
        /// <exception cref="ArgumentNullException"><paramref name="type"/>, <paramref name="itemPath"/> or <paramref name="toolTipText"/> is null.</exception>
        public BeforeTypeToolTipEventArgs(Type type, string toolTipText, string itemPath)
        {
            // Arguments are checked in this order: toolTipText, then type, then itemPath, so with
            // several nulls the first one listed is reported.
            if (toolTipText == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("toolTipText");
            }

            if (type == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("type");
            }

            if (itemPath == null)
            {
                // Reported as "pathToItem", which differs from the parameter name itemPath.
                throw ExceptionBuilderBase.ArgumentNull("pathToItem");
            }

            this.mType = type;
            this.mToolTipText = toolTipText;
            this.mItemPath = itemPath;
        }
 
        /// <summary>
        /// Gets the full path of the current item.
        /// </summary>
        /// <returns>The path of the item if it is available; otherwise, <see cref="String.Empty"/>.</returns>
        public string ItemPath
        {
            get
            {
                // String.Empty when the two-argument constructor was used.
                return mItemPath;
            }
        }

        /// <summary>
        /// Gets the <see cref="Type"/> of the network variable.
        /// </summary>
        /// <returns>The <see cref="Type"/> of the network variable.</returns>
        public Type Type
        {
            get
            {
                return mType;
            }
        }

        /// <summary>
        /// Gets or sets the tool tip that is shown for the current network variable.
        /// </summary>
        /// <returns>The text that describes the current network variable.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="value" /> is null.</exception>
        public string ToolTipText
        {
            get
            {
                return mToolTipText;
            }
            // Handlers set this to change the shown text; null is rejected so the tip always has
            // text.
            set
            {
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                mToolTipText = value;
            }
        }
    }
}
