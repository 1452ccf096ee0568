using System;
using System.Windows.Forms;

namespace InsertDataFromCSV
{
    static class Program
    {
        /// <summary>
        /// Arguments: CSV file, import record id, interface type (1 or 2), server, database,
        /// user id and password (a blank user id selects Windows authentication).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args[0], Convert.ToInt64(args[1]), Convert.ToInt32(args[2]), args[3], args[4], args[5], args[6]));
        }
    }
}
