/*
 * Runs the entry point with /install and /uninstall, clicks the form's buttons, and writes the log
 * config twice. Registration is checked through the ProgId key in the registry and the log path
 * through the saved app settings.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace OleManager2013_control.Tests
{
    // One class, so the tests that touch the same registry key never run at once.
    public class Tests
    {
        const string prog_id = "Resonance.M301ManagerApplication";

        static bool registered()
        {
            // The ProgId key's existence is the only sign checked: registration creates it and
            // unregistration deletes its whole tree.
            using (var key = Registry.ClassesRoot.OpenSubKey(prog_id))
                return key != null;
        }


        static void main(string argument)
        {
            // Resetting first keeps a nonzero code left by an earlier run from failing this check.
            // The entry point gets a one-element argument array.
            Environment.ExitCode = 0;
            typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { new[] { argument } });
            Assert.Equal(0, Environment.ExitCode);
        }


        [Fact]
        public void install_and_uninstall_arguments()
        {
            main("/install");
            Assert.True(registered());
            main("/uninstall");
            Assert.False(registered());
        }


        [Fact]
        public void window_buttons_register_and_unregister()
        {
            using (var form = new Form1())
            {
                // PerformClick raises Click only when the button can be selected, which needs the
                // form shown.
                form.Show();
                ((Button)form.Controls["register_button"]).PerformClick();
                Assert.True(registered());
                // Items[0] is status_label, the only item the designer adds to the strip.
                var status = ((StatusStrip)form.Controls["status_strip"]).Items[0];
                Assert.Equal("Зарегистрировано", status.Text);
                ((Button)form.Controls["unregister_button"]).PerformClick();
                Assert.False(registered());
                Assert.Equal("Регистрация отменена", status.Text);
            }
        }


        [Fact]
        public void write_config_replaces_log_path()
        {
            new file_logtarget("/tmp/first.log").write_config();
            new file_logtarget("/tmp/second.log").write_config();
            var config = ConfigurationManager.OpenExeConfiguration(typeof(Resonance.M301ManagerApplication).Assembly.Location);
            Assert.Equal("/tmp/second.log", config.AppSettings.Settings["log"].Value);
        }
    }
}
