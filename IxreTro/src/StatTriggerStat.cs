/*
 * Holds a named statistic with its average, sample size, category and a list of value bands, each
 * with a color and description, and fills them from an XML element. StatRange is read-only once
 * constructed. StatTriggerStat builds one StatRange for every Range element found beneath its
 * node.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace IxreTro
{
    /// <summary>
    /// Value band whose fields are set only by the constructor and exposed only through getters, so
    /// it cannot change after creation.
    /// </summary>
    public class StatRange
    {
        private double minValue;
        public double MinValue
        {
            get { return minValue; }
        }
        private double maxValue;
        public double MaxValue
        {

            get { return maxValue; }
        }
        private string rangeColor;

        public string RangeColor
        {
            get { return rangeColor; }
        }
        private string description;

        public string Description
        {
            get { return description; }
        }
        public StatRange(double MinValue, double MaxValue, string RangeColor, string Description)
        {
            minValue = MinValue;
            maxValue = MaxValue;
            rangeColor = RangeColor;
            description = Description;
        }
    }
    public class StatTriggerStat
    {
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private double average;

        public double Average
        {
            get { return average; }
            set { average = value; }
        }
        private int samplesize;

        public int Samplesize
        {
            get { return samplesize; }
            set { samplesize = value; }
        }
        private string category;

        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        /// <summary>
        /// Starts as an empty list rather than null, so loading can append at once; the setter can
        /// still replace the whole list.
        /// </summary>
        private List<StatRange> sRList = new List<StatRange>();
        public List<StatRange> SRList
        {
            get { return sRList; }
            set { sRList = value; }
        }

        /// <summary>
        /// Each attribute lookup yields null when the attribute is missing, so a missing Name,
        /// Average, ProRateSample or Category throws. Numbers are parsed with the current thread
        /// culture. Description is not read here.
        /// </summary>
        public void LoadWithXMLNode(XmlNode Node)
        {
            this.name = Node.Attributes["Name"].Value.ToString();
            this.average = double.Parse(Node.Attributes["Average"].Value.ToString());
            this.samplesize = int.Parse(Node.Attributes["ProRateSample"].Value.ToString());
            this.category = Node.Attributes["Category"].Value.ToString();

            // The pattern matches Range elements at any depth below this node, not only direct
            // children.
            var xnl = Node.SelectNodes(".//Range");
            double minVal;
            double maxVal;
            string color;
            string range;

            foreach (XmlNode xn in xnl)
            {
                minVal = double.Parse(xn.Attributes["MinVal"].Value.ToString());
                maxVal = double.Parse(xn.Attributes["MaxVal"].Value.ToString());
                color = xn.Attributes["Color"].Value.ToString();
                range = xn.Attributes["Description"].Value.ToString();

                // Appends without clearing first, so loading the same stat twice doubles its
                // ranges.
                sRList.Add(new StatRange(minVal, maxVal, color, range));
            }
        }
    }
}
