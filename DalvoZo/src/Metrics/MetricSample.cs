/*
 * Bundles ten float parameters, a label and an enable flag in a mutable struct. Assigning it
 * copies the struct.
 */
using BelteLin;

namespace Metrics
{
    struct MetricSample
    {
        public float Weight;
        public float Bias;
        public float Scale;
        public float Threshold;
        public float Margin;
        public string Label;
        public float Offset;
        public float Ceiling;
        public float Floor;
        public float Rate;
        /// <summary>
        /// Defaults to false, so a sample built with default values starts disabled.
        /// </summary>
        public bool IsEnabled;
    }
}
