namespace Simulate3DPlayer.view
{
    /// <summary>
    /// The main viewer with the player's name as its caption.
    /// </summary>
    public class Unity3dFilePlayerForm : MainForm
    {
        public Unity3dFilePlayerForm(string filePath, string token, string playerName)
            : base(filePath, token)
        {
            Text = playerName;
        }
    }
}
