using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Compiler.Resources;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    ///  <see cref="IAdditionalErrorInfo"/> object which needs to store more information
    /// about the typemismatch on two cluster terminals and which needs to return a string
    /// built out of additional information customized for cluster topmost terminals
    /// </summary>
    internal sealed class AdditionalClusterErrorInfo : IAdditionalErrorInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdditionalClusterErrorInfo"/> class.
        /// </summary>
        /// <param name="xTerminalName">Name of the x terminal.</param>
        /// <param name="yTerminalName">Name of the y terminal.</param>
        public AdditionalClusterErrorInfo(string xTerminalName, string yTerminalName)
        {
            // Holds one pair per mismatched element: Key is the x side's element text and Value is
            // the y side's, kept in the order they are to be listed.
            IncompatibleElements = new List<KeyValuePair<string, string>>();
            UnequalNumberOfElements = false;
            FoundFirstIncompatible = false;
            // NotPresent selects the plain data-type-mismatch heading; any other value selects the
            // cluster-with-scalar heading and may trim one side's list to its first entry.
            ClusterScalarIncompatibilityType = ClusterScalarIncompatibility.NotPresent;
            XElementsCount = 0;
            YElementsCount = 0;
            XTerminalName = xTerminalName;
            YTerminalName = yTerminalName;
            ClustersInsideArray = false;
            DepthsOfArray = new Collection<int>();
        }
        /// <summary>
        /// Indices into IncompatibleElements whose entries are formatted as array elements instead
        /// of as elements not found, and only while ClustersInsideArray is true.
        /// </summary>
        public readonly Collection<int> DepthsOfArray;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdditionalClusterErrorInfo"/> class.
        /// </summary>
        public AdditionalClusterErrorInfo()
            : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Gets or sets the x elements count.
        /// </summary>
        /// <value>The x elements count.</value>
        public int XElementsCount { get; set; }

        /// <summary>
        /// Gets or sets the y elements count.
        /// </summary>
        /// <value>The y elements count.</value>
        public int YElementsCount { get; set; }

        /// <summary>
        /// Boolean to determine if there was atleast one incompatibility found while
        /// <see cref="IsSimilarTo(NationalInstruments.DataTypes.ValriTor,NationalInstruments.DataTypes.ValriTor,System.Collections.Generic.ICollection{IAdditionalErrorInfo})"/>
        /// is being called
        /// </summary>
        public bool FoundFirstIncompatible { get; set; }

        /// <summary>
        /// Gets or sets the error string.
        /// </summary>
        /// <value>The error string.</value>
        private string ErrorString { get; set; }

        /// <summary>
        /// Gets or sets the name of thex terminal.
        /// </summary>
        /// <value>The name of thex terminal.</value>
        public string XTerminalName { get; set; }

        /// <summary>
        /// Gets or sets the name of they terminal.
        /// </summary>
        /// <value>The name of they terminal.</value>
        public string YTerminalName { get; set; }

        /// <summary>
        /// Gets or sets the incompatible elements.
        /// </summary>
        /// <value>The incompatible elements.</value>
        public List<KeyValuePair<string, string>> IncompatibleElements { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether bundles have unequal number of elements.
        /// </summary>
        /// <value><c>true</c> if there are unequal number of elements; otherwise, <c>false</c>.
        /// </value>
        public bool UnequalNumberOfElements
        {
           get
           {
               // Derived from the two counts rather than stored, so it follows XElementsCount and
               // YElementsCount however they are set; for example, 3 and 3 gives false and 3 and 4
               // gives true.
               return !(XElementsCount == YElementsCount);
           }
            
           // Writes are discarded, so the assignment in the constructor has no effect.
           private set {}
        }

        /// <summary>
        /// Gets or sets a value indicating whether these incompatible clusters have a scalar
        /// element incompatibility.
        /// </summary>
        /// <value> <code>ClusterScalarIncompatibility</code></value>
        public ClusterScalarIncompatibility ClusterScalarIncompatibilityType { get; set; }

        /// <summary>
        /// Gets or sets if the Cluster has Clusters nested inside of it and thus elements of arrays may be scalars or arrays
        /// </summary>
        /// <value><c>true</c> if this cluster has clusters nested inside of it; otherwise, <c>false</c>.
        /// </value>
        public bool ClustersInsideArray { get; set; }

        /// <summary>
        /// Gets the incompatible element's error string.
        /// </summary>
        /// <returns></returns>
        private string GetIncompatibleElementsErrorString()
        {
            // x incompatible element list
            StringBuilder xIncompatibleList = new StringBuilder();
            StringBuilder yIncompatibleList = new StringBuilder();

            // Stops one short of the end because the last pair is appended bare after the loop,
            // with no item format around it; for three pairs, indices 0 and 1 are formatted and
            // index 2 is appended as is.
            for (int i = 0; i < IncompatibleElements.Count - 1; i++)
            {

                // When the y side is the cluster, the x side is the scalar, so only its first
                // entry (index 0) is listed and the rest of the x list is left out.
                if (ClusterScalarIncompatibilityType != ClusterScalarIncompatibility.PresentWithYBeingCluster || i < 1)
                {
                    // An index in DepthsOfArray uses the array-element format; any other index
                    // uses the element-not-found format.
                    if(ClustersInsideArray && DepthsOfArray.Contains(i))
                    {
                         xIncompatibleList.AppendFormat(
                            CultureInfo.CurrentCulture,
                            LocalizedStrings.AdditionalClusterErrorInfo_ArraysElementErrorInfoFormat,
                            IncompatibleElements.ElementAt(i).Key);
                    }
                    else
                    {
                        xIncompatibleList.AppendFormat(
                            CultureInfo.CurrentCulture,
                            LocalizedStrings.AdditionalClusterErrorInfo_ArraysElementErrorInfoElementNotFoundFormat,
                            IncompatibleElements.ElementAt(i).Key);
                    }
                    
                }
                
                // Mirrors the x rule: when the x side is the cluster, the y list keeps only its
                // first entry.
                if (ClusterScalarIncompatibilityType != ClusterScalarIncompatibility.PresentWithXBeingCluster || i < 1)
                {
                    if (ClustersInsideArray && DepthsOfArray.Contains(i))
                    {
                        yIncompatibleList.AppendFormat(
                            CultureInfo.CurrentCulture,
                            LocalizedStrings.AdditionalClusterErrorInfo_ArraysElementErrorInfoFormat,
                            IncompatibleElements.ElementAt(i).Value);
                    }
                    else
                    {
                        yIncompatibleList.AppendFormat(
                            CultureInfo.CurrentCulture,
                            LocalizedStrings.AdditionalClusterErrorInfo_ArraysElementErrorInfoElementNotFoundFormat,
                            IncompatibleElements.ElementAt(i).Value);
                    }
                }
            }

            // Guards LastOrDefault; with no pairs both lists stay empty, so no message is built
            // below.
            if (IncompatibleElements.Count != 0)
            {
                xIncompatibleList.Append(IncompatibleElements.LastOrDefault().Key);
                yIncompatibleList.Append(IncompatibleElements.LastOrDefault().Value);
            }

            // The message is built only when both sides have text; otherwise the previously stored
            // ErrorString, null at first, is returned unchanged.
            if (!string.IsNullOrEmpty(xIncompatibleList.ToString()) && !string.IsNullOrEmpty(yIncompatibleList.ToString()))
            {
                StringBuilder stringBuilder = new StringBuilder();

                if (ClusterScalarIncompatibilityType == ClusterScalarIncompatibility.NotPresent)
                {
                    stringBuilder.Append(ClusterRelatedErrorStrings.DataTypeMismatch);
                }
                else
                {
                    stringBuilder.Append(ClusterRelatedErrorStrings.ClusterWithScalarMismatch);
                }

                stringBuilder.AppendLine();
                // The format strings receive the StringBuilder itself and rely on its ToString to
                // supply the element list.
                stringBuilder.AppendFormat(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.AdditionalClusterErrorInfo_Type1XTerminalErrorFormat,
                    XTerminalName,
                    xIncompatibleList);
                stringBuilder.AppendLine();
                stringBuilder.AppendFormat(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.AdditionalClusterErrorInfo_Type1YTerminalErrorFormat,
                    YTerminalName,
                    yIncompatibleList);
                // Cached in the field so that a later call with empty lists still returns the last
                // message built.
                ErrorString = stringBuilder.ToString();
            }

            return ErrorString;
        }

        /// <summary>
        /// Gets the unequal number of elements error string.
        /// </summary>
        /// <returns></returns>
        private string GetUnequalNumberOfElementsErrorString()
        {
            StringBuilder xIncompatibleList = new StringBuilder();
            StringBuilder yIncompatibleList = new StringBuilder();

            // Uses the same indexing as the incompatible-elements list, with the last pair
            // appended bare after the loop, but it never trims either side for a scalar mismatch.
            for (int i = 0; i < IncompatibleElements.Count - 1; i++)
            {
                if (ClustersInsideArray && DepthsOfArray.Contains(i))
                {
                    xIncompatibleList.AppendFormat(
                            CultureInfo.CurrentCulture,
                            LocalizedStrings.AdditionalClusterErrorInfo_ArraysElementErrorInfoFormat,
                            IncompatibleElements.ElementAt(i).Key);
                }
                else
                {
                    xIncompatibleList.AppendFormat(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.AdditionalClusterErrorInfo_ArraysElementErrorInfoElementNotFoundFormat,
                        IncompatibleElements.ElementAt(i).Key);
                }

                if (ClustersInsideArray && DepthsOfArray.Contains(i))
                {

                    yIncompatibleList.AppendFormat(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.AdditionalClusterErrorInfo_ArraysElementErrorInfoFormat,
                        IncompatibleElements.ElementAt(i).Value);
                }
                else
                {
                    yIncompatibleList.AppendFormat(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.AdditionalClusterErrorInfo_ArraysElementErrorInfoElementNotFoundFormat,
                        IncompatibleElements.ElementAt(i).Value);
                }
            }

            if (IncompatibleElements.Count != 0)
            {
                xIncompatibleList.Append(IncompatibleElements.LastOrDefault().Key);
                yIncompatibleList.Append(IncompatibleElements.LastOrDefault().Value);
            }

            // With no element pairs, the count lines are not written even when the counts differ,
            // and the earlier ErrorString is returned.
            if (!string.IsNullOrEmpty(xIncompatibleList.ToString()) && !string.IsNullOrEmpty(yIncompatibleList.ToString()))
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(ClusterRelatedErrorStrings.NumberOfElementsMismatch);
                stringBuilder.AppendLine();
                stringBuilder.AppendFormat(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.AdditionalClusterErrorInfo_Type1XTerminalErrorFormat,
                    XTerminalName,
                    xIncompatibleList);
                stringBuilder.AppendLine();
                stringBuilder.AppendFormat(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.AdditionalClusterErrorInfo_Type1YTerminalErrorFormat,
                    YTerminalName,
                    yIncompatibleList);
                stringBuilder.AppendLine();
                // Both counts are shown so that the user can see which side has more elements; for
                // example, 3 on x and 4 on y.
                stringBuilder.AppendFormat(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.AdditionalClusterErrorInfo_Type1XTerminalCountErrorFormat,
                    ClusterRelatedErrorStrings.NumberOfElements,
                    XElementsCount);
                stringBuilder.AppendLine();
                stringBuilder.AppendFormat(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.AdditionalClusterErrorInfo_Type1YTerminalCountErrorFormat,
                    ClusterRelatedErrorStrings.NumberOfElements,
                    YElementsCount);
                ErrorString = stringBuilder.ToString();
            }
            return ErrorString;
        }

        #region IAdditionalInfo<AdditionalClusterErrorInfo> Members

        /// <summary>
        /// Gets the error string.
        /// </summary>
        /// <returns>The error string</returns>
        public string GetErrorString()
        {
            // The count check comes first, so when counts differ the element-count message is used
            // even if the elements also differ in type.
            if (UnequalNumberOfElements)
            {
                return GetUnequalNumberOfElementsErrorString();
            }
            return GetIncompatibleElementsErrorString();
        }

        #endregion

        #region Implementation of IAdditionalErrorInfo

        /// <summary>
        /// Boolean to check if this error has already been set and should not 
        /// get reset until <see cref="IsSimilarTo(NationalInstruments.DataTypes.ValriTor,NationalInstruments.DataTypes.ValriTor,System.Collections.Generic.ICollection{IAdditionalErrorInfo})"/>
        /// is being called again
        /// </summary>
        /// <value></value>
        public bool ErrorAlreadySet { get; set; }
        #endregion
    }
}
