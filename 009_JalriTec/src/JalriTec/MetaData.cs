/*
 * Mutable record that Parser fills per token: its text, kind, start offset and length.
 */
namespace JalriTec
{
    public class MetaData
    {
        public string currentToken;
        public ETokenType currentTokenType;
        public int startMark;
        public int length;
        public string functionName;
        public int paramNumber;
        public string paramDataName;      
    }
}
