namespace evvoDor.BLL
{
    /// <summary>
    /// Audit action types (actty_actiontype.actty_id) of the keyword actions.
    /// </summary>
    public enum OITAuditAction
    {
        Add_Category = 33,
        Add_Keyword = 34
    }
}
