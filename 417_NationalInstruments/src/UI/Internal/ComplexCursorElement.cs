using System;
using System.Collections.Generic;
using NationalInstruments.Restricted;
using System.ComponentModel;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Complex cursor
    /// </summary>
    internal class ComplexCursorElement : XYCursorElement, ILegendItemSource, IComplexFormatProvider, IPropertyValueFilterService
    {
        #region Constructors
        /// <summary>
        /// The default data positon of the cursor within the plot element.
        /// </summary>
        public const string DefaultPosition = "(5,5)";

        /// <summary>
        /// Formats labels as complex values, taking its X and Y format strings from this cursor
        /// through IComplexFormatProvider.
        /// </summary>
        private ComplexDataFormatter complexFormatter;
        private const string PlotPropertyName = "Plot";
        private const string PositionPropertyName = "Position";
        /// <summary>
        /// Holds the Position assigned while initializing; EndInit applies it, so the cursor does
        /// not move until initialization ends.
        /// </summary>
        private ComplexDouble initPosition = new ComplexDouble(5, 5);
        private bool initPositionSet;

        /// <summary>
        /// Creates a new ComplexCursorElement.
        /// </summary>
        /// <param name="obj">The associated Owner of this element.</param>
        public ComplexCursorElement(object obj)
            : base(obj)
        {
            // The formatter is given this cursor as its format provider, so an unset format string
            // falls back to the ComplexXFormat and ComplexYFormat below.
            this.complexFormatter = new ComplexDataFormatter(this);
        }
        #endregion // Constructors

        #region public properties

        /// <summary>
        /// The format string that determines how position data is displayed.
        /// </summary>
        /// <value>
        /// A valid format string or <see langword="null"/> to use the format string of the associated plot. The default is <see langword="null"/>.
        /// </value>
        public string LabelFormatString
        {
            get
            {
                return (string)this.complexFormatter.FormatString;
            }
            set
            {
                // Only a real change redraws and raises a property change, so setting the same
                // string twice notifies nobody.
                if (this.complexFormatter.FormatString != value)
                {
                    this.complexFormatter.FormatString = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyLabelFormatString);
                }
            }
        }

        /// <summary>
        /// The Position(XPosition and YPosition) of the cursor on the plot.  
        /// </summary>
        public ComplexDouble Position
        {
            get
            {
                // Position is not stored; it is built on every read from XPosition and YPosition.
                return new ComplexDouble(this.XPosition, this.YPosition);
            }
            set
            {
                // During initialization the value is always stored in initPosition; otherwise only
                // a change from the current position moves the cursor.
                if (this.IsInitializing || value != this.Position)
                {
                    // MoveCursor will update the value display if it is active
                    if (this.IsInitializing)
                    {
                        initPosition = value;
                        initPositionSet = true;
                    }
                    else
                    {
                        // Moves both coordinates in one call, so snapping and the BeforeMove and
                        // AfterMove events run once rather than once per axis.
                        this.MoveCursorXY(value.Real, value.Imaginary, false);                       
                        OnPropertyChanged(PropertyPosition);
                    }
                }
            }
        }

        ///<summary>
        ///The format string to display the X Position data.  
        ///This
        ///represents the format sting that the cursor uses and otherwise inherits the format string from
        ///the ComplexPlotElement.
        /// </summary>
        FormatString IComplexFormatProvider.ComplexXFormat
        {
            get
            {
                // Stays null when there is no complex plot, and the formatter then has nothing to
                // inherit from.
                FormatString retValue = null;
                ComplexPlotElement plot = this.GetCurrentComplexPlotElement();
                if (plot != null)
                {
                    // The cast assumes every ComplexPlotElement implements IComplexFormatProvider;
                    // a plot that did not would throw here.
                    IComplexFormatProvider iel = (IComplexFormatProvider) plot;
                    retValue = iel.ComplexXFormat;
                }
                return retValue;
            }
        }

        /// <summary>
        /// The format string to display the Y Position.  
        /// This represents the FormatString the cursor uses otherwise inherits the FormatString
        /// the ComplexPlotElement uses.
        /// </summary>
        FormatString IComplexFormatProvider.ComplexYFormat
        {
            get
            {
                FormatString retValue = null;
                ComplexPlotElement plot = this.GetCurrentComplexPlotElement();
                if (plot != null)
                {
                    IComplexFormatProvider iel = (IComplexFormatProvider)plot;
                    retValue = iel.ComplexYFormat;
                }
                return retValue;
            }
        }
        #endregion

        #region Public Member Methods
        /// <override/>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyLabelFormatString)
                return this.complexFormatter.ShouldSerializeFormatString();
            else
                return base.ShouldSerializeValue(propertyKey);
        }
        /// <override/>
        public override void ResetValue(object propertyKey)
        {
             // Only the label format string is handled here; every other key goes to the XY
             // cursor, which resets positions, plot and formats.
             if (propertyKey == PropertyLabelFormatString)
                 this.complexFormatter.ResetFormatString();
            else
                base.ResetValue(propertyKey);
        }

        #endregion

        #region protected methods
 
        /// <summary>
        /// Copies values from this object's properties to the
        /// clone's properties. Also copies inherited properties
        /// from the base classes.
        /// </summary>
        /// <param name="clone">A copy of this element.</param>
        protected override void CopyTo(ControlElement clone)
        {
            base.CopyTo(clone);
            ComplexCursorElement cursor = clone as ComplexCursorElement;
            // Builds a new formatter bound to the clone, so the copy reads its inherited formats
            // from its own plot rather than from this cursor.
            cursor.complexFormatter = this.complexFormatter.Clone(cursor);
        }

        /// <override/>
        public override void EndInit()
        {
            // The base EndInit already applies the separate X and Y init positions; the complex
            // Position is applied afterwards, when it was assigned during initialization, so it
            // wins whenever it differs from the current position.
            base.EndInit();
            if (this.initPositionSet)
            {
                this.initPositionSet = false;
                Position = this.initPosition;
            }
        }
        /// <summary>
        /// returns the ComplexPlotElement that the cursor is currently assoicated with.
        /// </summary>
        private ComplexPlotElement GetCurrentComplexPlotElement()
        {
            // At run time the plot comes from the element's Plot, which is null unless it is a
            // complex plot.
            ComplexPlotElement plot = this.Plot as ComplexPlotElement;
            //getting the Plot property from a the designer
            if (DesignMode)
            {
                // In the designer the Plot property on the owning object is read through its type
                // descriptor, so the label follows what the designer shows before the element is
                // updated.
                PropertyDescriptor plotPropertyDescriptor = TypeDescriptor.GetProperties(Object)[PlotPropertyName];
                // A Plot value that is not a ComplexPlot leaves the run-time plot in place.
                ComplexPlot plotProper = plotPropertyDescriptor.GetValue(Object) as ComplexPlot;
                if(plotProper != null)                
                    plot = plotProper.ComplexPlotElement;
            }
            return plot;
        }
        /// <override/>
        protected override string GetFormatLabel()
        {

            // Uses the design-time aware position, so the designer label shows the Position value
            // from the property grid.
            return FormatLabel(this.GetComplexPostion());
        }

      
        /// <summary>
        /// Formats the given complex data as a cursor label.
        /// </summary>
        /// <param name="data"> Complex Data </param>
        /// <returns>Gets the current label of the cursor.</returns>
         public string FormatLabel(ComplexDouble data)
         {
             return this.complexFormatter.FormatComplex(data);
         }
        #endregion protected

        #region private member methods
        private ComplexDouble GetComplexPostion()
        {
            ComplexDouble p = new ComplexDouble(this.XPosition, this.YPosition);
            if (DesignMode)
            {
                // In the designer, the Position property on the owning object replaces the stored
                // coordinates, when that property exists.
                p = this.Evaluate(PositionPropertyName, p);
            }
            return p;
        }
        /// <summary>
        /// Evaluates a property given the ComponentModel data
        /// </summary>
        /// <param name="propertyName">name of the property</param>
        /// <param name="defaultValue">the value that it grab if it can't find it or it's not in design mode.</param>
        /// <returns>the value of the property or default value if not a vaild property</returns>
        private ComplexDouble Evaluate(string propertyName, ComplexDouble defaultValue)
        {
            ComplexDouble newValue = defaultValue;
            PropertyDescriptor plotPropertyDescriptor = TypeDescriptor.GetProperties(Object)[propertyName];
            if(plotPropertyDescriptor != null)
            {
                // The cast assumes the Position property holds a ComplexDouble; any other value
                // type throws here.
                newValue = (ComplexDouble)plotPropertyDescriptor.GetValue(Object);
            }
            return newValue;
        }


        /// <summary>
        /// Called by the editor service, before presenting a property value to the end user. The filter service allows 
        /// you to determine if the given value is valid to display, or if it should be filtered. If it is filtered
        /// then it is not displayed. You call this method before membership in the list is determined so that all 
        /// values in a list can be considered for filtering. For example, filtering an enum value.
        /// You must enable filtering using the EnablePropertyValueFiltering constructor property on the 
        /// PropertyEditorAttribute used to mark the property for editing.
        /// </summary>
        /// <param name="propertyValue">The value of the property to check for duplicates.</param>
        /// <returns>true to filter the property value, false to display it.</returns>
        public bool ShouldFilterPropertyValue(object propertyValue)
        {
            bool retValue = false;
            if (propertyValue is FormatStringMode)
            {
                FormatStringMode mode = (FormatStringMode)propertyValue;
                // Date and time formats are hidden in the property editor because complex
                // positions are not times.
                if (mode == FormatStringMode.DateTime || mode == FormatStringMode.ElapsedTime)
                    retValue = true;
            }
            return retValue;
        }
        #endregion

        #region Property keys
        /// <summary>
        /// Property key for LabelFormatString.
        /// </summary>
        public static readonly PropertyKey PropertyLabelFormatString = new PropertyKey("LabelFormatString");
        /// <summary>
        /// Property key for Position.
        /// </summary>
        public static readonly PropertyKey PropertyPosition = new PropertyKey("Position");
        #endregion
    }
}
