/*
 * Sets up a file as the log destination. The provider asks for a .log path in a save dialog, and
 * the target it returns stores that path as the "log" app setting in the config file of the
 * assembly that holds Resonance.M301ManagerApplication.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace OleManager2013_control
{
    internal class file_logtarget_provider : Ilogtarget_provider
    {
        public string Name { get { return "Файл"; } }


        public Ilogtarget provide(IWin32Window window)
        {
            using (var dialog = new SaveFileDialog { Filter = "Журнал (*.log)|*.log", FileName = "M301.log" })
            {
                // Cancelling throws instead of returning null, so a caller never gets a target
                // without a path.
                if (dialog.ShowDialog(window) != DialogResult.OK)
                    throw new OperationCanceledException();
                return new file_logtarget(dialog.FileName);
            }
        }
    }


    internal class file_logtarget : Ilogtarget
    {
        readonly string path;

        public file_logtarget(string path)
        {
            this.path = path;
        }


        public string Name { get { return path; } }


        /// <summary>
        /// Writes the path into the config of the assembly that Program.register registers.
        /// </summary>
        public void write_config()
        {
            var config = ConfigurationManager.OpenExeConfiguration(typeof(Resonance.M301ManagerApplication).Assembly.Location);
            // Removing first leaves exactly one "log" entry holding this path, even after repeated
            // writes, as write_config_replaces_log_path checks.
            config.AppSettings.Settings.Remove("log");
            config.AppSettings.Settings.Add("log", path);
            config.Save();
        }
    }
}
