using System;
using System.Data;
using System.IO;
using Xunit;

namespace telteRo.Tests
{
    public class DateFunctionTests
    {
        // The subtracting date functions and GetDate, which MineNor's archiving-rule dialog offers.
        [Fact]
        public void Evaluate_SubtractFunctionsAndGetDate()
        {
            string lstrXml = "<document expression=\"SubtractYears(SubtractMonths(SubtractDays($due,1),1),1)\" currentvalue=\"\" newvalue=\"\" processed=\"0\"><attributes>"
                + "<attribute attributename=\"due\" datatype=\"Date\" expression=\"\" currentvalue=\"20240401\" newvalue=\"\" processed=\"0\" />"
                + "<attribute attributename=\"today\" datatype=\"Date\" expression=\"GetDate()\" currentvalue=\"\" newvalue=\"\" processed=\"0\" />"
                + "</attributes><error message=\"\" /></document>";
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(new veltevikParser().Evaluate(lstrXml)));
            Assert.Equal("", ds.Tables["error"].Rows[0]["message"].ToString());
            Assert.Equal("20230228", ds.Tables["document"].Rows[0]["newvalue"].ToString());
            Assert.Equal(DateTime.Today.ToString("yyyyMMdd"), ds.Tables["attribute"].Rows[1]["newvalue"].ToString());
        }
    }
}
