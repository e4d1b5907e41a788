using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// View model representing a Border Node
    /// </summary>
    public class BorderNodeViewModel : ElementBoundsViewModel
    {        
        #region Constructors

        /// <summary>
        /// Initializes an instance of <see cref="BorderNodeViewModel"/> for the given <see cref="Element"/>
        /// </summary>
        /// <param name="element">The element that this view model represents</param>
        public BorderNodeViewModel(Modeling.Element element)
            : base(element)
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="BorderNodeViewModel"/> for the given <see cref="Element"/>s
        /// </summary>
        /// <param name="elements">The element that this view model represents</param>
        public BorderNodeViewModel(IEnumerable<Modeling.Element> elements)
            : base(elements)
        {
        }

        #endregion
        
        #region View Layer Dispatcher properties

        /// <summary>
        /// Returns the borderNode element of this view model as a Border Node
        /// </summary>
        public Tunnel Tunnel
        {
            get
            {
                // The cast throws InvalidCastException if the bound element is not a Tunnel, so
                // this view model must only be created for Tunnel elements.
                return (Tunnel)Element;
            }
        }

        /// <summary>
        /// Get the data type associated with this border node
        /// </summary>
        public DataTypes.IDataType DataType
        {
            get
            {
                return Tunnel.DataType;
            }
        }

        #endregion

		/// <summary>
		/// Set when DataType changes during a user modification; the notification is deferred until
		/// UserModificationComplete and the flag is then cleared.
		/// </summary>
		private bool _typeChanged;

		/// <summary>
		/// Gets whether the given view model can be serialized to the clipboard.
		/// </summary>
		public override bool CanCopy
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// rebinds the view model to a new (cloned) Element.
		/// </summary>
		/// <param name="oldElement">the old element</param>
		/// <param name="newElement">the new element</param>
		protected override void Rebind(Modeling.Element oldElement, Modeling.Element newElement)
		{
			base.Rebind(oldElement, newElement);

			// Compares by reference (or the type's own equality), so a rebind to a clone with the
			// same data type raises no DataType notification.
			if (((Tunnel)oldElement).DataType != ((Tunnel)newElement).DataType)
			{
				NotifyPropertyChanged("DataType");
			}
		}

        /// <summary>
        /// Handles element property changes
        /// </summary>
        protected override void ViewElementPropertyChanged(object sender, string propertyName)
        {
            base.ViewElementPropertyChanged(sender, propertyName);
            if (propertyName == "DataType")
            {
                // During a user modification, DataType may change several times; deferring means
                // listeners get one notification after the modification ends instead of one per
                // intermediate change.
                if (InUserModification)
                {
                    _typeChanged = true;
                    // Make sure we know to clean up after this modification
                    this.NeedUserModificationComplete();
                }
                else
                {
                    NotifyPropertyChanged("DataType");
                }
            }
        }

		/// <summary>
		/// Handles completion of user modifications.
		/// </summary>
		protected override void UserModificationComplete()
		{
			// Base completion runs first, so the deferred DataType notification is raised after
			// the base has finished its own cleanup.
			base.UserModificationComplete();
			if (_typeChanged)
			{
				NotifyPropertyChanged("DataType");
				// Cleared after notifying so a later modification without a type change does not
				// notify again.
				_typeChanged = false;
			}
		}
    }
}
