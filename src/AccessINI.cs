using System;
using System.Collections.Generic;
using System.IO;

namespace HotFixWrapper
{
    /// <summary>
    /// Reads an INI file: [Section] lines and key=value lines, then closes the reader. Section and key names are matched without regard to case.
    /// </summary>
    internal class AccessINI
    {
        private Dictionary<string, string> dValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public AccessINI(TextReader trIni)
        {
            string sSection = string.Empty;
            string sLine;
            while ((sLine = trIni.ReadLine()) != null)
            {
                sLine = sLine.Trim();
                int iEquals = sLine.IndexOf('=');
                if (sLine.StartsWith("[") && sLine.EndsWith("]"))
                {
                    sSection = sLine.Substring(1, sLine.Length - 2).Trim();
                }
                else if (iEquals > 0)
                {
                    // Entries are stored as "section]key". For example, Files=a.dll under [APFW]
                    // becomes "APFW]Files". Lines before any header use the section "", giving
                    // "]Files".
                    string sKey = sSection + "]" + sLine.Substring(0, iEquals).Trim();
                    // The first occurrence of a key within a section wins, and later duplicates
                    // are dropped. The value is everything after the first '=', so it may itself
                    // contain '='.
                    if (!dValues.ContainsKey(sKey))
                    {
                        dValues.Add(sKey, sLine.Substring(iEquals + 1).Trim());
                    }
                }
            }
            // The reader is closed here, so each new instance needs a freshly opened reader.
            trIni.Close();
        }

        /// <summary>
        /// Returns the value of the key in the section, or "" when either is missing.
        /// </summary>
        public string GetValue(string sSection, string sKey)
        {
            string sValue;
            return dValues.TryGetValue(sSection + "]" + sKey, out sValue) ? sValue : string.Empty;
        }
    }
}
