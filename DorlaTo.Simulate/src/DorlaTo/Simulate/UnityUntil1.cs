/*
 * Builds space-separated numeric codes by XOR-masking text bytes. ActivateCode uses the last three
 * digits of the tick count as its key and masks a formatted current date followed by the full tick
 * count. LoadSceneCode masks a caller string first with a fixed decoded key and then with the
 * digits of a random three-digit number. Both return a leading key or selector, then each masked
 * byte in decimal, using LicenseGuard.DecodeBase64Unicode for the separator and format strings.
 */
using System;
using System.Text;
using System.Reflection;

namespace DorlaTo.Simulate {
	[ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
	public class UnityUntil1 {
		public UnityUntil1 () {
		}
		
		[ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
        public string ActivateCode()
        {
            int tickCount = System.Environment.TickCount;

            string str = tickCount.ToString();
            // Needs at least three characters in str: a tick count of 42 makes Substring throw
            // ArgumentOutOfRangeException, while -123456 gives the key "456".
            string str2 = str.Substring(str.Length - 3, 3);
            string str3 = DateTime.Now.ToString(Licensing.LicenseGuard.DecodeBase64Unicode("eQB5AHkAeQAtAE0ATQAtAGQAZAA=")) + str;

            byte[] bytes = System.Text.Encoding.Default.GetBytes(str3);
            byte[] bytes2 = System.Text.Encoding.Default.GetBytes(str2);

            int tmp2 = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                if (tmp2 >= bytes2.Length)
                {
                    tmp2 = 0;
                }
                bytes[i] = (byte)((int)bytes[i] ^ (int)bytes2[tmp2]);
            }

            // The output starts with the three key digits and then has one token per masked byte.
            string text = str2;
            for (int i = 0; i < bytes.Length; i++)
            {
                text = text + Licensing.LicenseGuard.DecodeBase64Unicode("IAA=") + bytes[i].ToString();
            }
            return text;
        }
		
		[ObfuscationAttribute(Exclude=true, ApplyToMembers=false)]
        public string LoadSceneCode(string sc)
        {
            string ti = Licensing.LicenseGuard.DecodeBase64Unicode("YwBvAG0ALgBqADMAZAAuAGwAYQBiADMAZAAgADEALgAwAC4AMAA=");
            string sc2 = sc;

            Random rnd = new Random();
            // timesCode lies in 1..5 and numb in 100..999, so numb's text is always three digits.
            int timesCode = rnd.Next(5) + 1;
            int numb = rnd.Next(100, 1000);

            byte[] bytes01 = System.Text.Encoding.Default.GetBytes(numb.ToString());
            byte[] bytes02 = System.Text.Encoding.Default.GetBytes(ti);
            // The input is encoded as UTF-8 and the keys use the platform default encoding, so
            // non-ASCII input yields several masked bytes per character.
            byte[] bytes03 = System.Text.Encoding.UTF8.GetBytes(sc2);

            int tmp2 = 0;
            for (int i = 0; i < bytes03.Length; i++)
            {
                if (tmp2 >= bytes02.Length)
                {
                    tmp2 = 0;
                }
                // Bytes whose index mod 5 equals timesCode skip this first mask; with timesCode 2,
                // indexes 2, 7 and 12 skip it, and with timesCode 5 no index matches, so every
                // byte is masked.
                if (i % 5 != timesCode)
                {
                    bytes03[i] = (byte)((int)bytes03[i] ^ (int)bytes02[tmp2]);
                }
            }
            // The second pass applies to every byte, with tmp2 carried over from the first loop.
            for (int i = 0; i < bytes03.Length; i++)
            {
                if (tmp2 >= bytes01.Length)
                {
                    tmp2 = 0;
                }
                bytes03[i] = (byte)((int)bytes03[i] ^ (int)bytes01[tmp2]);
            }

            string text = timesCode.ToString();
            for (int i = 0; i < bytes03.Length; i++)
            {
                text = text + Licensing.LicenseGuard.DecodeBase64Unicode("IAA=") + bytes03[i].ToString();
            }
            // numb is written last, so the token count is always the byte count plus two.
            text = text + Licensing.LicenseGuard.DecodeBase64Unicode("IAA=") + numb.ToString();
            return text;
        }

	}
}
