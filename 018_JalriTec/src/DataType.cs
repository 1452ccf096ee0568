/*
 * Holds a data kind plus an enum name that is kept only for the Enum kind; every constructor and
 * setter writes both fields together, clearing the name for other kinds.
 */
namespace JalriTec
{
    public class DataType
    {
        public EDataType dataType;
        public string enumName;

        public DataType (EDataType dt)
        {
            dataType = dt;
            enumName = null;
        }

        public DataType (string enm)
        {
            dataType = EDataType.Enum;
            enumName = enm;
        }

        public void SetDataType (EDataType dt)
        {
            dataType = dt;
            enumName = null;
        }

        public void SetDataType (string enm)
        {
            dataType = EDataType.Enum;
            enumName = enm;
        }
    }
}
