// Stand-in for the Unity Web Player ActiveX control, a host that does not run here. It plays
// nothing: it only shows the file and the token that the viewer forms hand it.
using System.Drawing;
using System.Windows.Forms;

namespace AxUnityWebPlayerAXLib
{
    public class AxUnityWebPlayer : Control
    {
        private string src;
        private string token;

        /// <summary>The file the player plays.</summary>
        public string Src
        {
            get { return src; }
            set { src = value; Invalidate(); }
        }

        /// <summary>The access token handed to the content.</summary>
        public string Token
        {
            get { return token; }
            set { token = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString("Unity Web Player stand-in\nfile: " + src + "\ntoken: " + token,
                                  Font, Brushes.Black, ClientRectangle);
        }
    }
}
