/*
 * Holds one set of summary statistics for a data series together with text fields that label and
 * describe it; it has public fields only and no methods.
 */
using System;

namespace Measurements
{
    class MeasurementRecord
    {
        public double Mean;
        public double Median;
        public double Minimum;
        public double Maximum;
        /// <summary>
        /// Nothing here derives or checks Range, Variance, StandardDeviation or the percentiles, so
        /// whoever fills the record must keep them consistent with Minimum, Maximum and each other.
        /// </summary>
        public double Range;
        public double Variance;
        public double StandardDeviation;
        public double Sum;
        public double SumOfSquares;
        public double Skewness;
        public double Kurtosis;
        public double FirstQuartile;
        public double ThirdQuartile;
        public double Percentile90;
        public double Percentile95;
        public double Percentile99;
        public string Title;
        public string Label;
        public string Description;
        public string Unit;
        public string Category;
        public string Source;
    }
}
