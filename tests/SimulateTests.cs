/*
 * Checks the number strings UnityUntil1 builds by undoing their XOR masks with digits the strings
 * themselves carry.
 */
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DorlaTo.Simulate;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class SimulateTests
    {
        private static byte[] Numbers(string text)
        {
            // Every run of digits becomes one byte, and a run above 255 makes byte.Parse throw.
            return Regex.Matches(text, @"\d+").Cast<Match>().Select(m => byte.Parse(m.Value)).ToArray();
        }

        [Fact]
        public void ActivateCodeStartsWithTheKeyThatEndsItsPlainText()
        {
            string code = new UnityUntil1().ActivateCode();

            string key = code.Substring(0, 3);
            Assert.Matches(@"^\d{3}$", key);
            // The method XORs every byte with the key's first byte.
            byte[] bytes = Numbers(code.Substring(3));
            // The mask is the character code of the key's first digit, so a key starting with 4
            // XORs every byte with 52.
            string plain = Encoding.Default.GetString(bytes.Select(b => (byte)(b ^ key[0])).ToArray());
            Assert.EndsWith(key, plain);
        }

        [Fact]
        public void LoadSceneCodeHoldsTheSceneBytesBetweenRoundAndNumber()
        {
            string scene = "场景 Scene 01";
            byte[] sceneBytes = Encoding.UTF8.GetBytes(scene);

            int[] numbers = Regex.Matches(new UnityUntil1().LoadSceneCode(scene), @"\d+").Cast<Match>().Select(m => int.Parse(m.Value)).ToArray();

            // The first number is the round and the last is the three-digit number. Everything
            // between is one value per UTF-8 byte of the scene, 15 for this name.
            int round = numbers[0];
            int number = numbers[numbers.Length - 1];
            Assert.InRange(round, 1, 5);
            Assert.InRange(number, 100, 999);
            Assert.Equal(sceneBytes.Length, numbers.Length - 2);
            byte numberKey = (byte)number.ToString()[0];
            byte[] unmasked = numbers.Skip(1).Take(sceneBytes.Length).Select(b => (byte)(b ^ numberKey)).ToArray();
            // Position 0 never equals the round, so it takes the other key as well.
            Assert.NotEqual(0, sceneBytes[0] ^ unmasked[0]);
            for (int i = 0; i < sceneBytes.Length; i++)
            {
                // Only positions where i % 5 equals the round carry the number mask alone; for
                // round 2 these are 2, 7 and 12. Every other position shares one extra constant
                // mask.
                if (i % 5 == round)
                    Assert.Equal(sceneBytes[i], unmasked[i]);
                else
                    Assert.Equal(sceneBytes[0] ^ unmasked[0], sceneBytes[i] ^ unmasked[i]);
            }
        }
    }
}
