using MineNor.Dms;

namespace MineNor.Cmn
{
    /// <summary>
    /// The archiving step of the document class wizard: the class's archiving rules
    /// (FrmDmsDocTypeArch), opened with AddNew when it has none yet, else Modify.
    /// </summary>
    public class FrmDmsDocTypeArchive : FrmDmsDocTypeArch
    {
        public FrmDmsDocTypeArchive()
        {
            this.Text = "Document Class : Archiving Rules";
        }
    }
}
