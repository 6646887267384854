using System;
using System.IO;
using System.Windows.Forms;

namespace HotFixWrapper
{
    static class Program
    {
        /// <summary>
        /// Applies the hotfix in the current folder and tells the user whether it worked.
        /// </summary>
        [STAThread]
        static void Main()
        {
            HotFixTasks hotFixTasks = new HotFixTasks();
            if (hotFixTasks.RunHotFix())
            {
                MessageBox.Show("The hotfix was applied successfully.", "HotFix", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("The hotfix failed. See " + Path.Combine(Directory.GetCurrentDirectory(), "HotFix.log") + " for details.", "HotFix", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
