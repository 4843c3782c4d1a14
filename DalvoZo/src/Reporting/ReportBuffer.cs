/*
 * Gathers a report's header text and separate lists of body lines, warnings and errors, each list
 * starting empty.
 */
using System.Collections.Generic;

namespace Reporting
{
    class ReportBuffer
    {
        internal string HeaderText;
        internal List<string> Lines = new List<string>();
        internal List<string> Warnings = new List<string>();
        internal List<string> Errors = new List<string>();
    }
}
