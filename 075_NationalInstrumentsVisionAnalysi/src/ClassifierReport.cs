using System;
using System.Collections.ObjectModel;
using System.Globalization;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents a score.
    /// </summary>
    [Serializable]
    public class ClassScore
    {
        string _className;

        double _distance;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.ClassScore"/> class.
        /// </summary>
        /// <param name="className">The class name.</param>
        /// <param name="distance">The score.</param>
        public ClassScore(string className, double distance)
        {
            // Both values are stored as given, with no check on either.
            _className = className;
            _distance = distance;
        }

        /// <summary>
        /// Gets or sets the class name.
        /// </summary>
        /// <returns>The class name.</returns>
        public string ClassName
        {
            get
            {
                return _className;
            }
            set
            {
                _className = value;
            }
        }

        /// <summary>
        /// Gets or sets the score.
        /// </summary>
        /// <returns>The score.</returns>
        public double Distance
        {
            get
            {
                return _distance;
            }
            set
            {
                _distance = value;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(ClassScore other)
        {
            // The name uses string ==, which is an ordinal comparison. The distance uses ==, so it
            // must match exactly, and NaN never equals itself.
            return other != null && _className == other._className && _distance == other._distance;
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // An exact type match is required, so a ClassScore never equals a SampleScore, even
            // with the same name and distance. SampleScore keeps the same check, so the rule holds
            // in both directions.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            ClassScore other = (ClassScore)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR of the two field hashes, so equal scores always hash the same.
            return (_className == null ? 0 : _className.GetHashCode()) ^ _distance.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // The distance is formatted with the current culture.
            return "ClassScore: ClassName=" + _className + ", Distance=" + _distance.ToString(CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Represents all scores.
    /// </summary>
    [Serializable]
    public sealed class SampleScore : ClassScore
    {
        /// <summary>
        /// -1 is only the initial value; the single constructor always overwrites it.
        /// </summary>
        int _index = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.SampleScore"/> class.
        /// </summary>
        /// <param name="className">The class name.</param>
        /// <param name="distance">The score.</param>
        /// <param name="index">The index of the sample.</param>
        public SampleScore(string className, double distance, int index) : base(className, distance)
        {
            _index = index;
        }

        /// <summary>
        /// Gets or sets the index of the sample.
        /// </summary>
        /// <returns>The index of the sample.</returns>
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(SampleScore other)
        {
            // The base fields are private, so they are read through the properties. Name, distance
            // and index must all match exactly.
            return other != null && ClassName == other.ClassName && Distance == other.Distance && _index == other._index;
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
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
            SampleScore other = (SampleScore)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Includes the index, so two samples of the same class at the same distance usually
            // hash differently.
            return (ClassName == null ? 0 : ClassName.GetHashCode()) ^ Distance.GetHashCode() ^ _index.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return "ClassScore: ClassName=" + ClassName + ", Distance=" + Distance.ToString(CultureInfo.CurrentCulture) + ", Index=" + _index;
        }
    }

    /// <summary>
    /// Represents the best score for a match and the best match itself.
    /// </summary>
    [Serializable]
    public class ClassifierReport
    {
        string _bestClassName;

        double _classificationScore;

        double _identificationScore;

        /// <summary>
        /// Never null: the constructor creates it and the internal setter rejects null.
        /// </summary>
        Collection<ClassScore> _allScores;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.ClassifierReport"/> class.
        /// </summary>
        public ClassifierReport()
        {
            // Only the score list is created here. The best name stays null and both scores stay 0
            // until they are set.
            _allScores = new Collection<ClassScore>();
        }

        /// <summary>
        /// Gets the score for each class.
        /// </summary>
        /// <returns>An ObjectModel.Collection of <see cref="NationalInstruments.Vision.Analysis.ClassScore"/>.</returns>
        public Collection<ClassScore> AllScores
        {
            get
            {
                return _allScores;
            }
            // Replacement is limited to the assembly, so outside callers can only change the
            // contents.
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _allScores = value;
            }
        }

        /// <summary>
        /// Gets the identification level of the best score.
        /// </summary>
        /// <returns>The identification level of the best score.</returns>
        public double IdentificationScore
        {
            get
            {
                return _identificationScore;
            }
            set
            {
                _identificationScore = value;
            }
        }

        /// <summary>
        /// Gets the best score.
        /// </summary>
        /// <returns>The best score.</returns>
        public double ClassificationScore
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
        /// Gets the name of the class with the best score.
        /// </summary>
        /// <returns>The name of the class with the best score.</returns>
        public string BestClassName
        {
            get
            {
                return _bestClassName;
            }
            set
            {
                _bestClassName = value;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(ClassifierReport other)
        {
            // The scalar fields must match exactly, and the score lists are compared through the
            // Utilities helper.
            return other != null && _bestClassName == other._bestClassName
                && _classificationScore == other._classificationScore
                && _identificationScore == other._identificationScore
                && Utilities.CollectionsEqual(_allScores, other._allScores);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // An exact type match is required, so a plain report never equals an advanced one, and
            // the reverse.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            ClassifierReport other = (ClassifierReport)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return (_bestClassName == null ? 0 : _bestClassName.GetHashCode()) ^ _classificationScore.GetHashCode()
                                                ^ _identificationScore.GetHashCode() ^ _allScores.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Only the best class and the two scores are shown; the score list is left out.
            return "ClassifierReport: BestClassName=" + _bestClassName + ", ClassificationScore=" + _classificationScore.ToString(CultureInfo.CurrentCulture) + ", IdentificationScore=" + _identificationScore.ToString(CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Represents a score for each class as well as the scores for each sample.
    /// </summary>
    [Serializable]
    public sealed class ClassifierReportAdvanced : ClassifierReport
    {
        /// <summary>
        /// Never null: the constructor creates it and the internal setter rejects null.
        /// </summary>
        Collection<SampleScore> _sampleScores;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.ClassifierReportAdvanced"/> class.
        /// </summary>
        public ClassifierReportAdvanced()
        {
            // The base constructor has already run, so the class score list exists before this one
            // is created.
            _sampleScores = new Collection<SampleScore>();
        }

        /// <summary>
        /// Gets the sample scores.
        /// </summary>
        /// <returns>An ObjectModel.Collection of <see cref="NationalInstruments.Vision.Analysis.SampleScore"/>.</returns>
        public Collection<SampleScore> SampleScores
        {
            get
            {
                return _sampleScores;
            }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _sampleScores = value;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(ClassifierReportAdvanced other)
        {
            // The base fields are private, so they are compared through the properties, followed
            // by the sample score list.
            return other != null && BestClassName == other.BestClassName
                && ClassificationScore == other.ClassificationScore
                && IdentificationScore == other.IdentificationScore
                && Utilities.CollectionsEqual(AllScores, other.AllScores)
                && Utilities.CollectionsEqual(_sampleScores, other._sampleScores);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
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
            ClassifierReportAdvanced other = (ClassifierReportAdvanced)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return (BestClassName == null ? 0 : BestClassName.GetHashCode()) ^ ClassificationScore.GetHashCode()
                                               ^ IdentificationScore.GetHashCode()
                                               ^ AllScores.Count.GetHashCode()
                                               ^ SampleScores.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // The score lists are left out, so two different reports can print alike.
            return "ClassifierReportAdvanced: BestClassName=" + BestClassName + ", ClassificationScore=" + ClassificationScore.ToString(CultureInfo.CurrentCulture) + ", IdentificationScore=" + IdentificationScore.ToString(CultureInfo.CurrentCulture);
        }
    }
}
