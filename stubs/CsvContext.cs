// Stand-in for the LINQtoCSV library, which no package registry here serves: only the members ObsaTra calls.
// The writing itself is done by CsvHelper.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using CsvHelper;

namespace LINQtoCSV
{
    /// <summary>Options for <see cref="CsvContext.Write{T}"/>: a comma between fields and a header row.</summary>
    public class CsvFileDescription
    {
    }

    public class CsvContext
    {
        /// <summary>
        /// Writes <paramref name="values"/> to <paramref name="fileName"/> (UTF-8): a header row of
        /// T's public property names, then one row per item. Anonymous types work.
        /// </summary>
        public void Write<T>(IEnumerable<T> values, string fileName, CsvFileDescription fileDescription)
        {
            using (var writer = new StreamWriter(fileName, false, new UTF8Encoding(true)))
            using (var csv = new CsvWriter(writer, CultureInfo.InvariantCulture))
            {
                csv.WriteHeader<T>();
                csv.NextRecord();
                foreach (var value in values)
                {
                    csv.WriteRecord(value);
                    csv.NextRecord();
                }
            }
        }
    }
}
