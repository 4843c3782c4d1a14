using System.Collections.Generic;
using System.Xml;

namespace Tests.Importers
{
    /// <summary>
    /// Reads an importer's standardized hand: its HandDetails attributes and one "Action Player Seat Stack Amount Cards"
    /// text per DetailLine, leaving out attributes a line has not.
    /// </summary>
    public static class StandardizedHandLines
    {
        public static List<string> Read(string Xml, out XmlElement Details)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.LoadXml(Xml);
            Details = (XmlElement)Doc.SelectSingleNode("//HandDetails");
            List<string> Lines = new List<string>();
            foreach (XmlElement Line in Doc.SelectNodes("//DetailLine"))
            {
                List<string> Parts = new List<string>();
                foreach (string Name in new string[] { "Action", "PlayerName", "SeatNumber", "StackSize", "Amount", "Cards" })
                    if (Line.HasAttribute(Name)) Parts.Add(Line.GetAttribute(Name));
                Lines.Add(string.Join(" ", Parts));
            }
            return Lines;
        }
    }
}
