/*
 * Exposes two static string-to-int dictionaries shared across the program. Nothing here creates
 * them, so both are null until assigned.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Npgsql;

using System.Security.Cryptography;
using Microsoft.Win32;
using DalvoZo.ReportHandWS;

class Lookups
{
    internal static Dictionary<string, int> PrimaryIndex;
    internal static Dictionary<string, int> SecondaryIndex;
}
