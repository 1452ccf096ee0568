using System.Data;
using System.IO;
using Xunit;

namespace telteRo.Tests
{
    public class VeltevikParserTests
    {
        // Builds the document DraraRa hands over: one document formula, attributes
        // (name, expression, current value), the CreationDate system variable and the error row.
        static DataSet Evaluate(string lstrDocExpr, params string[] lstrAtr)
        {
            string lstrXml = "<document expression=\"" + lstrDocExpr + "\" currentvalue=\"\" newvalue=\"\" processed=\"0\"><attributes>";
            for (int i = 0; i < lstrAtr.Length; i += 3)
                lstrXml += "<attribute attributename=\"" + lstrAtr[i] + "\" datatype=\"String\" expression=\"" + lstrAtr[i + 1]
                         + "\" currentvalue=\"" + lstrAtr[i + 2] + "\" newvalue=\"\" processed=\"0\" />";
            lstrXml += "</attributes><systemvariables><systemvariable variablename=\"CreationDate\" value=\"20240131\" />"
                     + "<systemvariable variablename=\"CreatedBy\" value=\"admin\" /></systemvariables><error message=\"\" /></document>";
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(new veltevikParser().Evaluate(lstrXml.Replace("'", "&quot;"))));
            return ds;
        }

        static string Value(DataSet ds, string lstrName)
        {
            foreach (DataRow dr in ds.Tables["attribute"].Rows)
                if (dr["attributename"].ToString() == lstrName) return dr["newvalue"].ToString();
            return null;
        }

        [Fact]
        public void Evaluate_FillsEveryFunctionAndTheDocumentFormula()
        {
            DataSet ds = Evaluate("Join('INV-',$num,'-',GetYYYY(CreationDate()))",
                "num", "PadLeft($raw,6,'0')", "",
                "raw", "", "42",
                "part", "SubString('ABCDEF',2,3)", "",
                "gap", "Join('a',Space(2),'b')", "",
                "due", "AddDays(CreationDate(),30)", "",
                "next", "AddMonths(CreationDate(),1)", "",
                "renew", "AddYears('20240229',1)", "",
                "dd", "GetDD($due)", "",
                "mm", "GetMM($due)", "",
                "by", "#CreatedBy", "");

            Assert.Equal("", ds.Tables["error"].Rows[0]["message"].ToString());
            Assert.Equal("000042", Value(ds, "num"));
            Assert.Equal("BCD", Value(ds, "part"));
            Assert.Equal("a  b", Value(ds, "gap"));
            Assert.Equal("20240301", Value(ds, "due"));
            Assert.Equal("20240229", Value(ds, "next"));
            Assert.Equal("20250228", Value(ds, "renew"));
            Assert.Equal("01", Value(ds, "dd"));
            Assert.Equal("03", Value(ds, "mm"));
            Assert.Equal("admin", Value(ds, "by"));
            Assert.Equal("INV-000042-2024", ds.Tables["document"].Rows[0]["newvalue"].ToString());
        }

        [Fact]
        public void Evaluate_VariablesAfterASpaceAreRead()
        {
            DataSet ds = Evaluate("", "a", "", "x", "b", "", "y", "ab", "Join($a, $b)", "", "pad", "PadLeft( $a, 3, '0')", "");

            Assert.Equal("xy", Value(ds, "ab"));
            Assert.Equal("00x", Value(ds, "pad"));
        }

        [Fact]
        public void Evaluate_ReferencesToLaterRowsWaitForThem_EmptyValuesStillJoin()
        {
            DataSet ds = Evaluate("", "j", "Join('A',$late)", "", "b", "$late", "", "late", "PadLeft('1',2,'0')", "",
                "opt", "", "", "e", "Join('x',$opt,'y')", "");

            Assert.Equal("A01", Value(ds, "j"));
            Assert.Equal("01", Value(ds, "b"));
            Assert.Equal("xy", Value(ds, "e"));
        }

        [Fact]
        public void Evaluate_UnknownFunctionAndAttributeAreReported_OthersStillEvaluate()
        {
            DataSet ds = Evaluate("", "bad", "Reverse('abc')", "", "missing", "PadLeft($nosuch,3,'0')", "", "ok", "Space(1)", "");

            string lstrMessage = ds.Tables["error"].Rows[0]["message"].ToString();
            Assert.Contains("Invalid function [Reverse]", lstrMessage);
            Assert.Contains("Invalid Attribute [$nosuch]", lstrMessage);
            Assert.Equal("", Value(ds, "bad"));
            Assert.Equal(" ", Value(ds, "ok"));
        }

        [Fact]
        public void Evaluate_ReferenceCycleStaysEmptyAndEnds()
        {
            DataSet ds = Evaluate("", "a", "PadLeft($b,2,'0')", "", "b", "PadLeft($a,2,'0')", "", "c", "GetDD($a)", "");

            Assert.Equal("", Value(ds, "a"));
            Assert.Equal("", Value(ds, "b"));
            Assert.Equal("", Value(ds, "c"));
            Assert.Equal("", ds.Tables["error"].Rows[0]["message"].ToString());
        }

        [Fact]
        public void Evaluate_BadArgumentReportsTheFunctionsSyntax()
        {
            DataSet ds = Evaluate("", "d", "AddDays('2024',1)", "");

            Assert.Contains("Invalid syntax for AddDays", ds.Tables["error"].Rows[0]["message"].ToString());
            Assert.Equal("", Value(ds, "d"));
        }
    }
}
