using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SC
{
    /// <summary>
    /// バージョン情報ダイアログ: the program's name and version from its assembly, and an OK button.
    /// </summary>
    public class AboutDialog : Form
    {
        public AboutDialog()
        {
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(20, 20);
            label.Text = String.Format("{0} {1}", name.Name, name.Version);
            Button okButton = new Button();
            // With DialogResult set, a click closes a dialog shown by ShowDialog and returns OK,
            // with no click handler.
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(105, 60);
            okButton.Text = "OK";
            // The label is added first; the About test reads it back as Controls[0].
            this.Controls.Add(label);
            this.Controls.Add(okButton);
            this.AcceptButton = okButton;
            this.ClientSize = new Size(200, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About ImageKnife";
        }
    }
}
