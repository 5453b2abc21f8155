/*
 * Registers or unregisters the M301 manager by calling Program.register and Program.unregister,
 * and writes a log path into its config through a chosen provider. Each outcome is shown as an
 * icon and text in the status strip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OleManager2013_control
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            // The only provider added is the file one, so index 0 always selects it.
            // log_button_Click casts SelectedItem to Ilogtarget_provider, so every item added here
            // must implement it.
            log_combo.Items.Add(new file_logtarget_provider());
            log_combo.SelectedIndex = 0;
        }


        void show_status(Image image, string text)
        {
            status_label.Image = image;
            status_label.Text = text;
        }


        void register_button_Click(object sender, EventArgs e)
        {
            // A failure throws on to Application_ThreadException and leaves the error status shown.
            show_status(Properties.Resources.cancel, "Ошибка регистрации");
            // A false result leaves the error status set above on screen.
            if (Program.register())
                show_status(Properties.Resources.accept, "Зарегистрировано");
        }


        void unregister_button_Click(object sender, EventArgs e)
        {
            show_status(Properties.Resources.cancel, "Ошибка разрегистрации");
            if (Program.unregister())
                show_status(Properties.Resources.accept, "Регистрация отменена");
        }


        void log_button_Click(object sender, EventArgs e)
        {
            // Cancelling the save dialog makes provide throw OperationCanceledException, so
            // write_config and the status update are skipped.
            var target = ((Ilogtarget_provider)log_combo.SelectedItem).provide(this);
            target.write_config();
            show_status(Properties.Resources.accept, target.Name);
        }
    }
}
