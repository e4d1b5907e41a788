using System.Drawing;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Defines the visual attributes shared by GUI and non-GUI controls.
    /// This class is used until everything is moved to LayoutControlModel.
    /// </summary>
    public class NextGenLayoutControl
    {
        /// <summary>
        /// Width and Height read and write through this model, but Origin is stored only in this
        /// wrapper.
        /// </summary>
        private readonly LayoutControlModel _layoutControlModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="NextGenLayoutControl"/> class.
        /// </summary>
        /// <param name="layoutControlModel">Class containing UI information.</param>
        public NextGenLayoutControl(LayoutControlModel layoutControlModel)
        {
            _layoutControlModel = layoutControlModel;
            // Origin starts at Point.Empty, which is (0, 0), until a caller sets it.
            Origin = Point.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NextGenLayoutControl"/> class.
        /// </summary>
        /// <param name="layoutControlModel">Class containing UI information.</param>
        /// <param name="currentGenObject">Object from CG used to get geometry</param>
        public NextGenLayoutControl(LayoutControlModel layoutControlModel, BasicObject currentGenObject)
            : this(layoutControlModel)
        {
            // CGObject is only set here; with the one-argument constructor it stays null.
            CGObject = currentGenObject;
        }

        /// <summary>
        /// Gets type of matching current-gen object.
        /// </summary>
        public BasicObject CGObject { get; private set; }

        /// <summary>
        /// Gets or sets width of control.
        /// </summary>
        public int Width
        {
            // The cast drops the fraction, so a model width of 30.7 reads back as 30.
            get { return (int)_layoutControlModel.Width; }
            set { _layoutControlModel.Width = value; }
        }

        /// <summary>
        /// Gets or sets height of control.
        /// </summary>
        public int Height
        {
            // The same cast applies here: a height of 12.9 reads back as 12, and setting it stores
            // the whole number.
            get { return (int)_layoutControlModel.Height; }
            set { _layoutControlModel.Height = value; }
        }

        /// <summary>
        /// Gets or sets position of control.
        /// </summary>
        public Point Origin { get; set; }

        /// <summary>
        /// Gets layout control model in next-gen.
        /// </summary>
        public LayoutControlModel Model
        {
            get { return _layoutControlModel; }
        }
    }
}
