/*
 * Tests the typed data point accessors. LapTime reads a TimeSpan or a string in TimeSpan form and
 * gives null for anything else. InvoiceIds gives a value only when a List<object> is stored. Both
 * setters return the data point, so a set and a read can be chained.
 */
using System;
using System.Collections.Generic;
using DraririxKernel.Dataspace;
using GaldaFen.Recommendation.ServiceClient.Extensions;
using GaldaFen.Recommendation.ServiceClient.Types;
using Xunit;

namespace GaldaFen.Recommendation.ServiceClient.Tests
{
    public class DataPointExtensionsTests
    {
        [Fact]
        public void LapTimeReadsStringsAndTimeSpansAndTreatsOthersAsNull()
        {
            // "01:02:03" parses as 1 hour, 2 minutes and 3 seconds.
            DataPoint dp = new DataPoint(new[] { new Coordinate(PandaDataFields.LapTime, "01:02:03") });
            Assert.Equal(new TimeSpan(1, 2, 3), dp.LapTime());
            Assert.Equal(TimeSpan.FromMinutes(5), dp.LapTime(TimeSpan.FromMinutes(5)).LapTime());

            dp[PandaDataFields.LapTime] = "five minutes";
            Assert.Null(dp.LapTime());
            // A number is not taken as a duration, so the read gives null.
            dp[PandaDataFields.LapTime] = 5;
            Assert.Null(dp.LapTime());
        }

        [Fact]
        public void InvoiceIdsAreNullUnlessAListIsSet()
        {
            // A comma-separated string is not split into ids.
            DataPoint dp = new DataPoint(new[] { new Coordinate(PandaDataFields.InvoiceIds, "1,2") });
            Assert.Null(dp.InvoiceIds());

            List<object> ids = new List<object> { 1, "2" };
            // The same list instance comes back, not a copy.
            Assert.Same(ids, dp.InvoiceIds(ids).InvoiceIds());
        }
    }
}
