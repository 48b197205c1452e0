using System.Drawing;
using System.Windows.Forms;
using CalcioWinner_DL;

namespace CalcioWinner
{
    /// <summary>
    /// What the program's windows share: the data manager and the grid styles.
    /// </summary>
    public static class Statiche
    {
        /// <summary>
        /// Created and opened by Program.Main.
        /// </summary>
        public static DLManager dlMgr;

        /// <summary>
        /// Enabled and read-only, with no new-row placeholder.
        /// </summary>
        public static void SetGridStyle(DataGridView grid)
        {
            grid.Enabled = true;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.DefaultCellStyle.ForeColor = SystemColors.ControlText;
            grid.DefaultCellStyle.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Disabled and greyed.
        /// </summary>
        public static void DisableGrid(DataGridView grid)
        {
            grid.Enabled = false;
            grid.DefaultCellStyle.ForeColor = SystemColors.GrayText;
            grid.DefaultCellStyle.BackColor = SystemColors.Control;
        }
    }
}
