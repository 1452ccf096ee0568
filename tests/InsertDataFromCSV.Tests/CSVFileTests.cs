/*
 * Writes a two-row CSV file to a temporary path and checks that CSVFile splits it into fields,
 * keeping the comma inside a quoted field and turning each doubled quote into one.
 */
using System.IO;
using Xunit;

namespace InsertDataFromCSV.Tests
{
    public class CSVFileTests
    {
        [Fact]
        public void QuotedFieldsKeepTheirCommasAndQuotes()
        {
            string lstrPath = Path.GetTempFileName();
            // The second row's third field is "He said ""paid""" on disk and must read back as He
            // said "paid".
            File.WriteAllText(lstrPath, "1001,Invoice,\"Smith, John\",Text,7\r\n1002,Invoice,\"He said \"\"paid\"\"\",Text,8\r\n");
            try
            {
                CSVFile lcsvFile = new CSVFile(lstrPath);

                Assert.Equal(2, lcsvFile.Rows.Count);
                Assert.Equal(new[] { "1001", "Invoice", "Smith, John", "Text", "7" }, lcsvFile.Rows[0].Fields);
                Assert.Equal("He said \"paid\"", lcsvFile.Rows[1].Fields[2]);
            }
            finally { File.Delete(lstrPath); }
        }
    }
}
