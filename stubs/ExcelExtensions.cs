// Stand-in for the ArrayToExcel library, which no package registry here serves: only the members ObsaTra calls.
// The workbook is built with ClosedXML.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ClosedXML.Excel;

namespace ArrayToExcel
{
    public static class ExcelExtensions
    {
        /// <summary>
        /// Returns the bytes of an .xlsx workbook with one sheet: a header row of T's public
        /// property names, then one row per item. Anonymous types work.
        /// </summary>
        public static byte[] ToExcel<T>(this IEnumerable<T> items)
        {
            var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                      .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                                      .ToArray();

            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.Worksheets.Add("Sheet1");
                for (int column = 0; column < properties.Length; column++)
                {
                    sheet.Cell(1, column + 1).Value = properties[column].Name;
                }

                int row = 2;
                foreach (var item in items)
                {
                    for (int column = 0; column < properties.Length; column++)
                    {
                        object value = item == null ? null : properties[column].GetValue(item);
                        sheet.Cell(row, column + 1).Value = XLCellValue.FromObject(value);
                    }
                    row++;
                }

                using (var stream = new MemoryStream())
                {
                    workbook.SaveAs(stream);
                    return stream.ToArray();
                }
            }
        }
    }
}
