/*
 * Maps thirteen scale attributes onto typed C# methods, each attribute fixed to one numeric id
 * that every method for it reuses. Reads go through jsonTaskQueryManager: request methods register
 * an id and scale name, a getter returns the value for one name through an out parameter, and a
 * GetAll method returns a string-keyed dictionary for the id. Writes go through
 * jsonTaskConfigurationBuilder: Set adds the attribute for one scale and Reset removes it. The
 * generic type argument in each call picks the C# type of the value, such as an enum, double,
 * string or double[]. These methods share no state of their own beyond the two collaborator fields
 * that all of them use and none assigns.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ScaleAttributes
        {
            /// <summary>
            /// Reads attribute 6391 for one scale through the query manager's generic lookup and
            /// assigns the result to the out parameter; this id must stay equal to the one used by
            /// the request, GetAll, Set and Reset members for the same attribute.
            /// </summary>
            public void GetScalePreScaledUnits(string scaleName, out UnitsPreScaled data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<UnitsPreScaled>(6391, scaleName);
            }

            /// <summary>
            /// Enumerates the sequence once and calls the single-name overload for each element in
            /// order, so duplicate names are forwarded once per occurrence; an empty sequence
            /// registers nothing, and a null sequence throws NullReferenceException at the foreach.
            /// </summary>
            public void AddScalePreScaledUnitsRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScalePreScaledUnitsRequest(name);
                }
            }

            /// <summary>
            /// Returns whatever dictionary the query manager builds for id 6391, unfiltered, with
            /// its values typed as UnitsPreScaled.
            /// </summary>
            public Dictionary<string, UnitsPreScaled> GetAllScalePreScaledUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<UnitsPreScaled>(6391);
            }

            /// <summary>
            /// Hands the value to the configuration builder under id 6391 with true as the third
            /// argument, the same flag that every setter in this class passes except SetScaleType.
            /// </summary>
            public void SetScalePreScaledUnits(string scaleName, UnitsPreScaled value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(6391, value, true, scaleName);
            }

            /// <summary>
            /// Asks the builder to drop id 6391 for this scale; the query manager is not touched,
            /// so values already read through it are not cleared by this call.
            /// </summary>
            public void ResetScalePreScaledUnits(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(6391, scaleName);
            }

            /// <summary>
            /// Registers id 6441 for the given scale with the query manager; when the caller gives
            /// no name, the default empty string is forwarded unchanged rather than being replaced
            /// here.
            /// </summary>
            public void AddScaleTypeRequest(string scaleName = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6441, scaleName);
            }

            /// <summary>
            /// Reads id 6441 as the ScaleType enum; the request and getter must agree on both the
            /// id and the scale name for the lookup to refer to the same entry.
            /// </summary>
            public void GetScaleType(string scaleName, out ScaleType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ScaleType>(6441, scaleName);
            }

            /// <summary>
            /// Same loop as the other multi-name overloads: one single-name request per element, in
            /// sequence order, with no deduplication here.
            /// </summary>
            public void AddScaleTypeRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScaleTypeRequest(name);
                }
            }

            public Dictionary<string, ScaleType> GetAllScaleType()
            {
                return jsonTaskQueryManager.GetAttributeValues<ScaleType>(6441);
            }

            /// <summary>
            /// The only setter in this class that passes false as the third argument to
            /// AddScaleAttribute; keep that difference if this method is edited or copied.
            /// </summary>
            public void SetScaleType(string scaleName, ScaleType value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(6441, value, false, scaleName);
            }

            /// <summary>
            /// Removes id 6441 for this scale from the builder, mirroring SetScaleType with the
            /// same id and name.
            /// </summary>
            public void ResetScaleType(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(6441, scaleName);
            }

            /// <summary>
            /// Registers id 4647, whose value is read back as a double by GetScaleLinSlope and
            /// GetAllScaleLinSlope.
            /// </summary>
            public void AddScaleLinSlopeRequest(string scaleName = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4647, scaleName);
            }

            public void GetScaleLinSlope(string scaleName, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4647, scaleName);
            }

            public void AddScaleLinSlopeRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScaleLinSlopeRequest(name);
                }
            }

            public Dictionary<string, double> GetAllScaleLinSlope()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4647);
            }

            /// <summary>
            /// Passes the double straight to the builder with no range check in this method, so
            /// values such as zero, negative or NaN are forwarded as given.
            /// </summary>
            public void SetScaleLinSlope(string scaleName, double value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(4647, value, true, scaleName);
            }

            public void ResetScaleLinSlope(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(4647, scaleName);
            }

            /// <summary>
            /// Registers id 4648; this and the slope group differ only in their id, so a wrong
            /// number here would silently read or write the other attribute.
            /// </summary>
            public void AddScaleLinYInterceptRequest(string scaleName = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4648, scaleName);
            }

            public void GetScaleLinYIntercept(string scaleName, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4648, scaleName);
            }

            public void AddScaleLinYInterceptRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScaleLinYInterceptRequest(name);
                }
            }

            public Dictionary<string, double> GetAllScaleLinYIntercept()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4648);
            }

            /// <summary>
            /// Forwards the double under id 4648 with the same true flag as the slope setter.
            /// </summary>
            public void SetScaleLinYIntercept(string scaleName, double value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(4648, value, true, scaleName);
            }

            public void ResetScaleLinYIntercept(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(4648, scaleName);
            }

            /// <summary>
            /// Registers id 4649; the four map attributes use 4649, 4657, 4656 and 4658 in
            /// declaration order, which is not a running sequence, so check each id on its own
            /// rather than incrementing.
            /// </summary>
            public void AddScaleMapScaledMaxRequest(string scaleName = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4649, scaleName);
            }

            public void GetScaleMapScaledMax(string scaleName, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4649, scaleName);
            }

            public void AddScaleMapScaledMaxRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScaleMapScaledMaxRequest(name);
                }
            }

            public Dictionary<string, double> GetAllScaleMapScaledMax()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4649);
            }

            /// <summary>
            /// Writes id 4649 with no check against the minimum written under id 4656, so any
            /// ordering between the two values is not enforced in this class.
            /// </summary>
            public void SetScaleMapScaledMax(string scaleName, double value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(4649, value, true, scaleName);
            }

            public void ResetScaleMapScaledMax(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(4649, scaleName);
            }

            /// <summary>
            /// Registers id 4657, which comes after 4656 numerically even though this group is
            /// declared before the one using 4656.
            /// </summary>
            public void AddScaleMapPreScaledMaxRequest(string scaleName = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4657, scaleName);
            }

            public void GetScaleMapPreScaledMax(string scaleName, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4657, scaleName);
            }

            public void AddScaleMapPreScaledMaxRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScaleMapPreScaledMaxRequest(name);
                }
            }

            public Dictionary<string, double> GetAllScaleMapPreScaledMax()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4657);
            }

            public void SetScaleMapPreScaledMax(string scaleName, double value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(4657, value, true, scaleName);
            }

            public void ResetScaleMapPreScaledMax(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(4657, scaleName);
            }

            /// <summary>
            /// Registers id 4656 for the given scale, the numerically lowest of the four map ids.
            /// </summary>
            public void AddScaleMapScaledMinRequest(string scaleName = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4656, scaleName);
            }

            public void GetScaleMapScaledMin(string scaleName, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4656, scaleName);
            }

            public void AddScaleMapScaledMinRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScaleMapScaledMinRequest(name);
                }
            }

            public Dictionary<string, double> GetAllScaleMapScaledMin()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4656);
            }

            /// <summary>
            /// Writes id 4656 with the true flag; nothing here compares it with the maximum set
            /// through SetScaleMapScaledMax.
            /// </summary>
            public void SetScaleMapScaledMin(string scaleName, double value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(4656, value, true, scaleName);
            }

            public void ResetScaleMapScaledMin(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(4656, scaleName);
            }

            /// <summary>
            /// Registers id 4658, the last of the four map ids.
            /// </summary>
            public void AddScaleMapPreScaledMinRequest(string scaleName = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4658, scaleName);
            }

            public void GetScaleMapPreScaledMin(string scaleName, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4658, scaleName);
            }

            public void AddScaleMapPreScaledMinRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScaleMapPreScaledMinRequest(name);
                }
            }

            public Dictionary<string, double> GetAllScaleMapPreScaledMin()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4658);
            }

            /// <summary>
            /// Forwards the double under id 4658 with no validation in this method.
            /// </summary>
            public void SetScaleMapPreScaledMin(string scaleName, double value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(4658, value, true, scaleName);
            }

            public void ResetScaleMapPreScaledMin(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(4658, scaleName);
            }

            /// <summary>
            /// Registers id 8978, the only attribute in this class read and written as a string.
            /// </summary>
            public void AddScaleNameRequest(string scaleName = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8978, scaleName);
            }

            /// <summary>
            /// Assigns whatever string the query manager returns for id 8978 and this name; no null
            /// or empty check is made here.
            /// </summary>
            public void GetScaleName(string scaleName, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(8978, scaleName);
            }

            public void AddScaleNameRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScaleNameRequest(name);
                }
            }

            public Dictionary<string, string> GetAllScaleName()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(8978);
            }

            /// <summary>
            /// Passes the new string value under id 8978 with the true flag, keyed by the existing
            /// scaleName argument.
            /// </summary>
            public void SetScaleName(string scaleName, string value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(8978, value, true, scaleName);
            }

            public void ResetScaleName(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(8978, scaleName);
            }

            /// <summary>
            /// Registers id 4660, the first of four attributes in this class whose values are
            /// double arrays.
            /// </summary>
            public void AddScalePolyForwardCoeffRequest(string scaleName = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4660, scaleName);
            }

            /// <summary>
            /// Reads id 4660 as a double[] and assigns it as returned, without copying the array in
            /// this method.
            /// </summary>
            public void GetScalePolyForwardCoeff(string scaleName, out double[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double[]>(4660, scaleName);
            }

            public void AddScalePolyForwardCoeffRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScalePolyForwardCoeffRequest(name);
                }
            }

            public Dictionary<string, double[]> GetAllScalePolyForwardCoeff()
            {
                return jsonTaskQueryManager.GetAttributeValues<double[]>(4660);
            }

            /// <summary>
            /// Makes no copy of the array here, so the builder receives the caller's array object
            /// for id 4660.
            /// </summary>
            public void SetScalePolyForwardCoeff(string scaleName, double[] value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(4660, value, true, scaleName);
            }

            public void ResetScalePolyForwardCoeff(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(4660, scaleName);
            }

            /// <summary>
            /// Registers id 4661, the polynomial counterpart of 4660 in the pair of coefficient
            /// attributes.
            /// </summary>
            public void AddScalePolyReverseCoeffRequest(string scaleName = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4661, scaleName);
            }

            public void GetScalePolyReverseCoeff(string scaleName, out double[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double[]>(4661, scaleName);
            }

            public void AddScalePolyReverseCoeffRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScalePolyReverseCoeffRequest(name);
                }
            }

            public Dictionary<string, double[]> GetAllScalePolyReverseCoeff()
            {
                return jsonTaskQueryManager.GetAttributeValues<double[]>(4661);
            }

            /// <summary>
            /// Forwards the caller's array under id 4661 without checking its length against the
            /// forward coefficients.
            /// </summary>
            public void SetScalePolyReverseCoeff(string scaleName, double[] value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(4661, value, true, scaleName);
            }

            public void ResetScalePolyReverseCoeff(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(4661, scaleName);
            }

            /// <summary>
            /// Registers id 4662, one half of the pair of table attributes together with 4663.
            /// </summary>
            public void AddScaleTableScaledValsRequest(string scaleName = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4662, scaleName);
            }

            public void GetScaleTableScaledVals(string scaleName, out double[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double[]>(4662, scaleName);
            }

            public void AddScaleTableScaledValsRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScaleTableScaledValsRequest(name);
                }
            }

            public Dictionary<string, double[]> GetAllScaleTableScaledVals()
            {
                return jsonTaskQueryManager.GetAttributeValues<double[]>(4662);
            }

            /// <summary>
            /// Writes the array under id 4662 with no check that its length matches the array set
            /// under id 4663.
            /// </summary>
            public void SetScaleTableScaledVals(string scaleName, double[] value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(4662, value, true, scaleName);
            }

            public void ResetScaleTableScaledVals(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(4662, scaleName);
            }

            /// <summary>
            /// Registers id 4663, the second id of the table pair.
            /// </summary>
            public void AddScaleTablePreScaledValsRequest(string scaleName = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4663, scaleName);
            }

            public void GetScaleTablePreScaledVals(string scaleName, out double[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double[]>(4663, scaleName);
            }

            public void AddScaleTablePreScaledValsRequest(IEnumerable<string> scaleName)
            {
                foreach (var name in scaleName)
                {
                    AddScaleTablePreScaledValsRequest(name);
                }
            }

            public Dictionary<string, double[]> GetAllScaleTablePreScaledVals()
            {
                return jsonTaskQueryManager.GetAttributeValues<double[]>(4663);
            }

            /// <summary>
            /// Forwards the caller's array under id 4663 unchanged with the true flag.
            /// </summary>
            public void SetScaleTablePreScaledVals(string scaleName, double[] value)
            {
                jsonTaskConfigurationBuilder.AddScaleAttribute(4663, value, true, scaleName);
            }

            /// <summary>
            /// Removes id 4663 for this scale from the builder; the paired id 4662 is left in place
            /// unless ResetScaleTableScaledVals is also called.
            /// </summary>
            public void ResetScaleTablePreScaledVals(string scaleName)
            {
                jsonTaskConfigurationBuilder.RemoveScaleAttribute(4663, scaleName);
            }
        }
    }
}
