/*
 * Holds one time adjustment for each of a fixed set of site IDs, read from a comma-separated
 * config string by position and written back in the same comma-separated form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace IxreTro
{
    public class SiteTimeAdjustments
    {
        private Dictionary<int,SiteTimeAdjustment> sites = new Dictionary<int, SiteTimeAdjustment>();
        public Dictionary<int,SiteTimeAdjustment> Sites
        {
          get { return sites; }
          set { sites = value; }
        }
		
		public SiteTimeAdjustments(string ConfigString)
        {
            // Twenty-one IDs with 11 and 13 absent; the i-th config value belongs to the i-th ID.
            // For "1.5,-2", site 0 gets 1.5, site 1 gets -2 and the rest get 0; extra values are
            // ignored. Values parse with the invariant culture, so "." is the decimal separator,
            // and a non-numeric entry, including the single empty piece from an empty string,
            // throws.
            int[] SiteIDsForTimeAdj = { 0, 1, 2, 3, 4, 5, 6, 7, 8,9,10,12,14,15,16,17,18,19,20,21,22 };
            string[] timeSections = ConfigString.Split(',');
            for (int i = 0; i < SiteIDsForTimeAdj.Length; i++)
            {
                if (timeSections.Length > i)
                    Sites.Add(SiteIDsForTimeAdj[i], new SiteTimeAdjustment(SiteIDsForTimeAdj[i], double.Parse(timeSections[i], CultureInfo.InvariantCulture)));
                else
                    Sites.Add(SiteIDsForTimeAdj[i], new SiteTimeAdjustment(SiteIDsForTimeAdj[i], 0));
            }
        }

        /// <summary>
        /// Writes only the values, with no IDs, in dictionary enumeration order; the constructor
        /// reassigns them by position.
        /// </summary>
        public string SerializeSites()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<int, SiteTimeAdjustment> kvp in Sites)
            {
                sb.Append(kvp.Value.Adjustment.ToString(CultureInfo.InvariantCulture) + ",");
            }
            // Drops the trailing comma; an empty Sites would make this Remove(-1, 1) and throw.
            sb = sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }
    }

    public class SiteTimeAdjustment
    {
        int siteID;
        double adjustment;
        public int SiteID
        {
            get { return siteID; }
            set { siteID = value; }
        }

        public double Adjustment
        {
            get { return adjustment; }
            set { adjustment = value; }
        }
        
        public SiteTimeAdjustment(int SiteID, double Adjustment)
        {
            this.siteID = SiteID;
            this.adjustment = Adjustment;
        }
    }
}
