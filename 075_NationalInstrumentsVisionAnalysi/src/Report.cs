using System;
using System.Collections.ObjectModel;
using System.Globalization;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the result of a barcode search.
    /// </summary>
    [Serializable]
    public sealed class BarcodeReport
    {
        /// <summary>
        /// Text may be null. GetHashCode maps null to 0, and ToString prints it as empty.
        /// </summary>
        string _text;

        char _outputChar1;

        char _outputChar2;

        double _confidenceLevel;

        BarcodeTypes _barcodeType;
        /// <summary>
        /// Indicates the type of barcode read.
        /// </summary>
        public BarcodeTypes BarcodeType
        {
            get { return _barcodeType; }
            set { _barcodeType = value; }
        }


        /// <summary>
        /// A confidence level reported by decoder. Confidence levels are generated according to whether
        /// all of the barcode characters are read correctly. Not all decoders can report a confidence level.
        /// </summary>
        public double ConfidenceLevel
        {
            get { return _confidenceLevel; }
            set { _confidenceLevel = value; }
        }

        /// <summary>
        /// The second output character. For CodaBar for example, this is the start character.
        /// </summary>
        public char OutputChar2
        {
            get { return _outputChar2; }
            set { _outputChar2 = value; }
        }

        /// <summary>
        /// The first output character. For CodaBar for example, this is the stop character.
        /// </summary>
        public char OutputChar1
        {
            get { return _outputChar1; }
            set { _outputChar1 = value; }
        }

        /// <summary>
        /// The text that was decoded from the image.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeReport"/> class.
        /// </summary>
        public BarcodeReport()
        {
        }

        #region IEquatable<BarcodeReport> Members

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">
        /// Another object to compare to.
        /// </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public bool Equals(BarcodeReport other)
        {
            // Every field takes part in the comparison. Text uses string value equality, and the
            // confidence level uses exact double comparison.
            return other != null
                && _text == other._text
                && _outputChar1 == other._outputChar1
                && _outputChar2 == other._outputChar2
                && _confidenceLevel == other._confidenceLevel
                && _barcodeType == other._barcodeType;
        }
        #endregion IEquatable<BarcodeReport> Members

        #region Operators

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">
        /// Another object to compare to.
        /// </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            BarcodeReport other = (BarcodeReport)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // A null Text contributes 0 so that hashing does not throw. Every field compared in
            // Equals is also hashed, so equal reports share a hash.
            return (_text != null ? _text.GetHashCode() : 0) ^ _outputChar1.GetHashCode() ^ _outputChar2.GetHashCode() ^ _confidenceLevel.GetHashCode() ^ _barcodeType.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Only the text and the confidence level are printed. The confidence level is
            // formatted with the current culture, so the decimal separator varies.
            return "BarcodeReport: Text=" + _text + ", ConfidenceLevel=" + _confidenceLevel.ToString(CultureInfo.CurrentCulture);
        }

        #endregion Operators
    }

    /// <summary>
    /// Represents a single advanced processor to use in Data Matrix searches.
    /// </summary>
    [Serializable]
    public sealed class DataMatrixAdvancedOptions : IEquatable<DataMatrixAdvancedOptions>
    {
        DataMatrixAdvancedProcessing _type;

        double _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataMatrixAdvancedOptions"/> class.
        /// </summary>
        /// <param name="type">
        /// The type of options.
        /// </param>
        /// <param name="value">
        /// The value for the specified option type.
        /// </param>
        public DataMatrixAdvancedOptions(DataMatrixAdvancedProcessing type, double value)
        {
            _type = type;
            _value = value;
        }

        /// <summary>
        /// Gets or sets the type of the options which also indicates the type of processing to use.
        /// </summary>
        public DataMatrixAdvancedProcessing Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Gets or sets the value to use for the specified processing type.
        /// </summary>        
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #region IEquatable<DataMatrixAdvancedOptions> Members

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">
        /// An object to compare with this instance.
        /// </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public bool Equals(DataMatrixAdvancedOptions other)
        {
            // The values are compared as exact doubles, so values that differ by any rounding
            // error are not equal.
            return other != null
                && _type == other._type
                && _value == other._value;
        }
        #endregion IEquatable<DataMatrixAdvancedOptions> Members

        #region Operators

        /// <summary>
        /// Indicates whether this instance and a specified object are equal. This will return false
        /// if obj is null.
        /// </summary>
        /// <param name="obj">
        /// Another object to compare to.
        /// </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }

            DataMatrixAdvancedOptions other = (DataMatrixAdvancedOptions)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // Both fields that Equals compares are hashed, so equal options share a hash.
            return _type.GetHashCode() ^ _value.GetHashCode();
        }

        #endregion Operators
    }

    /// <summary>
    /// Represents the result of a PDF417 barcode search.
    /// </summary>
    [Serializable]
    public sealed class Pdf417Report
    {
        /// <summary>
        /// True when the decode produced binary data. This is stored separately from _binaryData
        /// and _stringData.
        /// </summary>
        bool _binary;

        /// <summary>
        /// Stored by reference. SetBinaryData keeps the caller's array, and GetBinaryData returns
        /// that same array.
        /// </summary>
        byte[] _binaryData;

        string _stringData;

        /// <summary>
        /// Created in the constructor and has no setter, so Corners is never null and callers fill
        /// it in place.
        /// </summary>
        Collection<PointContour> _corners;

        uint _errorsCorrected;

        uint _erasuresCorrected;

        uint _rows;

        uint _columns;

        /// <summary>
        /// Initializes a new instance of the <see cref="Pdf417Report"/> class.
        /// </summary>
        public Pdf417Report()
        {
            // The corners collection starts empty, so a new report has no corners until they are
            // added.
            _corners = new Collection<PointContour>();
        }

        /// <summary>
        /// The number of data columns in the barcode.
        /// </summary>
        /// <returns>
        /// The number of data columns in the barcode.
        /// </returns>
        [CLSCompliant(false)]
        public uint Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        /// <summary>
        /// The number of data rows in the barcode.
        /// </summary>
        [CLSCompliant(false)]
        public uint Rows
        {
            get { return _rows; }
            set { _rows = value; }
        }


        /// <summary>
        /// The number of erasures corrected while decoding the barcode.
        /// </summary>
        [CLSCompliant(false)]
        public uint ErasuresCorrected
        {
            get { return _erasuresCorrected; }
            set { _erasuresCorrected = value; }
        }

        /// <summary>
        /// The number of errors corrected while decoding the barcode.
        /// </summary>
        [CLSCompliant(false)]
        public uint ErrorsCorrected
        {
            get { return _errorsCorrected; }
            set { _errorsCorrected = value; }
        }

        /// <summary>
        /// The four corners (in order of: top left, top right, bottom left, bottom right) of a PDF417 barcode.
        /// </summary>
        /// <returns>
        /// The four corners of a PDF417 barcode.
        /// </returns>
        public Collection<PointContour> Corners
        {
            get { return _corners; }
        }

        /// <summary>
        /// The text of the written contents of the barcode.
        /// The string will only contain high ASCII text data in PDF417 barcodes.
        /// </summary>
        public string StringData
        { 
            get { return _stringData; }
            set { _stringData = value; }
        }

        /// <summary>
        /// The PDF417 binary data stream read from the barcode. The data stream contains binary data and is
        /// suitable for data values that are unsuccessfully interpreted by StringData.
        /// </summary>
        /// <returns>
        /// The PDF417 binary data stream read from the barcode.
        /// </returns>
        public byte[] GetBinaryData()
        {
            return _binaryData;
        }

        /// <summary>
        /// Sets the binary data for the report.
        /// </summary>
        public void SetBinaryData(byte[] binaryData)
        {
            _binaryData = binaryData;
        }

        /// <summary>
        /// Informs the user whether the decoding procedure resulted in binary data.
        /// </summary>
        public bool Binary
        {
            get { return _binary; }
            set { _binary = value; }
        }

        #region IEquatable<Pdf417Report> Members

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">
        /// A <see cref="Pdf417Report"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// true if other and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public bool Equals(Pdf417Report other)
        {
            // _binaryData is compared by content through ArraysEqual, not by reference.
            // The corners are compared through CollectionsEqual.
            return other != null
                && _binary == other._binary
                && Utilities.ArraysEqual(_binaryData, other._binaryData)
                && _stringData == other._stringData
                && Utilities.CollectionsEqual(_corners, other._corners)
                && _rows == other._rows
                && _columns == other._columns
                && _erasuresCorrected == other._erasuresCorrected
                && _errorsCorrected == other._errorsCorrected;
        }
        #endregion IEquatable<Pdf417Report> Members

        #region Operators

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">
        /// A <see cref="Pdf417Report"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            Pdf417Report other = (Pdf417Report)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash skips the binary data and the corners. This keeps it consistent with Equals
            // at the cost of more collisions.
            return _binary.GetHashCode() ^ (_stringData != null ? _stringData.GetHashCode() : 0) ^ _errorsCorrected.GetHashCode() ^ _erasuresCorrected.GetHashCode() ^ _rows.GetHashCode() ^ _columns.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // A null StringData is printed as an empty string.
            return "Pdf417Report: StringData=" + (_stringData != null ? _stringData : "");
        }

        #endregion Operators
    }

    /// <summary>
    /// Represents the options to pass in to setting the QR description.
    /// </summary>
    [Serializable]
    public sealed class QRDescriptionOptions
    {
        /// <summary>
        /// Every field can be AutoDetect. The parameterless constructor sets all four to AutoDetect
        /// through the constructor chain.
        /// </summary>
        QRDimension _dimension;

        QRPolarity _polarity;

        QRMirrorMode _mirrorMode;

        QRModelType _modelType;

        /// <summary>
        /// Initializes a new instance of the <see cref="QRDescriptionOptions"/> class.
        /// </summary>
        public QRDescriptionOptions() : this(QRDimension.AutoDetect)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="QRDescriptionOptions"/> class.
        /// </summary>
        /// <param name="dimension">
        /// The dimension of the barcode, or AutoDetect.
        /// </param>
        public QRDescriptionOptions(QRDimension dimension) : this(dimension, QRPolarity.AutoDetect)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QRDescriptionOptions"/> class.
        /// </summary>
        /// <param name="dimension">
        /// The dimension of the barcode, or AutoDetect.
        /// </param>
        /// <param name="polarity">
        /// The polarity of the code, or AutoDetect.
        /// </param>
        public QRDescriptionOptions(QRDimension dimension, QRPolarity polarity) : this(dimension, polarity, QRMirrorMode.AutoDetect)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QRDescriptionOptions"/> class.
        /// </summary>
        /// <param name="dimension">
        /// The dimension of the barcode, or AutoDetect.
        /// </param>
        /// <param name="polarity">
        /// The polarity of the code, or AutoDetect.
        /// </param>
        /// <param name="mirror">
        /// Whether the search should assume that the code may be mirrored, or AutoDetect.
        /// </param>
        public QRDescriptionOptions(QRDimension dimension, QRPolarity polarity, QRMirrorMode mirror) : this(dimension, polarity, mirror, QRModelType.AutoDetect)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QRDescriptionOptions"/> class.
        /// </summary>
        /// <param name="dimension">
        /// The dimension of the barcode, or AutoDetect.
        /// </param>
        /// <param name="polarity">
        /// The polarity of the code, or AutoDetect.
        /// </param>
        /// <param name="mirror">
        /// Whether the search should assume that the code may be mirrored, or AutoDetect.
        /// </param>
        /// <param name="modelType">
        /// The model of the QR Code or AutoDetect.
        /// </param>
        public QRDescriptionOptions(QRDimension dimension, QRPolarity polarity, QRMirrorMode mirror, QRModelType modelType)
        {
            // The values are stored as given. No combination of dimension, polarity, mirror mode
            // and model type is checked here.
            _dimension = dimension;
            _polarity = polarity;
            _mirrorMode = mirror;
            _modelType = modelType;
        }

        /// <summary>
        /// Specifies the type of QR Code search that you want to perform, Model 1 or Micro, or to
        /// allow Vision to automatically detect the QR Code model.
        /// </summary>
        public QRModelType ModelType 
        {
            get { return _modelType; }
            set { _modelType = value; }
        }

        /// <summary>
        /// Specifies whether the QR code you want to read is mirrored.
        /// </summary>
        public QRMirrorMode MirrorMode 
        {
            get { return _mirrorMode; }
            set { _mirrorMode = value; }
        }


        /// <summary>
        /// Specifies the image polarity of the barcode.
        /// </summary>
        public QRPolarity Polarity
        {
            get { return _polarity; }
            set { _polarity = value; }
        }


        /// <summary>
        /// Returns a <see cref="QRDimension"/> value representing the size of the barcode to search for.
        /// </summary>
        public QRDimension Dimensions
        {
            get { return _dimension; }
            set { _dimension = value; }
        }

        #region IEquatable<QRDescriptionOptions> Members

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">
        /// A <see cref="QRDescriptionOptions"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// true if other and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public bool Equals(QRDescriptionOptions other)
        {
            // All four options must match for two instances to be equal.
            return other != null
                && _dimension == other._dimension
                && _polarity == other._polarity
                && _mirrorMode == other._mirrorMode
                && _modelType == other._modelType;
        }
        #endregion IEquatable<QRDescriptionOptions> Members

        #region Operators

        /// <summary>
        /// Indicates whether this instance and a specified object are equal. This will return false
        /// if obj is null.
        /// </summary>
        /// <param name="obj">
        /// An object to compare to.
        /// </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }

            QRDescriptionOptions other = (QRDescriptionOptions)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // All four fields that Equals compares are hashed.
            return _dimension.GetHashCode() ^ _polarity.GetHashCode() ^ _mirrorMode.GetHashCode() ^ _modelType.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> representation of the current <see cref="QRDescriptionOptions"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that contains the dimension, polarity, mirror mode and model type.
        /// </returns>
        public override string ToString()
        {
            return "QRDescriptionOptions: Dimensions=" + _dimension.ToString() + ", Polarity=" + _polarity.ToString() + ", MirrorMode=" + _mirrorMode.ToString() + ", ModelType=" + _modelType.ToString();
        }

        #endregion Operators
    }

    /// <summary>
    /// Represents the options to pass in to setting the QR size.
    /// </summary>
    [Serializable]
    public sealed class QRSizeOptions
    {
        /// <summary>
        /// No check keeps _minSize at or below _maxSize, and the odd-number range described for the
        /// constructor is not enforced here.
        /// </summary>
        uint _minSize;

        uint _maxSize;

        /// <summary>
        /// Gets or sets the maximum expected size of the barcode.
        /// </summary>
        [CLSCompliant(false)]
        public uint MaximumSize
        {
            get { return _maxSize; }
            set { _maxSize = value; }
        }

        /// <summary>
        /// Gets or sets the minimum expected size of the barcode.
        /// </summary>
        [CLSCompliant(false)]
        public uint MinimumSize
        {
            get { return _minSize; }
            set { _minSize = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QRSizeOptions"/> class using default values.
        /// </summary>
        public QRSizeOptions() : this(3, 7)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QRSizeOptions"/> class.
        /// </summary>
        /// <param name="minimumSize">
        /// The minimum expected size of the barcode in number of modulues, or 1 cell on each side. The value parameter
        /// must be an odd number between 3 and 149 for standard Model 1 symbols, and between 3 and 17 for Micro QR symbols.
        /// </param>
        /// <param name="maximumSize">
        /// The maximum expected size of the barcode in number of modulues, or 1 cell on each side. The value parameter
        /// must be an odd number between 3 and 149 for standard Model 1 symbols, and between 3 and 17 for Micro QR symbols.
        /// </param>
        [CLSCompliant(false)]
        public QRSizeOptions(uint minimumSize, uint maximumSize)
        {
            // The values are stored without validation, so an even value or a minimum above the
            // maximum is kept as given.
            _minSize = minimumSize;
            _maxSize = maximumSize;
        }

        #region IEquatable<QRSizeOptions> Members

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">
        /// A <see cref="QRSizeOptions"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// true if other and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public bool Equals(QRSizeOptions other)
        {
            return other != null
                && _minSize == other._minSize
                && _maxSize == other._maxSize;
        }
        #endregion IEquatable<QRSizeOptions> Members

        #region Operators

        /// <summary>
        /// Indicates whether this instance and a specified object are equal. This will return false
        /// if obj is null.
        /// </summary>
        /// <param name="obj">
        /// An object to compare to.
        /// </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }

            QRSizeOptions other = (QRSizeOptions)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Both fields are hashed. Swapping the minimum and maximum gives the same hash but
            // unequal objects.
            return _minSize.GetHashCode() ^ _maxSize.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> representation of the current <see cref="QRSizeOptions"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that contains the minimum size and maximum size levels.
        /// </returns>
        public override string ToString()
        {
            // uint values are converted without a culture argument when concatenated.
            return "QRSizeOptions: MinimumSize=" + _minSize + ", MaximumSize=" + _maxSize;
        }

        #endregion Operators
    }

    /// <summary>
    /// Represents the options to pass in to search QR barcodes.
    /// </summary>
    [Serializable]
    public sealed class QRSearchOptions
    {
        /// <summary>
        /// The parameterless constructor sets the rotation mode to Unlimited. The other enum
        /// options default to AutoDetect through the constructor chain.
        /// </summary>
        QRRotationMode _rotationMode;

        bool _skipLocation;

        uint _edgeThreshold;

        QRDemodulationMode _demodulationMode;

        QRCellSampleSize _cellSampleSize;

        QRCellFilterMode _cellFilterMode;

        uint _skewDegreesAllowed;

        /// <summary>
        /// Initializes a new instance of the <see cref="QRSearchOptions"/> class.
        /// </summary>
        public QRSearchOptions() : this(QRRotationMode.Unlimited)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QRSearchOptions"/> class.
        /// </summary>
        /// <param name="rotationMode">
        /// Indicates whether the rectangular barcode is placed at any arbitrary angle.
        /// </param>
        public QRSearchOptions(QRRotationMode rotationMode) : this(rotationMode, QRDemodulationMode.AutoDetect)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QRSearchOptions"/> class.
        /// </summary>
        /// <param name="rotationMode">
        /// Indicates whether the rectangular barcode is placed at any arbitrary angle.
        /// </param>
        /// <param name="demodulationMode">
        /// Specifies whether the barcode bits are represented by dark to light transitions.
        /// </param>
        public QRSearchOptions(QRRotationMode rotationMode, QRDemodulationMode demodulationMode) : this(rotationMode, demodulationMode, QRCellSampleSize.AutoDetect)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QRSearchOptions"/> class.
        /// </summary>
        /// <param name="rotationMode">
        /// Indicates whether the rectangular barcode is placed at any arbitrary angle.
        /// </param>
        /// <param name="demodulationMode">
        /// Specifies whether the barcode bits are represented by dark to light transitions.
        /// </param>
        /// <param name="cellSampleSize">
        /// Indicates whether Vision calculates the best value to use or specifies the sample size used while
        /// sampling each module, or cell, of the QR Code.
        /// </param>
        public QRSearchOptions(QRRotationMode rotationMode, QRDemodulationMode demodulationMode, QRCellSampleSize cellSampleSize) : this(rotationMode, demodulationMode, cellSampleSize, QRCellFilterMode.AutoDetect)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QRSearchOptions"/> class.
        /// </summary>
        /// <param name="rotationMode">
        /// Indicates whether the rectangular barcode is placed at any arbitrary angle.
        /// </param>
        /// <param name="demodulationMode">
        /// Specifies whether the barcode bits are represented by dark to light transitions.
        /// </param>
        /// <param name="cellSampleSize">
        /// Indicates whether Vision calculates the best value to use or specifies the sample size used while
        /// sampling each module, or cell, of the QR Code.
        /// </param>
        /// <param name="cellFilterMode">
        /// Specifies whether Vision should apply a Median filter before or filter along with sampling each module,
        /// or cell, of the QR Code.
        /// </param>
        public QRSearchOptions(QRRotationMode rotationMode, QRDemodulationMode demodulationMode, QRCellSampleSize cellSampleSize, QRCellFilterMode cellFilterMode)
        {
            _rotationMode = rotationMode;
            _demodulationMode = demodulationMode;
            _cellSampleSize = cellSampleSize;
            _cellFilterMode = cellFilterMode;
            // These three options cannot be given to any constructor. Every instance starts with
            // location search on, an edge threshold of 30 and 5 degrees of allowed skew, until the
            // properties are set.
            _skipLocation = false;
            _edgeThreshold = 30;
            _skewDegreesAllowed = 5;
        }

        /// <summary>
        /// Gets or sets the amount of skew, in degrees, allowed in the barcode.
        /// </summary>
        [CLSCompliant(false)]
        public uint SkewDegreesAllowed
        {
            get { return _skewDegreesAllowed; }
            set { _skewDegreesAllowed = value; }
        }

        /// <summary>
        /// Specifies the filter mode to use while sampling each module of the QR code.
        /// </summary>  
        public QRCellFilterMode CellFilterMode
        {
            get { return _cellFilterMode; }
            set { _cellFilterMode = value; }
        }

        /// <summary>
        /// Specifies the size of each sample. Vision samples each module of a QR Code to determine whether
        /// the module is light or dark. If you know the size of the code, specify this information with the
        /// enumerated value to help Vision sample the correct size modules.
        /// </summary>
        public QRCellSampleSize CellSampleSize
        {
            get { return _cellSampleSize; }
            set { _cellSampleSize = value; }
        }

        /// <summary>
        /// Specifies whether the barcode bits are represented by dark to light transitions. Vision determines
        /// the Barcode version (size) and location from the finder pattern.
        /// </summary>
        public QRDemodulationMode DemodulationMode
        {
            get { return _demodulationMode; }
            set { _demodulationMode = value; }
        }


        /// <summary>
        /// Gets the minimum expected contrast of a barcode. If the edge strength
        /// is lower than the threshold, Vision does not detect the barcode. To make
        /// Vision detect barcodes with a smaller contrast, you can specify a
        /// lower value for edge threshold.
        /// </summary>
        [CLSCompliant(false)]
        public uint EdgeThreshold
        {
            get { return _edgeThreshold; }
            set { _edgeThreshold = value; }
        }

        /// <summary>
        /// Gets whether to skip the detection of the barcode location in the image,
        /// and instead assume it is the whole image.
        /// </summary>
        public bool SkipLocation
        {
            get { return _skipLocation; }
            set { _skipLocation = value; }
        }


        /// <summary>
        /// Determines if the barcode is rotated in the image, and how many rotations to try.
        /// </summary>
        public QRRotationMode RotationMode
        {
            get { return _rotationMode; }
            set { _rotationMode = value; }
        }

        #region IEquatable<QRSearchOptions> Members

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">
        /// A <see cref="QRSearchOptions"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// true if other and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public bool Equals(QRSearchOptions other)
        {
            // All seven fields must match, including the three that are fixed at construction and
            // only changed through setters.
            return other != null
                && _rotationMode == other._rotationMode
                && _skipLocation == other._skipLocation
                && _edgeThreshold == other._edgeThreshold
                && _demodulationMode == other._demodulationMode
                && _cellSampleSize == other._cellSampleSize
                && _cellFilterMode == other._cellFilterMode
                && _skewDegreesAllowed == other._skewDegreesAllowed;
        }
        #endregion IEquatable<QRSearchOptions> Members

        #region Operators

        /// <summary>
        /// Indicates whether this instance and a specified object are equal. This will return false
        /// if obj is null.
        /// </summary>
        /// <param name="obj">
        /// An object to compare to.
        /// </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            QRSearchOptions other = (QRSearchOptions)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
           // Every field that Equals compares is hashed, so equal options share a hash.
           return _rotationMode.GetHashCode() ^ _skipLocation.GetHashCode() ^ _edgeThreshold.GetHashCode() ^
               _demodulationMode.GetHashCode() ^ _cellSampleSize.GetHashCode() ^ _cellFilterMode.GetHashCode() ^ _skewDegreesAllowed.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> representation of the current <see cref="QRSearchOptions"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that contains the rotation mode, demodulation mode set,
        /// and cell sample size.
        /// </returns>
        public override string ToString()
        {
            // Only three of the seven options are printed, so two unequal instances can print the
            // same text.
            return "QRSearchOptions: RotationMode=" + _rotationMode.ToString() + ", DemodulationMode=" + _demodulationMode.ToString() + ", CellSampleSize=" + _cellSampleSize.ToString();
        }

        #endregion Operators
    }

    /// <summary>
    /// Represents the analyzed QR code data token.
    /// </summary>
    [Serializable]
    public sealed class QRDataToken
    {
        /// <summary>
        /// One segment of the decoded stream: its mode, a mode-specific value and its raw bytes.
        /// </summary>
        QRStreamMode _mode;

        uint _modeData;

        /// <summary>
        /// Stored by reference. SetData keeps the caller's array and GetData returns it, so both
        /// sides share later changes.
        /// </summary>
        byte[] _data;

        /// <summary>
        /// Initializes a new instance of the <see cref="QRDataToken"/> class.
        /// </summary>
        public QRDataToken()
        {
        }

        /// <summary>
        /// This function will return the in data array.
        /// </summary>
        public byte[] GetData()
        {
            return _data;
        }

        /// <summary>
        /// Used to set the token data.
        /// </summary>
        public void SetData(byte[] data)
        {
            _data = data;
        }    

        /// <summary>
        /// Gets or sets the mode specific data.
        /// </summary>
        [CLSCompliant(false)]
        public uint ModeData
        {
            get { return _modeData; }
            set { _modeData = value; }
        }

        /// <summary>
        /// Gets or sets the mode this token represents.
        /// </summary>
        public QRStreamMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }


        #region IEquatable<QRDataToken> Members

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">
        /// A <see cref="QRDataToken"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// true if other and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public bool Equals(QRDataToken other)
        {
            // The data is compared by content through ArraysEqual, not by reference.
            return other != null
                && _mode == other._mode
                && _modeData == other._modeData
                && Utilities.ArraysEqual(_data, other._data);
        }
        #endregion IEquatable<QRDataToken> Members

        #region Operators

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">
        /// A <see cref="QRDataToken"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            QRDataToken other = (QRDataToken)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // Only the data length is hashed, not its bytes. Tokens whose data has the same length
            // but different bytes get the same hash, and a null array counts as length 0.
            return _mode.GetHashCode() ^ _modeData.GetHashCode() ^ (_data != null ? _data.Length : 0).GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return "QRDataToken: Mode=" + _mode.ToString();
        }

        #endregion Operators
    }

    /// <summary>
    /// Represents the result of a QR search. QR reader provides enhanced supoort for
    /// GS1 DataBar Expanded formatted test data. See Application Notes in the help file for
    /// more details.
    /// </summary>
    [Serializable]
    public sealed class QRReport
    {
        bool _found;

        byte[] _data;

        /// <summary>
        /// Created in the constructor and has no setter, so Corners is never null.
        /// </summary>
        Collection<PointContour> _corners;

        /// <summary>
        /// Starts as an empty collection. The internal setter rejects null, so TokenizedData is
        /// never null and GetHashCode can read its Count safely.
        /// </summary>
        Collection<QRDataToken> _tokenizedData;

        uint _errorsCorrected;

        uint _dimensions;

        uint _version;

        QRModelType _modelType;

        QRStreamMode _streamMode;

        QRPolarity _matrixPolarity;

        bool _mirrored;

        uint _appendStreamPosition;

        uint _appendStreamSize;

        int _firstEan128ApplicationId;

        int _firstEciDesignator;

        uint _appendStreamIdentifier;

        uint _minimumEdgeStrength;

        QRDemodulationMode _demodulationMode;

        QRCellSampleSize _cellSampleSize;

        QRCellFilterMode _cellFilterMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="QRReport"/> class.
        /// </summary>
        public QRReport()
        {
            // Both collections are created before any use, because GetHashCode reads their Count
            // without a null check.
            _corners = new Collection<PointContour>();
            _tokenizedData = new Collection<QRDataToken>();
        }

        /// <summary>
        /// The Cell Filter Mode used, or Autodetect.
        /// </summary>
        public QRCellFilterMode CellFilterMode
        {
            get { return _cellFilterMode; }
            set { _cellFilterMode = value; }
        }

        /// <summary>
        /// The cell sample size used, or Autodetect.
        /// </summary>
        public QRCellSampleSize CellSampleSize
        {
            get { return _cellSampleSize; }
            set { _cellSampleSize = value; }
        }

        /// <summary>
        /// The Demodulation Mode used, or Autodetect.
        /// </summary>
        public QRDemodulationMode DemodulationMode
        {
            get { return _demodulationMode; }
            set { _demodulationMode = value; }
        }

        /// <summary>
        /// The minimum edge strength required.
        /// If the edge strength is lower than the value, Vision does not detect the code.
        /// </summary>
        [CLSCompliant(false)]
        public uint MinimumEdgeStrength
        {
            get { return _minimumEdgeStrength; }
            set { _minimumEdgeStrength = value; }
        }

        /// <summary>
        /// This value indicates the sequence number of one Code structured append symbol.
        /// If a structured append sequence was not detected in the barcode data, this value will be FF.
        /// </summary>
        [CLSCompliant(false)]
        public uint AppendStreamIdentifier
        {
            get { return _appendStreamIdentifier; }
            set { _appendStreamIdentifier = value; }
        }
        /// <summary>
        /// Gets a single ECI designator for the first ECI contained within the symbol, -1 if an ECI is not found.
        /// </summary>
        public int FirstEciDesignator
        {
            get { return _firstEciDesignator; }
            set { _firstEciDesignator = value; }
        }

        /// <summary>
        /// The identifier of the first Ean128 symbol used in the report.
        /// </summary>
        public int FirstEan128ApplicationId
        {
            get { return _firstEan128ApplicationId; }
            set { _firstEan128ApplicationId = value; }
        }

        /// <summary>
        /// Gets the size of the append sequence.
        /// </summary>
        [CLSCompliant(false)]
        public uint AppendStreamSize
        {
            get { return _appendStreamSize; }
            set { _appendStreamSize = value; }
        }

        /// <summary>
        /// Gets the stream position of a given symbol in a stream of sequential symbols.
        /// </summary>
        [CLSCompliant(false)]
        public uint AppendStreamPosition
        {
            get { return _appendStreamPosition; }
            set { _appendStreamPosition = value; }
        }

        /// <summary>
        /// Whether the barcode was mirrored.
        /// </summary>
        public bool Mirrored
        {
            get { return _mirrored; }
            set { _mirrored = value; }
        }

        /// <summary>
        /// Describes the matrix of this barcode.
        /// </summary>
        public QRPolarity MatrixPolarity
        {
            get { return _matrixPolarity; }
            set { _matrixPolarity = value; }
        }

        /// <summary>
        /// Describes how the data was encoded.
        /// </summary>
        public QRStreamMode StreamMode
        {
            get { return _streamMode; }
            set { _streamMode = value; }
        }

        /// <summary>
        /// Returns a value indicating whether the 2D Barcode conforms to standard(Model 1) or micro(Micro) QR symbol.
        /// </summary>
        public QRModelType ModelType
        {
            get { return _modelType; }
            set { _modelType = value; }
        }

        /// <summary>
        /// Gets the version of the 2D Barcode. The QR Code allows up to 40 versions of Model 1 QR symbols and 4 versions of Micro QR symbols. 
        /// Each version indicates the size of the barcode.
        /// </summary>
        [CLSCompliant(false)]
        public uint Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Gets the number of rows and columns in the barcode.
        /// </summary>
        [CLSCompliant(false)]
        public uint Dimensions
        {
            get { return _dimensions; }
            set { _dimensions = value; }
        }

        /// <summary>
        /// Gets the number of errors which were corrected while reading the barcode.
        /// </summary>
        [CLSCompliant(false)]
        public uint ErrorsCorrected
        {
            get { return _errorsCorrected; }
            set { _errorsCorrected = value; }
        }

        /// <summary>
        /// The analyzed QR data tokens.
        /// </summary>
        public Collection<QRDataToken> TokenizedData
        {
            get { return _tokenizedData; }
            internal set
            {
                // Null is rejected so that the never-null rule from the constructor still holds
                // after replacement.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _tokenizedData = value;
            }
        }

        /// <summary>
        /// Gets the four corners of the 2D Barcode.
        /// </summary>
        public Collection<PointContour> Corners
        {
            get { return _corners; }
        }

        /// <summary>
        /// This function will return the out data array.
        /// </summary>
        /// <returns>
        /// This value contains the binary data that was decoded from the QR Code.
        /// </returns>
        public byte[] GetData()
        {
            return _data;
        }

        /// <summary>
        /// Sets the data of the report.
        /// </summary>
        /// <param name="data">
        /// A list of binary data to set.
        /// </param>
        public void SetData(byte[] data)
        {
            _data = data;
        }

        /// <summary>
        /// Whether the barcode was found.
        /// </summary>
        public bool Found
        {
            get { return _found; }
            set { _found = value; }
        }

        #region IEquatable<QRReport> Members

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="other">
        /// A <see cref="QRReport"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// true if other and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public bool Equals(QRReport other)
        {
            // The data and token collections are compared by content. This is a field-by-field
            // check across every stored value.
            return other != null
                && _found == other._found
                && Utilities.ArraysEqual(_data, other._data)
                && Utilities.CollectionsEqual(_corners, other._corners)
                && Utilities.CollectionsEqual(_tokenizedData, other._tokenizedData)
                && _errorsCorrected == other._errorsCorrected
                && _dimensions == other._dimensions
                && _version == other._version
                && _modelType == other._modelType
                && _streamMode == other._streamMode
                && _matrixPolarity == other._matrixPolarity
                && _mirrored == other._mirrored
                && _appendStreamPosition == other._appendStreamPosition
                && _appendStreamSize == other._appendStreamSize
                && _firstEan128ApplicationId == other._firstEan128ApplicationId
                && _firstEciDesignator == other._firstEciDesignator
                && _appendStreamIdentifier == other._appendStreamIdentifier
                && _minimumEdgeStrength == other._minimumEdgeStrength
                && _demodulationMode == other._demodulationMode
                && _cellSampleSize == other._cellSampleSize
                && _cellFilterMode == other._cellFilterMode;
        }
        #endregion IEquatable<QRReport> Members

        #region Operators

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">
        /// A <see cref="QRReport"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            QRReport other = (QRReport)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // Arrays and collections contribute only their lengths, not their contents, which
            // keeps the hash consistent with the content comparison in Equals.
            return _found.GetHashCode() ^ (_data != null ? _data.Length : 0).GetHashCode() ^ _corners.Count.GetHashCode() ^ _tokenizedData.Count.GetHashCode() ^ _errorsCorrected.GetHashCode() ^ _dimensions.GetHashCode() ^ _version.GetHashCode()
                ^ _modelType.GetHashCode() ^ _streamMode.GetHashCode() ^ _matrixPolarity.GetHashCode() ^ _mirrored.GetHashCode()
                ^ _appendStreamPosition.GetHashCode() ^ _appendStreamSize.GetHashCode() ^ _firstEan128ApplicationId.GetHashCode() ^ _firstEciDesignator.GetHashCode()
                ^ _appendStreamIdentifier.GetHashCode() ^ _minimumEdgeStrength.GetHashCode() ^ _demodulationMode.GetHashCode() ^ _cellSampleSize.GetHashCode() ^ _cellFilterMode.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Only the Found flag is printed.
            return "QRReport: Found=" + _found.ToString();
        }

        #endregion Operators
    }
}
