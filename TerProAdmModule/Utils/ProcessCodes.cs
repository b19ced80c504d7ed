/*
 * Loads every standard's table when the class is first used, then answers counts and title lookups
 * from those dictionaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TerProAdmModule.ApiModels;

namespace TerProAdmModule.Utils
{
    /// <summary>
    /// The process code tables, one embedded resource of "code&lt;TAB&gt;title" lines a standard,
    /// read once.
    /// </summary>
    public static class ProcessCodes
    {
        /// <summary>
        /// Built during static initialization with one entry per enum value, so a missing resource
        /// fails the first use of the class.
        /// </summary>
        static readonly Dictionary<ProcessCodeStandard, Dictionary<string, string>> tables =
            Enum.GetValues<ProcessCodeStandard>().ToDictionary(standard => standard, Read);

        public static int Count(ProcessCodeStandard standard)
        {
            return tables[standard].Count;
        }

        public static string GetTitle(ProcessCodeStandard standard, string code)
        {
            // An unknown code gives an empty string, not null.
            return tables[standard].TryGetValue(code, out var title) ? title : "";
        }

        static Dictionary<string, string> Read(ProcessCodeStandard standard)
        {
            var assembly = typeof(ProcessCodes).Assembly;
            using (var stream = assembly.GetManifestResourceStream($"TerProAdmModule.Resources.{standard}.txt"))
            using (var reader = new StreamReader(stream))
            {
                var table = new Dictionary<string, string>();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var tab = line.IndexOf('\t');
                    // Lines without a tab, or starting with one, are skipped; a later duplicate
                    // code overwrites the earlier title.
                    if (tab > 0)
                        table[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
                return table;
            }
        }
    }
}
