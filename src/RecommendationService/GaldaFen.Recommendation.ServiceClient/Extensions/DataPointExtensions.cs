/*
 * Typed read and write helpers over named DataPoint coordinates for lap time, invoice ids, product
 * name and pipeline settings. Each setter stores the value and returns the same DataPoint so calls
 * can be chained. Getters differ on missing or mistyped values: the nullable ones return null, the
 * Convert-based ones turn null into a default, and the parse- or cast-based ones throw.
 */
using System;
using System.Collections.Generic;
using DraririxKernel.Diagnostics;
using DraririxKernel.Dataspace;
using GaldaFen.Recommendation.ServiceClient.Types;

namespace GaldaFen.Recommendation.ServiceClient.Extensions
{
    public static class DataPointExtensions
    {
        private static readonly Log log = Log.GetLogger(typeof(DataPointExtensions));

        /// <summary>
        /// Accepts null, text in the invariant "c" format, or a TimeSpan; "01:30:00" gives 1 h 30
        /// min and "1.02:00:00" gives 1 day 2 h. Unparsable text or any other type is logged as a
        /// warning and returned as null.
        /// </summary>
        public static TimeSpan? GetNullableTimespan(DataPoint dp, string fieldName, string fieldTitle)
        {
            object oValue = dp[fieldName];
            
            if (oValue == null)
                return null;

            if (oValue is string)
            {
                TimeSpan ts;
                string sValue = Convert.ToString(oValue);
                if (TimeSpan.TryParseExact(sValue, "c", null, out ts))
                {
                    return ts;
                }

                log.Warning(string.Format("{1} value '{0}' is not parsed. LapTime is treated as NULL.", sValue, fieldTitle));
                return null;
            }
            
            if (oValue is TimeSpan)
                return ((TimeSpan)oValue);

            log.Warning(string.Format("Type '{0}' is not supported in {1} field. {1} is treated as NULL.", oValue, fieldTitle));

            return null;
        }

        public static decimal? GetNullableDecimal(DataPoint dp, string fieldName)
        {
            object oValue = dp[fieldName];
            // Only null maps to null; Convert.ToDecimal still throws for a value it cannot
            // convert, such as non-numeric text.
            return (oValue == null) ? null : (decimal?)Convert.ToDecimal(oValue);
        }

        public static TimeSpan? LapTime(this DataPoint dp)
        {
            return GetNullableTimespan(dp, PandaDataFields.LapTime, "LapTime");
        }

        /// <summary>
        /// Unboxing cast: throws if the coordinate is null or holds text instead of a TimeSpan;
        /// LapTime() is the lenient read.
        /// </summary>
        public static TimeSpan LapTimeExact(this DataPoint dp)
        {
            return (TimeSpan)dp[PandaDataFields.LapTime];
        }

        public static DataPoint LapTime(this DataPoint dp, TimeSpan value)
        {
            dp[PandaDataFields.LapTime] = value;
            return dp;
        }

        public static DataPoint LapTime(this DataPoint dp, string value)
        {
            // ParseExact with the "c" format throws FormatException on bad text, so nothing is
            // stored.
            dp[PandaDataFields.LapTime] = TimeSpan.ParseExact(value, "c", null);
            return dp;
        }

        /// <summary>
        /// Returns the stored list itself only when it is a List&lt;object&gt;; any other type,
        /// such as an array, gives null.
        /// </summary>
        public static List<object> InvoiceIds(this DataPoint dp)
        {
            object value = dp[PandaDataFields.InvoiceIds];

            if (value is List<object>)
            {
                return value as List<object>;
            }

            return null;
        }

        public static DataPoint InvoiceIds(this DataPoint dp, List<object> invoiceIds)
        {
            dp[PandaDataFields.InvoiceIds] = invoiceIds;
            return dp;
        }

        public static string LastProductName(this DataPoint dp)
        {
            // Convert.ToString yields an empty string when the coordinate is null.
            return Convert.ToString(dp[PandaDataFields.LastProductName]);
        }

        public static DataPoint LastProductName(this DataPoint dp, string productName)
        {
            dp[PandaDataFields.LastProductName] = productName;
            return dp;
        }


        public static string Suppliers(this DataPoint dp)
        {
            return Convert.ToString(dp[PipelineSettingFields.Suppliers]);
        }

        public static DataPoint Suppliers(this DataPoint dp, string value)
        {
            dp[PipelineSettingFields.Suppliers] = value;
            return dp;
        }

        public static Guid ConfigurationId(this DataPoint dp)
        {
            // Going through ToString lets this read both a stored Guid and its text form; a null
            // coordinate throws.
            return Guid.Parse(dp[PipelineSettingFields.ConfigurationId].ToString());
        }

        public static DataPoint ConfigurationId(this DataPoint dp, Guid value)
        {
            dp[PipelineSettingFields.ConfigurationId] = value;
            return dp;
        }

        public static DateTime AsOfDate(this DataPoint dp)
        {
            // The value is turned into text and parsed back with the current culture, so even a
            // stored DateTime passes through its string form.
            return Convert.ToDateTime(dp[PipelineSettingFields.AsOfDate].ToString());
        }

        public static DataPoint AsOfDate(this DataPoint dp, DateTime asOfDate)
        {
            dp[PipelineSettingFields.AsOfDate] = asOfDate;
            return dp;
        }

        public static int Rank(this DataPoint dp)
        {
            return Convert.ToInt32(dp[PipelineSettingFields.Rank].ToString());
        }

        public static DataPoint Rank(this DataPoint dp, int rank)
        {
            dp[PipelineSettingFields.Rank] = rank;
            return dp;
        }

        public static Guid RecommendationId(this DataPoint dp)
        {
            return Guid.Parse(dp[PipelineSettingFields.RecommendationId].ToString());
        }

        public static DataPoint RecommendationId(this DataPoint dp, Guid value)
        {
            dp[PipelineSettingFields.RecommendationId] = value;
            return dp;
        }

        public static decimal ThresholdRevenue(this DataPoint dp)
        {
            // Convert.ToDecimal and Convert.ToInt64 return 0 for a null coordinate, so a missing
            // threshold reads as 0.
            return Convert.ToDecimal(dp[PipelineSettingFields.ThresholdRevenue]);
        }

        public static long ThresholdCount(this DataPoint dp)
        {
            return Convert.ToInt64(dp[PipelineSettingFields.ThresholdCount]);
        }
    }
}
