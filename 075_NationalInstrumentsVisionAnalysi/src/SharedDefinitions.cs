using System;
using System.Globalization;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Size and bounding rectangle of one read character. Equality and hashing follow the current
    /// field values, so an instance must not change while it serves as a key in a hash-based
    /// collection.
    /// </summary>
    [Serializable]
    public sealed class CharacterStatistics : IEquatable<CharacterStatistics>
    {
        private RectangleContour _boundingRect;
        private int _characterSize;

        /// <summary>
        /// Constructs a new instance of the CharacterStatistics class.
        /// </summary>
        public CharacterStatistics()
        {
            // The rectangle starts non-null and the setter rejects null, so Equals, GetHashCode
            // and ToString use it without a null check.
            _boundingRect = new RectangleContour();
        }

        /// <summary>
        /// Gets or sets the size of the character.
        /// </summary>
        /// <value>The size of the character.</value>
        public int CharacterSize
        {
            get
            {
                return _characterSize;
            }
            set
            {
                _characterSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the bounding rectangle of the character.
        /// </summary>
        /// <value>The bounding rectangle of the character.</value>
        public RectangleContour BoundingRectangle
        {
            get
            {
                return _boundingRect;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _boundingRect = value;
            }
        }

        #region IEquatable<CharacterStatistics> Members

        /// <summary>
        /// Determines whether the specified CharacterStatistics is equal to the current CharacterStatistics.
        /// </summary>
        /// <param name="other">
        /// The CharacterStatistics to compare with the current CharacterStatistics.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified CharacterStatistics is equal to the current CharacterStatistics; 
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(CharacterStatistics other)
        {
            // Object.Equals defers to RectangleContour's own equality for the rectangle.
            return (other != null) && Object.Equals(_boundingRect, other._boundingRect) && _characterSize.Equals(other._characterSize);
        }

        #endregion

        #region IEquatable overrides

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to the
        /// current <see cref="NationalInstruments.Vision.Analysis.CharacterStatistics" />.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="NationalInstruments.Vision.Analysis.CharacterStatistics" /> to compare
        ///  with the current <see cref="NationalInstruments.Vision.Analysis.CharacterStatistics" />.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="System.Object" /> is equal to the current
        /// <see cref="NationalInstruments.Vision.Analysis.CharacterStatistics" />; otherwise,
        /// <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The exact type check guards the cast below, so the cast cannot throw.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            CharacterStatistics other = (CharacterStatistics)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="NationalInstruments.Vision.Analysis.CharacterStatistics" />.
        /// </returns>
        public override int GetHashCode()
        {
            // The parts are combined by XOR. If the rectangle hashes to 12 and the size is 12, the
            // result is 12 ^ 12 = 0, so different fields can collide. Equal objects still always
            // hash alike.
            return _boundingRect.GetHashCode() ^
                   _characterSize.GetHashCode();
        }

        #endregion

        #region Operator overrides

        /// <summary>
        /// Returns a string that represents the current <see cref="NationalInstruments.Vision.Analysis.CharacterStatistics" />.
        /// </summary>
        /// <returns>
        /// A string that represents the current <see cref="NationalInstruments.Vision.Analysis.CharacterStatistics" />.
        /// </returns>
        public override string ToString()
        {
            return "CharacterStatistics: " +
                "BoundingRectangle=" + _boundingRect + ", " +
                   "CharacterSize=" + _characterSize.ToString(CultureInfo.CurrentCulture);
        }

        #endregion
    }

    /// <summary>
    /// The result for one character: its value, both scores, the verification flag, the threshold
    /// range and the statistics.
    /// </summary>
    [Serializable]
    public sealed class CharacterReport : IEquatable<CharacterReport>
    {
        /// <summary>
        /// This may be null, because the constructor leaves it unset and the setter accepts null.
        /// Equals compares it with string ==, which handles null, and GetHashCode maps null to 0.
        /// </summary>
        private string _characterValue;
        private int _classificationScore;
        private int _verificationScore;
        private bool _verified;
        private Range _thresholdRange;
        private CharacterStatistics _characterStatistics;

        /// <summary>
        /// Constructs a new instance of the CharacterReport class.
        /// </summary>
        public CharacterReport()
        {
            // ThresholdRange and CharacterStatistics start non-null and their setters reject null,
            // which GetHashCode relies on.
            _thresholdRange = new Range();
            _characterStatistics = new CharacterStatistics();
        }

        /// <summary>
        /// Gets or sets the character statistics.
        /// </summary>
        /// <value>The character statistics.</value>
        public CharacterStatistics CharacterStatistics
        {
            get
            {
                return _characterStatistics;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _characterStatistics = value;
            }
        }

        /// <summary>
        /// Gets or sets the threshold range.
        /// </summary>
        /// <value>The threshold range.</value>
        public Range ThresholdRange
        {
            get
            {
                return _thresholdRange;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _thresholdRange = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the character has been verified.
        /// </summary>
        /// <value><c>true</c> if the character has been verified; <c>false</c>, otherwise.</value>
        public bool Verified
        {
            get
            {
                return _verified;
            }
            set
            {
                _verified = value;
            }
        }

        /// <summary>
        /// Gets or sets the verification score.
        /// </summary>
        /// <value>The verification score.</value>
        public int VerificationScore
        {
            get
            {
                return _verificationScore;
            }
            set
            {
                _verificationScore = value;
            }
        }

        /// <summary>
        /// Gets or sets the classification score.
        /// </summary>
        /// <value>The classification score.</value>
        public int ClassificationScore
        {
            get
            {
                return _classificationScore;
            }
            set
            {
                _classificationScore = value;
            }
        }

        /// <summary>
        /// Gets or sets the character value.
        /// </summary>
        /// <value>The character value.</value>
        public String CharacterValue
        {
            get
            {
                return _characterValue;
            }
            set
            {
                _characterValue = value;
            }
        }

        #region IEquatable<CharacterReport> Members

        /// <summary>
        /// Determines whether the specified CharacterReport is equal to the current CharacterReport.
        /// </summary>
        /// <param name="other">
        /// The CharacterReport to compare with the current CharacterReport.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified CharacterReport is equal to the current CharacterReport; 
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(CharacterReport other)
        {
            // Range and CharacterStatistics are compared with object.Equals, so their own Equals
            // overrides decide.
            return (other != null) &&
                  (_characterValue == other._characterValue) &&
                  (_classificationScore == other._classificationScore) &&
                  (_verificationScore == other._verificationScore) &&
                  (_verified == other._verified) &&
                  (object.Equals(_thresholdRange, other._thresholdRange)) &&
                  (object.Equals(_characterStatistics, other._characterStatistics));
        }

        #endregion

        #region IEquatable overrides

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to the
        /// current <see cref="NationalInstruments.Vision.Analysis.CharacterReport" />.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="NationalInstruments.Vision.Analysis.CharacterReport" /> to compare
        ///  with the current <see cref="NationalInstruments.Vision.Analysis.CharacterReport" />.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="System.Object" /> is equal to the current
        /// <see cref="NationalInstruments.Vision.Analysis.CharacterReport" />; otherwise,
        /// <b>false</b>.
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

            CharacterReport other = (CharacterReport)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="NationalInstruments.Vision.Analysis.CharacterReport" />.
        /// </returns>
        public override int GetHashCode()
        {
            // With XOR, matching fields cancel. Classification and verification scores of 7 and 7
            // contribute 7 ^ 7 = 0, the same as 0 and 0, and swapping the two scores leaves the
            // hash unchanged.
            return (_characterValue == null ? 0 : _characterValue.GetHashCode()) ^
                _classificationScore.GetHashCode() ^
                _verificationScore.GetHashCode() ^
                _verified.GetHashCode() ^
                _thresholdRange.GetHashCode() ^
                _characterStatistics.GetHashCode();
        }

        #endregion

        #region Operator overrides

        /// <summary>
        /// Returns a string that represents the current <see cref="NationalInstruments.Vision.Analysis.CharacterReport" />.
        /// </summary>
        /// <returns>
        /// A string that represents the current <see cref="NationalInstruments.Vision.Analysis.CharacterReport" />.
        /// </returns>
        public override string ToString()
        {
            // A null CharacterValue prints as an empty string here.
            return "CharacterReport: " +
                   "CharacterValue=" + _characterValue + ", " +
                   "ClassificationScore=" + _classificationScore.ToString(CultureInfo.CurrentCulture) + ", " +
                   "VerificationScore=" + _verificationScore.ToString(CultureInfo.CurrentCulture);
        }

        #endregion
    }

    /// <summary>
    /// The result of one read: the full string, one report per character, and the Roi around them.
    /// The report owns that Roi and disposes it.
    /// </summary>
    public sealed class ReadTextReport : IDisposable, IEquatable<ReadTextReport>
    {
        private string _readString;
        private Collection<CharacterReport> _characterReports;
        private Roi _roiBoundingCharacters;
        /// <summary>
        /// A private lock object, so Dispose serializes on something outside callers' reach rather
        /// than on this.
        /// </summary>
        private Object _disposeLock = new object();

        // Constructor methods

        /// <summary>
        /// Constructs a new instance of the ReadTextReport class.
        /// </summary>
        public ReadTextReport()
        {
            _readString = String.Empty;
            _characterReports = new Collection<CharacterReport>();
            // The Roi is non-null from construction, and the setter rejects null, so Dispose can
            // call it unconditionally.
            _roiBoundingCharacters = new Roi();
        }

        /// <summary>
        /// Gets or sets the roi bounding characters.
        /// </summary>
        /// <value>The roi bounding characters.</value>
        public Roi RoiBoundingCharacters
        {
            get
            {
                return _roiBoundingCharacters;
            }
            // Replacing the Roi does not dispose the previous one. Dispose releases only the Roi
            // held at the time it runs.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _roiBoundingCharacters = value;
            }
        }

        /// <summary>
        /// Gets a collection containing the character reports contained in this instance.
        /// </summary>
        public Collection<CharacterReport> CharacterReports
        {
            get
            {
                // The collection is returned directly, so callers add or remove reports in place.
                return _characterReports;
            }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _characterReports = value;
            }
        }

        /// <summary>
        /// Gets or sets the contents of the report.
        /// </summary>
        public string ReadString
        {
            get
            {
                return _readString;
            }
            set
            {
                _readString = value;
            }
        }

        // Dispose Pattern

        /// <summary>
        /// Releases resources used by the <see cref="NationalInstruments.Vision.Analysis.ReadTextReport" />.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released the Roi, so the finalizer is suppressed.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            lock (_disposeLock)
            {
                // Only an explicit Dispose releases the Roi. From the finalizer, managed objects
                // may already be finalized and must not be touched.
                if (disposing)
                {
                    _roiBoundingCharacters.Dispose();
                }
            }
        }

        ~ReadTextReport()
        {
            Dispose(false);
        }

        #region IEquatable<ReadTextReport> Members

        /// <summary>
        /// Determines whether the specified ReadTextReport is equal to the current ReadTextReport.
        /// </summary>
        /// <param name="other">
        /// The ReadTextReport to compare with the current ReadTextReport.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified ReadTextReport is equal to the current ReadTextReport; 
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ReadTextReport other)
        {
            return (other != null) && (_readString == other._readString) &&
                   Object.Equals(_characterReports, other._characterReports) &&
                   Object.Equals(_roiBoundingCharacters, other._roiBoundingCharacters);
        }

        #endregion

        #region IEquatable overrides

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to the
        /// current <see cref="NationalInstruments.Vision.Analysis.ReadTextReport" />.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="NationalInstruments.Vision.Analysis.ReadTextReport" /> to compare
        ///  with the current <see cref="NationalInstruments.Vision.Analysis.ReadTextReport" />.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="System.Object" /> is equal to the current
        /// <see cref="NationalInstruments.Vision.Analysis.ReadTextReport" />; otherwise,
        /// <b>false</b>.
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

            ReadTextReport other = (ReadTextReport)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="NationalInstruments.Vision.Analysis.ReadTextReport" />.
        /// </returns>
        public override int GetHashCode()
        {
            return (_readString == null ? 0 : _readString.GetHashCode()) ^
                _characterReports.GetHashCode() ^
                _roiBoundingCharacters.GetHashCode();
        }

        #endregion

        #region Operator overrides

        /// <summary>
        /// Returns a string that represents the current <see cref="NationalInstruments.Vision.Analysis.ReadTextReport" />.
        /// </summary>
        /// <returns>
        /// A string that represents the current <see cref="NationalInstruments.Vision.Analysis.ReadTextReport" />.
        /// </returns>
        public override string ToString()
        {
            return "ReadTextReport: " +
                "ReadString=" + _readString;
        }
        #endregion

    }
    /// <summary>
    /// Same as ReadTextReport, plus the number of text lines detected, which also takes part in
    /// equality and hashing.
    /// </summary>
    public sealed class ReadTextReport2 : IDisposable, IEquatable<ReadTextReport2>
    {
        private string _readString;
        private Collection<CharacterReport> _characterReports;
        private Roi _roiBoundingCharacters;
        private int _numberOflinesDetected;
        private Object _disposeLock = new object();

        // Constructor methods

        /// <summary>
        /// Constructs a new instance of the ReadTextReport2 class.
        /// </summary>
        public ReadTextReport2()
        {
            _readString = String.Empty;
            _characterReports = new Collection<CharacterReport>();
            _roiBoundingCharacters = new Roi();
            // The line count is zero until the reader sets it.
            _numberOflinesDetected = 0;
        }

        /// <summary>
        /// Gets or sets the roi bounding characters.
        /// </summary>
        /// <value>The roi bounding characters.</value>
        public Roi RoiBoundingCharacters
        {
            get
            {
                return _roiBoundingCharacters;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _roiBoundingCharacters = value;
            }
        }

        /// <summary>
        /// Gets a collection containing the character reports contained in this instance.
        /// </summary>
        public Collection<CharacterReport> CharacterReports
        {
            get
            {
                return _characterReports;
            }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _characterReports = value;
            }
        }

        /// <summary>
        /// Gets or sets the contents of the report.
        /// </summary>
        public string ReadString
        {
            get
            {
                return _readString;
            }
            set
            {
                _readString = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of lines detected.
        /// </summary>
        public int NumberOflinesDetected
        {
            get
            {
                return _numberOflinesDetected;
            }
            set
            {
                _numberOflinesDetected = value;
            }
        }

        // Dispose Pattern

        /// <summary>
        /// Releases resources used by the <see cref="NationalInstruments.Vision.Analysis.ReadTextReport2" />.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            lock (_disposeLock)
            {
                // As in ReadTextReport, the Roi is released only on an explicit Dispose, never
                // from the finalizer.
                if (disposing)
                {
                    _roiBoundingCharacters.Dispose();
                }
            }
        }

        ~ReadTextReport2()
        {
            Dispose(false);
        }

        #region IEquatable<ReadTextReport2> Members

        /// <summary>
        /// Determines whether the specified ReadTextReport2 is equal to the current ReadTextReport2.
        /// </summary>
        /// <param name="other">
        /// The ReadTextReport2 to compare with the current ReadTextReport2.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified ReadTextReport2 is equal to the current ReadTextReport2; 
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ReadTextReport2 other)
        {
            return (other != null) && (_readString == other._readString) &&
                   Object.Equals(_characterReports, other._characterReports) &&
                   Object.Equals(_roiBoundingCharacters, other._roiBoundingCharacters) &&
                   (_numberOflinesDetected == other._numberOflinesDetected);
        }

        #endregion

        #region IEquatable overrides

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to the
        /// current <see cref="NationalInstruments.Vision.Analysis.ReadTextReport2" />.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="NationalInstruments.Vision.Analysis.ReadTextReport2" /> to compare
        ///  with the current <see cref="NationalInstruments.Vision.Analysis.ReadTextReport2" />.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="System.Object" /> is equal to the current
        /// <see cref="NationalInstruments.Vision.Analysis.ReadTextReport2" />; otherwise,
        /// <b>false</b>.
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

            ReadTextReport2 other = (ReadTextReport2)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="NationalInstruments.Vision.Analysis.ReadTextReport2" />.
        /// </returns>
        public override int GetHashCode()
        {
            return (_readString == null ? 0 : _readString.GetHashCode()) ^
                _characterReports.GetHashCode() ^
                _roiBoundingCharacters.GetHashCode() ^
                _numberOflinesDetected.GetHashCode();
        }

        #endregion

        #region Operator overrides

        /// <summary>
        /// Returns a string that represents the current <see cref="NationalInstruments.Vision.Analysis.ReadTextReport2" />.
        /// </summary>
        /// <returns>
        /// A string that represents the current <see cref="NationalInstruments.Vision.Analysis.ReadTextReport2" />.
        /// </returns>
        public override string ToString()
        {
            return "ReadTextReport: " +
                "ReadString=" + _readString;
        }
        #endregion

    }
}
