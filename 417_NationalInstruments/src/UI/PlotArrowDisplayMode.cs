using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Globalization;
using System.Security.Permissions;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Implements an abstract base class used to define arrowDisplayMode on a <see cref="ComplexPlot"/>.
    /// </summary>
    [Serializable]
    [Editor("NationalInstruments.UI.Internal.Design.PlotArrowDisplayModeEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
    [TypeConverter(typeof(PlotArrowDisplayModeConverter))]
    public abstract class PlotArrowDisplayMode : IServiceProvider
    {
        /// <summary>
        /// When overridden in a derived class, returns an array of <see cref="PlotArrowLocationInfo"/> objects, corresponding 
        /// to the start and end indexes and the number of arrows.
        /// </summary>
        /// <param name="context">The context object.</param>
        /// <param name="args">The input arguments.</param>
        /// <returns>An array of <see cref="PlotArrowLocationInfo"/> objects.</returns>
        public abstract PlotArrowLocationInfo[] GetArrowLocations(
            object context,
            PlotArrowDisplayModeArgs args);

        /// <summary>
        /// Initializes a new instance of the PlotArrowDisplayMode class.
        /// </summary>
        protected PlotArrowDisplayMode()
        {
        }

        /// <summary>
        /// Returns a string representing the current instance.
        /// </summary>
        /// <returns>A string representing the current instance.</returns>
        public override string ToString()
        {
            // Only the runtime type name is shown, so every fixed mode prints the same text
            // whatever its arrow count.
            return string.Format(CultureInfo.CurrentCulture, "{0}", this.GetType().Name);
        }


        /// <summary>
        /// Creates a fixed arrowDisplayMode with the specified number of arrows.
        /// </summary>
        /// <param name="arrowCount">The specified number of arrows.</param>
        /// <returns>A fixed arrowDisplayMode.</returns>
        public static PlotArrowDisplayMode CreateFixedMode(int arrowCount)
        {
            if (arrowCount < 0)
            {
                throw ExceptionBuilder.ArgumentOutOfRangeNegative("arrowCount");
            }
            return new FixedImpl(arrowCount);
        }

        /// <summary>
        /// Creates an automatic arrowDisplayMode.
        /// </summary>
        /// <returns>An automatic arrowDisplayMode. </returns>
        public static PlotArrowDisplayMode CreateAutomaticMode()
        {
            return new AutomaticImpl();
        }

        /// <summary>
        /// Creates a zero-arrow arrowDisplayMode.
        /// </summary>
        /// <returns>A zero-arrow arrowDisplayMode.</returns>
        public static PlotArrowDisplayMode CreateNoneMode()
        {
            return new NoneImpl();
        }

        #region Operators
        /// <summary>
        /// Checks to see if two mode instances are equal.
        /// </summary>
        /// <param name="mode1">The left operand of the operation.</param>
        /// <param name="mode2">The right operand of the operation.</param>
        /// <returns><see langword="true"/> if the two states are equal; otherwise, <see langword="false"/>.</returns>
        public static bool operator ==(PlotArrowDisplayMode mode1, PlotArrowDisplayMode mode2)
        {
            // The casts to object force reference comparison; without them these tests would call
            // this operator again and recurse without end.
            if ((object)mode1 == null && (object)mode2 == null)
            {
                return true;
            }
            if ((object)mode1 == null && (object)mode2 != null)
            {
                return false;
            }
            if ((object)mode1 != null && (object)mode2 == null)
            {
                return false;
            }
            // Both operands are non-null here, so the comparison goes to the derived Equals
            // override of the left operand.
            return mode1.Equals(mode2);
        }

        /// <summary>
        /// Checks to see if two mode instances are not equal.
        /// </summary>
        /// <param name="mode1">The left operand of the operation.</param>
        /// <param name="mode2">The right operand of the operation.</param>
        /// <returns><see langword="true"/> if the two states are not equal; otherwise, <see langword="false"/>.</returns>
        public static bool operator !=(PlotArrowDisplayMode mode1, PlotArrowDisplayMode mode2)
        {
            // Defined through == so that the null handling and the Equals dispatch stay in one
            // place.
            return !(mode1 == mode2);
        }

        /// <summary>
        /// Indicates whether this instance is equal to the specified state instance.
        /// </summary>
        /// <param name="obj">The mode instance to compare to this instance.</param>
        /// <returns><see langword="true"/> if the mode instances are equal; <see langword="false"/> otherwise.</returns>
        public override bool Equals(object obj)
        {
            // The base class keeps reference equality; the nested mode classes override this to
            // compare by kind and, for the fixed mode, by count.
            return base.Equals(obj);
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Only overridden alongside Equals; it returns the reference-based hash, and the
            // nested mode classes override it to match their Equals.
            return base.GetHashCode();
        }
        #endregion

        #region IServiceProvider Members
        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }

        /// <summary>
        /// Gets the service of the service type.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <returns>An object representing the service for a given service type, or 
        /// <see langword="null"/> if the service is not available in the provider.</returns>
        protected object GetService(Type serviceType)
        {
            // PlotArrowDisplayModeDescriptor is the only service answered; any other type gets
            // null.
            if (serviceType == typeof(PlotArrowDisplayModeDescriptor))
            {
                return GetDescriptor();
            }
            return null;
        }

        /// <summary>
        /// Derived modes override this to report their kind, and the fixed mode also reports its
        /// count.
        /// </summary>
        internal virtual PlotArrowDisplayModeDescriptor GetDescriptor()
        {
            return PlotArrowDisplayModeDescriptor.Default;
        }

        #endregion

        #region Private Classes
        private class NoneImpl : PlotArrowDisplayMode
        {

            public NoneImpl()
            {
            }

            #region Equals
            /// <summary>
            /// Indicates whether this instance is equal to the specified state instance.
            /// </summary>
            /// <param name="obj">The mode instance to compare to this instance.</param>
            /// <returns><see langword="true"/> if the mode instances are equal; <see langword="false"/> otherwise.</returns>
            public override bool Equals(object obj)
            {
                // An exact type match is required, so no derived type of the none mode counts as
                // equal.
                if (obj != null && obj.GetType() == typeof(NoneImpl))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Gets the hash code for this instance.
            /// </summary>
            /// <returns>A hash code for this instance.</returns>
            public override int GetHashCode()
            {
                return typeof(NoneImpl).GetHashCode();
            }
            #endregion

            #region PlotArrowDisplayMode Members
            /// <summary>
            /// Gets array of x and y locations to place the arrows on the plot.
            /// </summary>
            /// <param name="context">The context object.</param>
            /// <param name="args">The input arguments.</param>
            /// <returns>The array of x and y locations.</returns>
            public override PlotArrowLocationInfo[] GetArrowLocations(object context, PlotArrowDisplayModeArgs args)
            {
                if (args == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("args");
                }

                // The none mode still returns one location entry spanning the whole history, only
                // with a count of zero.
                int arrowsCount = 0;
                // If the plot is not a ComplexPlot, the method returns null rather than an empty
                // array.
                ComplexPlot plot = args.Plot as ComplexPlot;
                PlotArrowLocationInfo[] arrowLocationInfos = null;

                if (plot != null)
                {
                    // HistoryCount - 1 is the last index. The PlotArrowLocationInfo constructor
                    // throws unless the end index exceeds zero, so a plot with fewer than two
                    // history points throws here.
                    PlotArrowLocationInfo arrowLocationInfo = new PlotArrowLocationInfo(0, plot.HistoryCount-1 , arrowsCount);
                    arrowLocationInfos = new PlotArrowLocationInfo[] {arrowLocationInfo};
                }

                return arrowLocationInfos;
            }
 
            #endregion

            internal override PlotArrowDisplayModeDescriptor GetDescriptor()
            {
                return base.GetDescriptor();
            }
        }

        private class FixedImpl : PlotArrowDisplayMode
        {
            /// <summary>
            /// Kept non-negative by CreateFixedMode, the only shown caller of this constructor.
            /// </summary>
            private int _arrowCount;
           
            public FixedImpl(int arrowCount)
            {
                _arrowCount = arrowCount;
            }

            #region Equals
            /// <summary>
            /// Indicates whether this instance is equal to the specified state instance.
            /// </summary>
            /// <param name="obj">The mode instance to compare to this instance.</param>
            /// <returns><see langword="true"/> if the mode instances are equal; <see langword="false"/> otherwise.</returns>
            public override bool Equals(object obj)
            {
                if (obj != null && obj.GetType() == typeof(FixedImpl))
                {
                    FixedImpl fixedArrowImpl  = (FixedImpl)obj;
                    // Two fixed modes are equal when their arrow counts match, even as separate
                    // instances.
                    return this._arrowCount == fixedArrowImpl._arrowCount;
                }
                return false;
            }

            /// <summary>
            /// Gets the hash code for this instance.
            /// </summary>
            /// <returns>A hash code for this instance.</returns>
            public override int GetHashCode()
            {
                return _arrowCount.GetHashCode();
            }
            #endregion

            #region PlotArrowDisplayMode Members
            /// <summary>
            /// Gets array of x and y locations to place the arrows on the plot.
            /// </summary>
            /// <param name="context">The context object.</param>
            /// <param name="args">The input arguments.</param>
            /// <returns>The array of x and y locations.</returns>
            public override PlotArrowLocationInfo[] GetArrowLocations(object context, PlotArrowDisplayModeArgs args)
            {
                if (args == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("args");
                }
                ComplexPlot plot = args.Plot as ComplexPlot;                
                PlotArrowLocationInfo[] arrowLocationInfos = null;
                    
                if (plot != null)
                {
                    // All _arrowCount arrows go over the full range from index 0 to the last
                    // history point; fewer than two points throws in the constructor.
                    PlotArrowLocationInfo arrowLocationInfo = new PlotArrowLocationInfo(0, plot.HistoryCount-1, _arrowCount);
                    arrowLocationInfos = new PlotArrowLocationInfo[] {arrowLocationInfo};
                }

                return arrowLocationInfos;
            }

            #endregion
            
            internal override PlotArrowDisplayModeDescriptor GetDescriptor()
            {
                PlotArrowDisplayModeDescriptor descriptor = new PlotArrowDisplayModeDescriptor(PlotArrowDisplayModeType.Fixed);
                // The descriptor carries the count so that the mode can be shown or rebuilt from
                // it.
                descriptor.ArrowCount = _arrowCount;
                return descriptor;    
            }
        }

        private class AutomaticImpl : PlotArrowDisplayMode
        {

            public AutomaticImpl()
            {
            }

            #region Equals
            /// <summary>
            /// Indicates whether this instance is equal to the specified state instance.
            /// </summary>
            /// <param name="obj">The mode instance to compare to this instance.</param>
            /// <returns><see langword="true"/> if the mode instances are equal; <see langword="false"/> otherwise.</returns>
            public override bool Equals(object obj)
            {
                if (obj != null && obj.GetType() == typeof(AutomaticImpl))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Gets the hash code for this instance.
            /// </summary>
            /// <returns>A hash code for this instance.</returns>
            public override int GetHashCode()
            {
                return typeof(AutomaticImpl).GetHashCode();
            }
            #endregion

            #region PlotArrowDisplayMode Members
            /// <summary>
            /// Gets array of x and y locations to place the arrows on the plot.
            /// </summary>
            /// <param name="context">The context object.</param>
            /// <param name="args">The input arguments.</param>
            /// <returns>The array of x and y locations.</returns>
            public override PlotArrowLocationInfo[] GetArrowLocations(object context, PlotArrowDisplayModeArgs args)
            {
                if (args == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("args");
                }
                
                ComplexPlot plot = args.Plot as ComplexPlot;                
                PlotArrowLocationInfo[] arrowLocationInfos = null;

                if (plot != null)
                {
                     // The area of the bounds divided by 100 arrow areas, rounded half up. For
                     // example, 400x300 bounds with a 10x10 arrow give 120000/10000 = 12 arrows.
                     // Zero bounds give 0. The arrow size is used as given, so a zero arrow
                     // dimension gives an infinite or NaN quotient before the cast to int.
                     int arrowCount   = (int)Math.Floor(args.ContextBounds.Width * args.ContextBounds.Height/(plot.ArrowSize.Height * plot.ArrowSize.Width * 100) + 0.5) ;
                     // As with the other modes, the end index must exceed zero, so the plot needs
                     // at least two history points.
                     PlotArrowLocationInfo arrowLocationInfo = new PlotArrowLocationInfo(0, plot.HistoryCount - 1, arrowCount);
                     arrowLocationInfos = new PlotArrowLocationInfo[] { arrowLocationInfo };
                }
                return arrowLocationInfos;                
            }
 
            #endregion

            internal override PlotArrowDisplayModeDescriptor GetDescriptor()
            {
                // Nothing besides the kind is stored, because the count is worked out on each call
                // from the bounds.
                PlotArrowDisplayModeDescriptor descriptor = new PlotArrowDisplayModeDescriptor(PlotArrowDisplayModeType.Automatic);
                return descriptor;
            }

        }

        #endregion
    }    
}
