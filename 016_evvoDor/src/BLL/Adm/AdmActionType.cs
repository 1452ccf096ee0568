namespace evvoDor.BLL.Adm
{
    /// <summary>
    /// Audit action types (actty_actiontype.actty_id) of the company actions.
    /// </summary>
    public class AdmActionType
    {
        public enum AdmActionTypes
        {
            CompanyCreated = 8,
            CompanyLogin = 9,
            CompanyLogout = 10
        }
    }
}
