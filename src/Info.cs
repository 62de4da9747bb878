/*
 * Builds an about dialog entirely in code: a label showing the executing assembly's name and
 * version, and an OK button. The button is the accept button and returns DialogResult.OK, so Enter
 * or a click closes the dialog when it is shown modally.
 */
using System.Reflection;
using System.Windows.Forms;

namespace JaldeVo
{
    public class Info : Form
    {
        public Info()
        {
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            Label label_name = new Label { Text = name.Name + " " + name.Version, Name = "label_name", AutoSize = true, Location = new System.Drawing.Point(20, 20) };
            Button button_ok = new Button { Text = "OK", Name = "button_ok", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(100, 60) };
            Controls.Add(label_name);
            Controls.Add(button_ok);
            AcceptButton = button_ok;
            ClientSize = new System.Drawing.Size(280, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Info";
        }
    }
}
