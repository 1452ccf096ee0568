using evvoDor;
using evvoDor.BLL;
using evvoDor.BLL.Msc;
using System.Data.SqlClient;
using evvoDor.nordetraCompanyTableAdapters;

namespace evvoDor.BLL.Dms
{
    /// <summary>
    /// Has no members beyond an empty constructor. Keywords are attached through
    /// TDmsKey.AttachKeywordToFolder and AttachKeywordToFile.
    /// </summary>
    class TDmsFldrFileKey
    {
        public TDmsFldrFileKey()
        {
        }
    }
}
public class nordetraCompany 
{
    public nordetraCompany()
    {}
    private class OIT_Folder_File_KeywordsRow 
    {
        public OIT_Folder_File_KeywordsRow()
        {}
    }
    private class OIT_Folder_File_KeywordsDataTable 
    {
        public OIT_Folder_File_KeywordsDataTable()
        {}
    }
}
