using System;
using System.ComponentModel;
using NationalInstruments.Config.MAX;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.SysConfig.Models
{
    /// <summary>
    /// Represents a smallest unit of a system and host associated with the system.
    /// </summary>
    public class ModuleInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// These tags must stay compile-time constants, because Bag_PropertyChanged uses them as
        /// switch case labels.
        /// </summary>
        private const AttributeTagID SlotNumberTag = (AttributeTagID)0x0100B000;
        private const AttributeTagID ProductNameTag = (AttributeTagID)0x01006000;
        private const AttributeTagID SerialNumberTag = (AttributeTagID)0x01007000;

        private SysPropertyBag _bag;

        /// <summary>
        /// Initializes a new instance of the ModuleInfo class.
        /// </summary>
        /// <param name="bag">Property bag associated with the module.</param>
        public ModuleInfo(SysPropertyBag bag)
        {
            if (bag == null)
            {
                throw new ArgumentNullException("bag");
            }
            
            _bag = bag;
            // Setters below raise nothing themselves; views hear of changes, from this instance or
            // any other writer, only through this subscription.
            _bag.PropertyChanged += this.Bag_PropertyChanged;
        }

        /// <summary>
        /// Initializes a new instance of the ModuleInfo class.
        /// </summary>
        public ModuleInfo()
            : this(ExternalHostApp.Current.SysApiFramework.CreateFilterBag())
        {
        }

        /// <summary>
        /// Gets or sets the slot name. 
        /// </summary>
        /// <value>
        /// The slot name. Returns an empty string if the slot number is invalid.
        /// </value>
        public string Slot
        {
            get
            {
                string retVal = string.Empty;
                int num = SlotNumber;
                // Negative values, including the -1 fallback, map to an empty string; for example
                // 3 gives "3" and -1 gives "".
                if (num >= 0)
                {
                    retVal = num.ToString();
                }

                return retVal;
            }

            set
            {
                // int.Parse throws on null, empty or non-numeric text and on values outside int
                // range, so the empty string this getter returns cannot be written back.
                int number = int.Parse(value);
                SlotNumber = number;
            }
        }

        /// <summary>
        /// Gets or sets the slot number of the module.
        /// </summary>
        /// <value>The slot number of the module. This value is -1 if the slot number is invalid.</value>
        public int SlotNumber
        {
            get
            {
                // -1 is returned when the tag is absent or stored with another type, and cannot be
                // told apart from a stored -1.
                int retVal = -1;
                try
                {
                    if (_bag.HasProperty(SlotNumberTag))
                    {
                        retVal = _bag.GetProperty<int>(SlotNumberTag);
                    }
                }
                catch (SysApiPropertyMismatchException)
                {
                }

                return retVal;
            }

            set
            {
                _bag.SetProperty(SlotNumberTag, value);
            }
        }

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model of this module.</value>
        public string Model
        {
            get
            {
                // This fallback is used when the name is absent or is not a string.
                string retVal = StringLibrary.EmptyOrUnknown;
                try
                {
                    if (_bag.HasProperty(ProductNameTag))
                    {
                        retVal = _bag.GetProperty<string>(ProductNameTag);
                    }
                }
                catch (SysApiPropertyMismatchException)
                {
                }

                return retVal;
            }

            set
            {
                _bag.SetProperty(ProductNameTag, value);
            }
        }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>
        /// The module's serial number. Returns an empty string if not found.
        /// </value>
        public string SerialNumber
        {
            get
            {
                // Serial number falls back to empty, not to the unknown text used for Model.
                string retVal = string.Empty;

                try
                {
                    if (this._bag.HasProperty(SerialNumberTag))
                    {
                        retVal = this._bag.GetProperty<string>(SerialNumberTag);
                    }
                }
                catch (SysApiPropertyMismatchException)
                {
                }

                return retVal;
            }

            set
            {
                this._bag.SetProperty(SerialNumberTag, value);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                this.PropertyChanged(this, e);
            }
        }

        ////
        //// Event Handlers Below Here
        ////

        private void Bag_PropertyChanged(object sender, SysPropertyEventArgs e)
        {
            switch (e.Tag)
            {
                // A slot change is raised under the name Slot only, so bindings to SlotNumber get
                // no notice from here.
                case SlotNumberTag:
                    this.OnPropertyChanged("Slot");
                    break;

                case ProductNameTag:
                    this.OnPropertyChanged("Model");
                    break;

                case SerialNumberTag:
                    this.OnPropertyChanged("SerialNumber");
                    break;
            }
        }
    }
}
