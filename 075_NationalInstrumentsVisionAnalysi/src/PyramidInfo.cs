using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Contains pyramid information about the match process.
    /// </summary>
    [Serializable]
    public sealed class PyramidInfo : IEquatable<PyramidInfo>
    {
        /// <summary>
        /// All three levels default to -1 in the parameterless constructor, meaning none is known
        /// yet.
        /// </summary>
        int maxPyramidLevel;
        int optimalPyramidLevel;
        /// <summary>
        /// The constructors do not check the ordering between the levels; any ints are kept.
        /// </summary>
        int maxPyramidLevelToStoreData;

        /// <summary>
        /// Contains the maximum pyramid level at which match data is available for a specified subtemplate. 
        /// </summary>
        public int MaxPyramidLevelToStoreData
        {
            get 
            {
                return maxPyramidLevelToStoreData;
            }
            set 
            {
                maxPyramidLevelToStoreData = value;
            }
        }
        
        /// <summary>
        /// Contains the optimal pyramid level used in the match process.
        /// </summary>
        public int OptimalPyramidLevel
        {
            get 
            {
                return optimalPyramidLevel;
            }
            set 
            {
                optimalPyramidLevel = value;
            }
        }
   
        /// <summary>
        /// Contains the maximum pyramid level that can be used based on the contents of 
        /// the learned pattern
        /// when pattern matching uses gradient information, and based on the size of the learned pattern
        /// when pattern matching uses grayvalue information.
        /// </summary>
        public int MaxPyramidLevel
        {
            get 
            {
                return maxPyramidLevel;
            }
            set 
            {
                maxPyramidLevel = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PyramidInfo"/> class.
        /// </summary>
        public PyramidInfo()
        {
            // -1 rather than 0, because 0 is a valid level.
            maxPyramidLevel = -1;
            optimalPyramidLevel = -1;
            maxPyramidLevelToStoreData = -1;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PyramidInfo"/> class using specified maximum 
        /// pyramid level, optimal pyramid level and maximum pyramid level to store data.
        /// </summary>
        /// <param name="_maxPyramidLevel">The maximum pyramid level.</param>
        /// <param name="_optimalPyramidLevel">The optimal pyramid level.</param>
        /// <param name="_maxPyramidLevelToStoreData">The maximum pyramid level to store data.</param>
        public PyramidInfo(int _maxPyramidLevel, int _optimalPyramidLevel, int _maxPyramidLevelToStoreData)
        {
            // The values are stored without checks; negative values other than -1 pass through.
            maxPyramidLevel = _maxPyramidLevel;
            optimalPyramidLevel = _optimalPyramidLevel;
            maxPyramidLevelToStoreData = _maxPyramidLevelToStoreData;
        }

        #region Equality and Inequality methods

        /// <summary>
        /// Checks if an object is equal to the current <see cref="PyramidInfo"/>.
        /// </summary>
        /// <param name="other">The <see cref="PyramidInfo"/> to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the <see cref="PyramidInfo"/> is not
        /// equal to the current instance.
        /// </returns>
        public bool Equals(PyramidInfo other)
        {
            // Plain int comparison; all three fields must match.
            return other != null
                && maxPyramidLevel == other.maxPyramidLevel
                && optimalPyramidLevel == other.optimalPyramidLevel
                && maxPyramidLevelToStoreData == other.maxPyramidLevelToStoreData;
        }

        /// <summary>
        /// Checks if an object is equal to the current <see cref="PyramidInfo"/>.
        /// </summary>
        /// <param name="obj">The object to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the object is not
        /// equal to the current instance.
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
            PyramidInfo value = (PyramidInfo)obj;
            return Equals(value);
        }

        /// <summary>
        /// Returns the hash code of the current instance.
        /// </summary>
        /// <returns>A hash code of the current instance.</returns>
        public override int GetHashCode()
        {
            // XOR of the ints. For example, levels (2,2,0) and (0,0,0) both hash to 0, so
            // symmetric values collide.
            return maxPyramidLevel.GetHashCode() ^ optimalPyramidLevel.GetHashCode() ^ maxPyramidLevelToStoreData.GetHashCode();
        }
        #endregion 
    }
}
