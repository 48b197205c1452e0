using System;
using System.Configuration;
using System.Windows.Forms;
using CalcioWinner_DL;
using MSCommonClasses;

namespace CalcioWinner
{
    static class Program
    {
        /// <summary>
        /// Opens the database named in App.config, shows the forecast window, then closes it.
        /// </summary>
        [STAThread]
        static void Main()
        {
            DatabaseType tipo = (DatabaseType)Enum.Parse(typeof(DatabaseType), ConfigurationManager.AppSettings["DatabaseType"]);
            Statiche.dlMgr = new DLManager(ConfigurationManager.AppSettings["ConnectionString"], tipo);
            Statiche.dlMgr.OpenConnection();
            Application.Run(new FormPronostico());
            Statiche.dlMgr.CloseConnection();
        }
    }
}
