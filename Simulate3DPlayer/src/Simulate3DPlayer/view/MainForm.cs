using System.Windows.Forms;
using AxUnityWebPlayerAXLib;

namespace Simulate3DPlayer.view
{
    /// <summary>
    /// Hosts the Unity Web Player filling the window, playing the file and holding the token.
    /// </summary>
    public class MainForm : Form
    {
        private readonly AxUnityWebPlayer unityPlayer = new AxUnityWebPlayer();

        public MainForm(string filePath, string token)
        {
            ClientSize = new System.Drawing.Size(1024, 768);
            unityPlayer.Dock = DockStyle.Fill;
            Controls.Add(unityPlayer);
            unityPlayer.Src = filePath;
            unityPlayer.Token = token;
        }
    }
}
