/*
 * Declares an empty internal class with only a default constructor and no state.
 */
using evvoDor;
using evvoDor.BLL;
using evvoDor.BLL.Msc;
using System.Data.SqlClient;
using evvoDor.nordetraCompanyTableAdapters;

namespace evvoDor.BLL.Dms
{
    class TDmsFldrFileKey
    {
        public TDmsFldrFileKey()
        {
        }
    }
}
