namespace OleManager2013_control
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.register_button = new System.Windows.Forms.Button();
            this.unregister_button = new System.Windows.Forms.Button();
            this.log_combo = new System.Windows.Forms.ComboBox();
            this.log_button = new System.Windows.Forms.Button();
            this.status_strip = new System.Windows.Forms.StatusStrip();
            this.status_label = new System.Windows.Forms.ToolStripStatusLabel();
            this.status_strip.SuspendLayout();
            this.SuspendLayout();
            // 
            // register_button
            // 
            this.register_button.Image = global::OleManager2013_control.Properties.Resources.cog;
            this.register_button.Location = new System.Drawing.Point(12, 12);
            this.register_button.Name = "register_button";
            this.register_button.Size = new System.Drawing.Size(200, 27);
            this.register_button.Text = "Зарегистрировать";
            this.register_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.register_button.Click += new System.EventHandler(this.register_button_Click);
            // 
            // unregister_button
            // 
            this.unregister_button.Image = global::OleManager2013_control.Properties.Resources.cog_delete;
            this.unregister_button.Location = new System.Drawing.Point(218, 12);
            this.unregister_button.Name = "unregister_button";
            this.unregister_button.Size = new System.Drawing.Size(200, 27);
            this.unregister_button.Text = "Отменить регистрацию";
            this.unregister_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.unregister_button.Click += new System.EventHandler(this.unregister_button_Click);
            // 
            // log_combo
            // 
            this.log_combo.DisplayMember = "Name";
            this.log_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.log_combo.Location = new System.Drawing.Point(12, 49);
            this.log_combo.Name = "log_combo";
            this.log_combo.Size = new System.Drawing.Size(150, 21);
            // 
            // log_button
            // 
            this.log_button.Image = global::OleManager2013_control.Properties.Resources.script_gear;
            this.log_button.Location = new System.Drawing.Point(168, 45);
            this.log_button.Name = "log_button";
            this.log_button.Size = new System.Drawing.Size(250, 27);
            this.log_button.Text = "Записать настройки журнала";
            this.log_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.log_button.Click += new System.EventHandler(this.log_button_Click);
            // 
            // status_strip
            // 
            this.status_strip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.status_label});
            this.status_strip.Name = "status_strip";
            // 
            // status_label
            // 
            this.status_label.Name = "status_label";
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(430, 106);
            this.Controls.Add(this.register_button);
            this.Controls.Add(this.unregister_button);
            this.Controls.Add(this.log_combo);
            this.Controls.Add(this.log_button);
            this.Controls.Add(this.status_strip);
            this.Name = "Form1";
            this.Text = "Управление M301";
            this.status_strip.ResumeLayout(false);
            this.status_strip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button register_button;
        private System.Windows.Forms.Button unregister_button;
        private System.Windows.Forms.ComboBox log_combo;
        private System.Windows.Forms.Button log_button;
        private System.Windows.Forms.StatusStrip status_strip;
        private System.Windows.Forms.ToolStripStatusLabel status_label;
    }
}
