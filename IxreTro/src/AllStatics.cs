/*
 * Holds ten shared static string-to-int dictionaries that any code in the assembly can read or
 * replace; the class keeps no other state.
 */
using System.Collections.Generic;

internal class AllStatics
{
    /// <summary>
    /// Each table starts as null, so it must be assigned before any lookup or it throws
    /// NullReferenceException.
    /// </summary>
    internal static Dictionary<string, int> LookupTable1;
    internal static Dictionary<string, int> LookupTable2;
    internal static Dictionary<string, int> LookupTable3;
    internal static Dictionary<string, int> LookupTable4;
    internal static Dictionary<string, int> LookupTable5;
    internal static Dictionary<string, int> LookupTable6;
    internal static Dictionary<string, int> LookupTable7;
    internal static Dictionary<string, int> LookupTable8;
    internal static Dictionary<string, int> LookupTable9;
    internal static Dictionary<string, int> LookupTable10;
}
