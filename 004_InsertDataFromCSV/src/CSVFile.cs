using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.FileIO;

namespace InsertDataFromCSV
{
    /// <summary>
    /// The rows of a comma-separated file with no header line. A field may be enclosed in
    /// double quotes, so it can hold commas; the quotes are not part of the value.
    /// </summary>
    public class CSVFile
    {
        public List<CSVRow> Rows = new List<CSVRow>();

        public CSVFile(string lstrPath)
        {
            using (TextFieldParser ltfpParser = new TextFieldParser(lstrPath))
            {
                ltfpParser.TextFieldType = FieldType.Delimited;
                ltfpParser.SetDelimiters(",");
                ltfpParser.HasFieldsEnclosedInQuotes = true;
                while (!ltfpParser.EndOfData)
                {
                    Rows.Add(new CSVRow(ltfpParser.ReadFields()));
                }
            }
        }
    }

    /// <summary>
    /// One line of a CSVFile, its values in file order.
    /// </summary>
    public class CSVRow
    {
        public string[] Fields;

        public CSVRow(string[] lstrFields)
        {
            Fields = lstrFields;
        }
    }
}
