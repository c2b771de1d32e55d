/*
 * Checks that Unity3dFilePlayerForm, without being shown, takes its third argument as the title.
 * It must pass the file path and the token string unchanged to its single AxUnityWebPlayer
 * control.
 */
using System.IO;
using System.Linq;
using AxUnityWebPlayerAXLib;
using Simulate3DPlayer.view;
using Xunit;

namespace Tests
{
    public class PlayerTests
    {
        [Fact]
        public void PlayerFormShowsTheNameAndHandsThePlayerFileAndToken()
        {
            string file = Path.GetTempFileName();
            using (Unity3dFilePlayerForm form = new Unity3dFilePlayerForm(file, "123 45 6", "Demo"))
            {
                Assert.Equal("Demo", form.Text);
                AxUnityWebPlayer player = form.Controls.OfType<AxUnityWebPlayer>().Single();
                Assert.Equal(file, player.Src);
                Assert.Equal("123 45 6", player.Token);
            }
            File.Delete(file);
        }
    }
}
