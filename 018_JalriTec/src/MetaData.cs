/*
 * Mutable record that Parser.GetMetaData fills for the caret token: its text, kind, data type and
 * span, plus the enclosing function and that parameter's declared type and name.
 */
namespace JalriTec
{
    public class MetaData
    {
        public string currentToken;
        public ETokenType currentTokenType;
        public DataType currentTokenDataType = new DataType(EDataType.Undefined);
        public int startMark;
        public int length;
        public string functionName;
        public int paramNumber;
        public DataType paramDataType = new DataType(EDataType.Undefined);
        public string paramDataName;
    }
}
