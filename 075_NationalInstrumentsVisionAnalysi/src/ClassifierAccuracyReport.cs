using System;
using System.Collections.ObjectModel;
using System.Globalization;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents a classifier accuracy.
    /// </summary>
    [Serializable]
    public sealed class ClassifierClass
    {
        string _name;

        double _accuracy;

        double _predictiveValue;

        /// <summary>
        /// Gets or sets the predictive value.
        /// </summary>
        /// <returns>The predictive value.</returns>
        public double PredictiveValue
        {
            get
            {
                return _predictiveValue;
            }
            set
            {
                _predictiveValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the accuracy.
        /// </summary>
        /// <returns>The accuracy.</returns>
        public double Accuracy
        {
            get
            {
                return _accuracy;
            }
            set
            {
                _accuracy = value;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <returns>The name.</returns>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.ClassifierClass"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="accuracy">The accuracy.</param>
        /// <param name="predictiveValue">The predictive value.</param>
        public ClassifierClass(string name, double accuracy, double predictiveValue)
        {
            // Values are stored as given, with no range check on either score.
            _name = name;
            _accuracy = accuracy;
            _predictiveValue = predictiveValue;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(ClassifierClass other)
        {
            // Doubles are compared with ==, so they must match exactly, and a NaN score makes an
            // instance unequal even to itself through this method.
            return other != null && _name == other._name && _accuracy == other._accuracy && _predictiveValue == other._predictiveValue;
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
            ClassifierClass other = (ClassifierClass)obj;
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
            // XOR of the three field hashes, so instances equal under Equals always produce the
            // same value.
            return (_name == null ? 0 : _name.GetHashCode()) ^ _accuracy.GetHashCode() ^ _predictiveValue.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Formatted with the current culture, so the decimal separator follows the thread's
            // settings.
            return "ClassifierClass: Name=" + _name + ", Accuracy=" + _accuracy.ToString(CultureInfo.CurrentCulture) + ", PredictiveValue=" + _predictiveValue.ToString(CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Represents an accuracy report for a classification session. This report describes the accuracy and predictive value for each class in a session. The accuracy value of a class is the percentage of that class's samples that were accurately classified. The predictive value of a class is the percentage of correct answers among all samples an algorithm classified as that class.
    /// </summary>
    [Serializable]
    public sealed class ClassifierAccuracyReport
    {
        /// <summary>
        /// Created once in the constructor and exposed only through a getter, so callers fill it in
        /// place and it is never null.
        /// </summary>
        Collection<ClassifierClass> _classes;

        /// <summary>
        /// Rows are actual classes and columns are predicted classes. Example with two classes:
        /// {{8,2},{1,9}} gives class 0 an accuracy of 8/(8+2) = 80% and a predictive value of
        /// 8/(8+1) ≈ 88.9%.
        /// </summary>
        int[,] _classifierDistribution;

        double _accuracy;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.ClassifierAccuracyReport"/> class.
        /// </summary>
        public ClassifierAccuracyReport()
        {
            _classes = new Collection<ClassifierClass>();
        }

        /// <summary>
        /// Gets the accuracy information of all classes in a session.
        /// </summary>
        /// <returns>An ObjectModel.Collection of <see cref="NationalInstruments.Vision.Analysis.ClassifierClass"/>.</returns>
        public Collection<ClassifierClass> Classes
        {
            get
            {
                return _classes;
            }
        }

        /// <summary>
        /// Gets or sets the overall accuracy of a session.
        /// </summary>
        /// <returns>The overall accuracy.</returns>
        public double Accuracy
        {
            get
            {
                return _accuracy;
            }
            set
            {
                _accuracy = value;
            }
        }

        /// <summary>
        /// Gets the distribution table of a session. This table is a two-dimensional array where classifierDistribution[a][p] is the count of samples created from class a that the classifier predicted belonged to p.
        /// </summary>
        public int[,] GetClassifierDistribution()
        {
            // Returns the stored array itself, not a copy, so writes through it change the report.
            // It stays null until the distribution is set.
            return _classifierDistribution;
        }

        /// <summary>
        /// Only code inside the assembly can set the table, and the array is kept by reference.
        /// </summary>
        internal void SetClassifierDistribution(int[,] classifierDistribution)
        {
            _classifierDistribution = classifierDistribution;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(ClassifierAccuracyReport other)
        {
            // The class list and the table are compared through the Utilities helpers, and the
            // overall accuracy must match exactly.
            return other != null && Utilities.CollectionsEqual(_classes, other._classes)
                && Utilities.ArraysEqual(_classifierDistribution, other._classifierDistribution)
                && _accuracy == other._accuracy;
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
            // An exact type match is required, so the object overload never treats another type as
            // equal.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            ClassifierAccuracyReport other = (ClassifierAccuracyReport)obj;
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
            // Only the overall accuracy is hashed, since the class list and table are compared by
            // content in Equals.
            return _accuracy.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Only the overall accuracy is shown; the per-class values and the table are left out.
            return "ClassifierAccuracyReport: Accuracy=" + _accuracy.ToString(CultureInfo.CurrentCulture);
        }
    }
}
