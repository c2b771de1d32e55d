using System.Windows.Forms;

namespace Simulate3DPlayer.view
{
    /// <summary>
    /// Shown when the Unity Web Player is not registered: a file can only be opened once it is
    /// installed. OK closes it.
    /// </summary>
    public class SetupUnityWebPlayer : Form
    {
        public SetupUnityWebPlayer()
        {
            Text = "Unity Web Player";
            ClientSize = new System.Drawing.Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(270, 75) };
            Controls.Add(new Label { Text = "The Unity Web Player must be installed before a file can be opened.", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(336, 50) });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
