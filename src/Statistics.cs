namespace Microsoft.TeamFoundation.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Statistics over a sequence of values. Like Average, each throws InvalidOperationException
    /// for an empty sequence.
    /// </summary>
    public static class StatisticsExtensions
    {
        #region <Methods>

        /// <summary>
        /// The middle value of the sorted values, or the mean of the two middle ones for an even
        /// count.
        /// </summary>
        public static double Median(this IEnumerable<double> values)
        {
            double[] sorted = ToNonEmptyArray(values);

            Array.Sort(sorted);

            int middle = sorted.Length / 2;

            return (sorted.Length % 2 == 0) ? (sorted[middle - 1] + sorted[middle]) / 2 : sorted[middle];
        }

        /// <summary>
        /// The sample variance (divided by n - 1). It is 0 for a single value.
        /// </summary>
        public static double Variance(this IEnumerable<double> values)
        {
            double[] array = ToNonEmptyArray(values);

            return (array.Length == 1) ? 0 : SumOfSquaredDeviations(array) / (array.Length - 1);
        }

        /// <summary>
        /// The population variance (divided by n).
        /// </summary>
        public static double VarianceP(this IEnumerable<double> values)
        {
            double[] array = ToNonEmptyArray(values);

            return SumOfSquaredDeviations(array) / array.Length;
        }

        public static double StandardDeviation(this IEnumerable<double> values)
        {
            return Math.Sqrt(values.Variance());
        }

        public static double StandardDeviationP(this IEnumerable<double> values)
        {
            return Math.Sqrt(values.VarianceP());
        }

        private static double[] ToNonEmptyArray(IEnumerable<double> values)
        {
            double[] array = values.ToArray();

            if (array.Length == 0)
            {
                throw new InvalidOperationException("Sequence contains no elements");
            }

            return array;
        }

        private static double SumOfSquaredDeviations(double[] array)
        {
            double mean = array.Average();

            return array.Sum(value => (value - mean) * (value - mean));
        }

        #endregion
    }
}
