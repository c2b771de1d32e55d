/*
 * Starts a Windows Forms player for one file named on the command line. Main first stores a
 * configuration file path in the AppDomain. It then checks a value under the current user's
 * registry. If that value is absent, it shows a setup dialog and exits. Otherwise it turns on
 * visual styles, runs the licence setup and picks one of two forms by the file name's ending: one
 * form gets only the path, the other also gets a time-based token from CreateAccessToken and a
 * name from the fixed table in LookupPlayerName. The class keeps no fields, so every value passes
 * between methods as arguments and return values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.IO;

namespace UnityFileLauncher
{
    /// <summary>
    /// Holds the process entry point and its helpers. Every member is static and nothing is shared
    /// between calls, so each helper can be called or tested on its own, provided the order in Main
    /// is kept.
    /// </summary>
    static class Unity3dLauncher
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs and some
        /// controls, so this attribute must stay on the entry point.
        /// </summary>
        [STAThread]
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main(string[] args)
        {
            // Runs before the registry check, the licence call and any form, so the AppDomain
            // entry it writes is already set when any of them run. The file name passed in is
            // string table entry 0.
            SetConfigurationFile(StringTable.StringEntries.Get(0));
            
            // On the missing path, the setup dialog is the only UI shown. No licence setup runs
            // and the file argument is ignored, so the user has to start the program again after
            // setup.
            if (IsWebPlayerMissing())
            {
                // This form is built before EnableVisualStyles is called, so it shows with the
                // default rendering rather than visual styles.
                Simulate3DPlayer.view.SetupUnityWebPlayer setupForm =
                    new Simulate3DPlayer.view.SetupUnityWebPlayer();
                // ShowDialog is modal and pumps its own message loop, so no Application.Run is
                // needed here; the call returns only when the dialog closes.
                setupForm.ShowDialog();
                // Returning here ends the process once the dialog closes, whatever the user did in
                // it.
                return;
            }
            
            // These two calls must come before the first window of the normal path is created.
            // SetCompatibleTextRenderingDefault throws InvalidOperationException if a window
            // already exists. The setup form above does not trigger that, because that path
            // returns first.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // Licensing is set up once, after the environment checks and before either player form
            // is built.
            Bootstrap.Launcher.InitLicence();

            // Both conditions must hold: exactly one argument and an existing file. File.Exists
            // returns false rather than throwing for an empty or invalid path or one the caller
            // cannot access, so such input also goes to the else branch.
            if (args.Count() == 1 && File.Exists(args[0]))
            {
                // The try covers token creation, the name lookup, form construction and the Run
                // calls, so a failure in any of them ends in a message box rather than an
                // unhandled crash at startup.
                try
                {
                    // The test uses the bare file name with the directory and last extension
                    // removed. For a path like C:\data\demo.ext it checks whether "demo" ends with
                    // entry 44. EndsWith with no comparison argument is case-sensitive and uses
                    // the current culture.
                    if (Path.GetFileNameWithoutExtension(args[0]).EndsWith(StringTable.StringEntries.Get(44)))
                    {
                        // The first form gets the full path and an empty second argument. No token
                        // or name lookup is made on this path.
                        System.Windows.Forms.Application.Run(new Simulate3DPlayer.view.MainForm(args[0], ""));
                    }
                    else
                    {
                        // A new token is made on every launch, because it mixes the current time
                        // and the tick count.
                        string token = CreateAccessToken();
                        // Unlike the suffix test above, the lookup key keeps the extension,
                        // because GetFileName drops only the directory. A file absent from the
                        // table gives an empty string here, not an exception.
                        string playerName = LookupPlayerName(Path.GetFileName(args[0]));
                        // Application.Run blocks until this form closes, and then Main returns and
                        // the process ends.
                        System.Windows.Forms.Application.Run(new Simulate3DPlayer.view.Unity3dFilePlayerForm(args[0], token, playerName));
                    }
                }
                catch (Exception ex)
                {
                    // The exception message is placed into the format held by entry 52, so that
                    // format string decides how the message looks to the user.
                    System.Windows.Forms.MessageBox.Show(String.Format(StringTable.StringEntries.Get(52), ex.Message));
                }
            }
            else
            {
                // This branch also runs when exactly one argument is given but names no existing
                // file. In that case the count shown is 1, the same text as a count mismatch would
                // give for one argument.
                System.Windows.Forms.MessageBox.Show(String.Format(StringTable.StringEntries.Get(74), args.Count()));
            }
        }

        /// <summary>
        /// Returns true when the registry check fails. Main treats a true result as a reason to
        /// show the setup dialog and stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool IsWebPlayerMissing()
        {
            // OpenSubKey with only a name opens the key read-only and returns null when the key
            // does not exist, which the next check relies on.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringTable.StringEntries.Get(130));
            if (key == null)
            {
                return true;
            }
            else
            {
                // GetValue returns null when the named value is absent. The key is closed right
                // after the read, so the handle is released before the result is worked out.
                object value = key.GetValue(StringTable.StringEntries.Get(266));
                key.Close();
                // The value read, or an empty slot when it is null, is written to standard output;
                // in a windowed process this may reach no visible console.
                Console.WriteLine(String.Format(StringTable.StringEntries.Get(298), value));
                // Both an absent value and one whose text is empty count as missing. For example,
                // a stored empty string gives true, while a stored non-empty string gives false
                // and lets Main continue.
                return value == null || String.IsNullOrEmpty(value.ToString());
            }
        }

        /// <summary>
        /// Builds a token as text: a three-character key, then each byte of an XOR-masked time
        /// string as a decimal number, with entry 342 before each number. Because XOR with the same
        /// key undoes itself, anything holding the leading key can rebuild the original text from
        /// the numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string CreateAccessToken()
        {
            string plain;
            // Environment.TickCount is the number of milliseconds since system start as an int. It
            // wraps to negative values after about 24.9 days, and then its text starts with a
            // minus sign, which can become part of the key.
            string ticks = Environment.TickCount.ToString();
            //这是文件的密钥，最好控制在一个字母范围内
            string key = ticks.Substring(ticks.Length - 3, 3);
            // The plain text is the current local time, formatted with entry 318, followed by the
            // same tick digits. For TickCount 1234567 the key is "567" and the plain text ends in
            // "1234567".
            plain = DateTime.Now.ToString(StringTable.StringEntries.Get(318)) + ticks;

            // Encoding.Default is the system's ANSI code page on .NET Framework. Digits map to one
            // byte each there, but characters produced by the date format may not, so the byte
            // count can differ from the character count.
            byte[] data = Encoding.Default.GetBytes(plain);
            byte[] keyBytes = Encoding.Default.GetBytes(key);
            // keyIndex runs separately from index, so the three key bytes repeat over the whole
            // data: positions 0, 1, 2 use key bytes 0, 1, 2, and position 3 starts again at key
            // byte 0.
            int keyIndex = 0;
            
            for (int index = 0; index < data.Length; index++)
            {
                // The reset comes before the XOR, so the index is always in range when used,
                // including on the very first byte.
                if (keyIndex >= keyBytes.Length) { keyIndex = 0; }
                // Worked example with key "567": the plain byte for '1' is 0x31, the first key
                // byte '5' is 0x35, and 0x31 XOR 0x35 = 0x04, so the stored byte is 4.
                data[index] = (byte)(data[index] ^ keyBytes[keyIndex]);
                keyIndex++;
            }
            // The key is placed at the front unmasked and with no separator. A reader can take the
            // first three characters as the key and treat the rest as separated numbers.
            string result = key;
            for (int index = 0; index < data.Length; index++)
            {
                // Each byte is appended as decimal text from 0 to 255, so the numbers have
                // different widths and only the separator marks where one ends and the next
                // begins. In the example above, "567" is followed by the separator and then "4".
                result += StringTable.StringEntries.Get(342) + data[index];
            }
            return result;
        }

        /// <summary>
        /// Maps a file name, including its extension, to a second string by exact key match. It
        /// returns an empty string when there is no match. Being internal, it can also be called
        /// from elsewhere in this assembly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string LookupPlayerName(string fileName)
        {
            // The table is rebuilt from the string table on every call and then dropped. Each pair
            // is added with Dictionary.Add through the collection initializer, so two equal key
            // entries would throw ArgumentException here. That would happen at every lookup, not
            // just once.
            Dictionary<string, string> names = new Dictionary<string, string>
            {
                {StringTable.StringEntries.Get(348),StringTable.StringEntries.Get(382)},
                {StringTable.StringEntries.Get(648),StringTable.StringEntries.Get(682)},
                {StringTable.StringEntries.Get(948),StringTable.StringEntries.Get(982)},
                {StringTable.StringEntries.Get(1248),StringTable.StringEntries.Get(1282)},
                {StringTable.StringEntries.Get(1548),StringTable.StringEntries.Get(1582)},
                {StringTable.StringEntries.Get(1848),StringTable.StringEntries.Get(1882)},
                {StringTable.StringEntries.Get(2148),StringTable.StringEntries.Get(2182)},
                {StringTable.StringEntries.Get(2448),StringTable.StringEntries.Get(2482)},
                {StringTable.StringEntries.Get(2748),StringTable.StringEntries.Get(2782)},
                {StringTable.StringEntries.Get(3048),StringTable.StringEntries.Get(3082)},
                {StringTable.StringEntries.Get(3348),StringTable.StringEntries.Get(3382)},
                {StringTable.StringEntries.Get(3648),StringTable.StringEntries.Get(3682)},
                {StringTable.StringEntries.Get(3948),StringTable.StringEntries.Get(3982)},
                {StringTable.StringEntries.Get(4248),StringTable.StringEntries.Get(4282)},
                {StringTable.StringEntries.Get(4548),StringTable.StringEntries.Get(4582)},
                {StringTable.StringEntries.Get(4848),StringTable.StringEntries.Get(4882)},
                {StringTable.StringEntries.Get(5148),StringTable.StringEntries.Get(5182)},
                {StringTable.StringEntries.Get(5448),StringTable.StringEntries.Get(5482)},
                {StringTable.StringEntries.Get(5748),StringTable.StringEntries.Get(5782)},
                {StringTable.StringEntries.Get(6048),StringTable.StringEntries.Get(6082)},
                {StringTable.StringEntries.Get(6348),StringTable.StringEntries.Get(6382)},
                {StringTable.StringEntries.Get(6648),StringTable.StringEntries.Get(6682)},
                {StringTable.StringEntries.Get(6948),StringTable.StringEntries.Get(6982)},
                {StringTable.StringEntries.Get(7248),StringTable.StringEntries.Get(7282)},
                {StringTable.StringEntries.Get(7548),StringTable.StringEntries.Get(7582)},
                {StringTable.StringEntries.Get(7848),StringTable.StringEntries.Get(7882)},
                {StringTable.StringEntries.Get(8148),StringTable.StringEntries.Get(8182)},
                {StringTable.StringEntries.Get(8448),StringTable.StringEntries.Get(8482)},
                {StringTable.StringEntries.Get(8748),StringTable.StringEntries.Get(8782)},
                {StringTable.StringEntries.Get(9048),StringTable.StringEntries.Get(9082)},
                {StringTable.StringEntries.Get(9348),StringTable.StringEntries.Get(9382)},
                {StringTable.StringEntries.Get(9648),StringTable.StringEntries.Get(9682)},
                {StringTable.StringEntries.Get(9948),StringTable.StringEntries.Get(9982)},
                {StringTable.StringEntries.Get(10248),StringTable.StringEntries.Get(10282)},
                {StringTable.StringEntries.Get(10548),StringTable.StringEntries.Get(10582)},
                {StringTable.StringEntries.Get(10848),StringTable.StringEntries.Get(10882)},
                {StringTable.StringEntries.Get(11148),StringTable.StringEntries.Get(11182)},
                {StringTable.StringEntries.Get(11448),StringTable.StringEntries.Get(11482)},
                {StringTable.StringEntries.Get(11748),StringTable.StringEntries.Get(11782)},
                {StringTable.StringEntries.Get(12048),StringTable.StringEntries.Get(12082)},
                {StringTable.StringEntries.Get(12348),StringTable.StringEntries.Get(12382)},
                {StringTable.StringEntries.Get(12648),StringTable.StringEntries.Get(12682)},
                {StringTable.StringEntries.Get(12948),StringTable.StringEntries.Get(12982)},
                {StringTable.StringEntries.Get(13248),StringTable.StringEntries.Get(13282)},
                {StringTable.StringEntries.Get(13548),StringTable.StringEntries.Get(13582)},
                {StringTable.StringEntries.Get(13848),StringTable.StringEntries.Get(13882)},
                {StringTable.StringEntries.Get(14148),StringTable.StringEntries.Get(14182)},
                {StringTable.StringEntries.Get(14448),StringTable.StringEntries.Get(14482)},
                {StringTable.StringEntries.Get(14748),StringTable.StringEntries.Get(14782)},
                {StringTable.StringEntries.Get(15048),StringTable.StringEntries.Get(15082)},
                {StringTable.StringEntries.Get(15348),StringTable.StringEntries.Get(15382)},
                {StringTable.StringEntries.Get(15648),StringTable.StringEntries.Get(15682)},
                {StringTable.StringEntries.Get(15948),StringTable.StringEntries.Get(15982)},
                {StringTable.StringEntries.Get(16248),StringTable.StringEntries.Get(16282)},
                {StringTable.StringEntries.Get(16548),StringTable.StringEntries.Get(16582)},
                {StringTable.StringEntries.Get(16848),StringTable.StringEntries.Get(16882)},
                {StringTable.StringEntries.Get(17148),StringTable.StringEntries.Get(17182)},
                {StringTable.StringEntries.Get(17448),StringTable.StringEntries.Get(17482)},
                {StringTable.StringEntries.Get(17748),StringTable.StringEntries.Get(17782)},
                {StringTable.StringEntries.Get(18048),StringTable.StringEntries.Get(18082)},
                {StringTable.StringEntries.Get(18348),StringTable.StringEntries.Get(18384)},
                {StringTable.StringEntries.Get(18650),StringTable.StringEntries.Get(18686)},
                {StringTable.StringEntries.Get(18952),StringTable.StringEntries.Get(18988)},
                {StringTable.StringEntries.Get(19254),StringTable.StringEntries.Get(19290)},
                {StringTable.StringEntries.Get(19556),StringTable.StringEntries.Get(19592)},
                {StringTable.StringEntries.Get(19858),StringTable.StringEntries.Get(19894)},
                {StringTable.StringEntries.Get(20160),StringTable.StringEntries.Get(20196)},
                {StringTable.StringEntries.Get(20462),StringTable.StringEntries.Get(20498)},
                {StringTable.StringEntries.Get(20764),StringTable.StringEntries.Get(20800)},
                {StringTable.StringEntries.Get(21066),StringTable.StringEntries.Get(21102)},
                {StringTable.StringEntries.Get(21368),StringTable.StringEntries.Get(21404)},
                {StringTable.StringEntries.Get(21670),StringTable.StringEntries.Get(21706)},
                {StringTable.StringEntries.Get(21972),StringTable.StringEntries.Get(22008)},
                {StringTable.StringEntries.Get(22274),StringTable.StringEntries.Get(22310)},
                {StringTable.StringEntries.Get(22576),StringTable.StringEntries.Get(22612)},
                {StringTable.StringEntries.Get(22878),StringTable.StringEntries.Get(22914)},
                {StringTable.StringEntries.Get(23180),StringTable.StringEntries.Get(23216)},
                {StringTable.StringEntries.Get(23482),StringTable.StringEntries.Get(23518)},
                {StringTable.StringEntries.Get(23784),StringTable.StringEntries.Get(23820)},
                {StringTable.StringEntries.Get(24086),StringTable.StringEntries.Get(24122)},
                {StringTable.StringEntries.Get(24388),StringTable.StringEntries.Get(24424)},
                {StringTable.StringEntries.Get(24690),StringTable.StringEntries.Get(24726)},
                {StringTable.StringEntries.Get(24992),StringTable.StringEntries.Get(25028)},
                {StringTable.StringEntries.Get(25294),StringTable.StringEntries.Get(25330)},
                {StringTable.StringEntries.Get(25596),StringTable.StringEntries.Get(25632)},
                {StringTable.StringEntries.Get(25898),StringTable.StringEntries.Get(25934)},
                {StringTable.StringEntries.Get(26200),StringTable.StringEntries.Get(26236)},
                {StringTable.StringEntries.Get(26502),StringTable.StringEntries.Get(26538)},
                {StringTable.StringEntries.Get(26804),StringTable.StringEntries.Get(26838)},
                {StringTable.StringEntries.Get(27104),StringTable.StringEntries.Get(27138)},
                {StringTable.StringEntries.Get(27404),StringTable.StringEntries.Get(27438)},
                {StringTable.StringEntries.Get(27704),StringTable.StringEntries.Get(27738)},
                {StringTable.StringEntries.Get(28004),StringTable.StringEntries.Get(28038)},
                {StringTable.StringEntries.Get(28304),StringTable.StringEntries.Get(28338)},
                {StringTable.StringEntries.Get(28604),StringTable.StringEntries.Get(28638)},
                {StringTable.StringEntries.Get(28904),StringTable.StringEntries.Get(28938)},
                {StringTable.StringEntries.Get(29204),StringTable.StringEntries.Get(29238)},
                {StringTable.StringEntries.Get(29504),StringTable.StringEntries.Get(29538)},
                {StringTable.StringEntries.Get(29804),StringTable.StringEntries.Get(29838)},
                {StringTable.StringEntries.Get(30104),StringTable.StringEntries.Get(30138)},
                {StringTable.StringEntries.Get(30404),StringTable.StringEntries.Get(30438)},
                {StringTable.StringEntries.Get(30704),StringTable.StringEntries.Get(30738)},
                {StringTable.StringEntries.Get(31004),StringTable.StringEntries.Get(31038)},
                {StringTable.StringEntries.Get(31304),StringTable.StringEntries.Get(31338)},
                {StringTable.StringEntries.Get(31604),StringTable.StringEntries.Get(31638)},
                {StringTable.StringEntries.Get(31904),StringTable.StringEntries.Get(31938)},
                {StringTable.StringEntries.Get(32204),StringTable.StringEntries.Get(32238)},
                {StringTable.StringEntries.Get(32504),StringTable.StringEntries.Get(32538)},
                {StringTable.StringEntries.Get(32804),StringTable.StringEntries.Get(32838)},
                {StringTable.StringEntries.Get(33104),StringTable.StringEntries.Get(33138)},
                {StringTable.StringEntries.Get(33404),StringTable.StringEntries.Get(33438)},
                {StringTable.StringEntries.Get(33704),StringTable.StringEntries.Get(33738)},
                {StringTable.StringEntries.Get(34004),StringTable.StringEntries.Get(34038)},
                {StringTable.StringEntries.Get(34304),StringTable.StringEntries.Get(34338)},
                {StringTable.StringEntries.Get(34604),StringTable.StringEntries.Get(34638)},
                {StringTable.StringEntries.Get(34904),StringTable.StringEntries.Get(34938)},
                {StringTable.StringEntries.Get(35204),StringTable.StringEntries.Get(35238)},
                {StringTable.StringEntries.Get(35504),StringTable.StringEntries.Get(35538)},
                {StringTable.StringEntries.Get(35804),StringTable.StringEntries.Get(35838)},
                {StringTable.StringEntries.Get(36104),StringTable.StringEntries.Get(36138)},
                {StringTable.StringEntries.Get(36404),StringTable.StringEntries.Get(36438)},
                {StringTable.StringEntries.Get(36704),StringTable.StringEntries.Get(36738)},
                {StringTable.StringEntries.Get(37004),StringTable.StringEntries.Get(37038)},
                {StringTable.StringEntries.Get(37304),StringTable.StringEntries.Get(37338)},
                {StringTable.StringEntries.Get(37604),StringTable.StringEntries.Get(37638)},
                {StringTable.StringEntries.Get(37904),StringTable.StringEntries.Get(37938)},
                {StringTable.StringEntries.Get(38204),StringTable.StringEntries.Get(38238)},
                {StringTable.StringEntries.Get(38504),StringTable.StringEntries.Get(38538)},
                {StringTable.StringEntries.Get(38804),StringTable.StringEntries.Get(38838)},
                {StringTable.StringEntries.Get(39104),StringTable.StringEntries.Get(39138)},
                {StringTable.StringEntries.Get(39404),StringTable.StringEntries.Get(39438)},
                {StringTable.StringEntries.Get(39704),StringTable.StringEntries.Get(39738)},
                {StringTable.StringEntries.Get(40004),StringTable.StringEntries.Get(40038)},
                {StringTable.StringEntries.Get(40304),StringTable.StringEntries.Get(40338)},
                {StringTable.StringEntries.Get(40604),StringTable.StringEntries.Get(40638)},
                {StringTable.StringEntries.Get(40904),StringTable.StringEntries.Get(40938)},
                {StringTable.StringEntries.Get(41204),StringTable.StringEntries.Get(41238)},
                {StringTable.StringEntries.Get(41504),StringTable.StringEntries.Get(41538)},
                {StringTable.StringEntries.Get(41804),StringTable.StringEntries.Get(41838)},
                {StringTable.StringEntries.Get(42104),StringTable.StringEntries.Get(42138)},
                {StringTable.StringEntries.Get(42404),StringTable.StringEntries.Get(42438)},
                {StringTable.StringEntries.Get(42704),StringTable.StringEntries.Get(42738)},
                {StringTable.StringEntries.Get(43004),StringTable.StringEntries.Get(43038)},
                {StringTable.StringEntries.Get(43304),StringTable.StringEntries.Get(43338)},
                {StringTable.StringEntries.Get(43604),StringTable.StringEntries.Get(43638)},
                {StringTable.StringEntries.Get(43904),StringTable.StringEntries.Get(43938)},
                {StringTable.StringEntries.Get(44204),StringTable.StringEntries.Get(44238)},
                {StringTable.StringEntries.Get(44504),StringTable.StringEntries.Get(44538)},
                {StringTable.StringEntries.Get(44804),StringTable.StringEntries.Get(44838)},
                {StringTable.StringEntries.Get(45104),StringTable.StringEntries.Get(45138)},
                {StringTable.StringEntries.Get(45404),StringTable.StringEntries.Get(45438)},
                {StringTable.StringEntries.Get(45704),StringTable.StringEntries.Get(45738)},
                {StringTable.StringEntries.Get(46004),StringTable.StringEntries.Get(46038)},
                {StringTable.StringEntries.Get(46304),StringTable.StringEntries.Get(46338)},
                {StringTable.StringEntries.Get(46604),StringTable.StringEntries.Get(46638)},
                {StringTable.StringEntries.Get(46904),StringTable.StringEntries.Get(46938)},
                {StringTable.StringEntries.Get(47204),StringTable.StringEntries.Get(47238)},
                {StringTable.StringEntries.Get(47504),StringTable.StringEntries.Get(47538)},
                {StringTable.StringEntries.Get(47804),StringTable.StringEntries.Get(47838)},
                {StringTable.StringEntries.Get(48104),StringTable.StringEntries.Get(48138)},
                {StringTable.StringEntries.Get(48404),StringTable.StringEntries.Get(48438)},
                {StringTable.StringEntries.Get(48704),StringTable.StringEntries.Get(48738)},
                {StringTable.StringEntries.Get(49004),StringTable.StringEntries.Get(49038)},
                {StringTable.StringEntries.Get(49304),StringTable.StringEntries.Get(49338)},
                {StringTable.StringEntries.Get(49604),StringTable.StringEntries.Get(49638)},
                {StringTable.StringEntries.Get(49904),StringTable.StringEntries.Get(49938)},
                {StringTable.StringEntries.Get(50204),StringTable.StringEntries.Get(50238)},
                {StringTable.StringEntries.Get(50504),StringTable.StringEntries.Get(50538)},
                {StringTable.StringEntries.Get(50804),StringTable.StringEntries.Get(50838)},
                {StringTable.StringEntries.Get(51104),StringTable.StringEntries.Get(51138)},
                {StringTable.StringEntries.Get(51404),StringTable.StringEntries.Get(51438)},
                {StringTable.StringEntries.Get(51704),StringTable.StringEntries.Get(51738)},
                {StringTable.StringEntries.Get(52004),StringTable.StringEntries.Get(52038)},
                {StringTable.StringEntries.Get(52304),StringTable.StringEntries.Get(52338)},
                {StringTable.StringEntries.Get(52604),StringTable.StringEntries.Get(52638)},
                {StringTable.StringEntries.Get(52904),StringTable.StringEntries.Get(52938)},
                {StringTable.StringEntries.Get(53204),StringTable.StringEntries.Get(53238)},
                {StringTable.StringEntries.Get(53504),StringTable.StringEntries.Get(53538)},
                {StringTable.StringEntries.Get(53804),StringTable.StringEntries.Get(53838)},
                {StringTable.StringEntries.Get(54104),StringTable.StringEntries.Get(54138)},
                {StringTable.StringEntries.Get(54404),StringTable.StringEntries.Get(54438)},
                {StringTable.StringEntries.Get(54704),StringTable.StringEntries.Get(54738)},
                {StringTable.StringEntries.Get(55004),StringTable.StringEntries.Get(55038)},
                {StringTable.StringEntries.Get(55304),StringTable.StringEntries.Get(55338)},
                {StringTable.StringEntries.Get(55604),StringTable.StringEntries.Get(55638)},
                {StringTable.StringEntries.Get(55904),StringTable.StringEntries.Get(55938)},
                {StringTable.StringEntries.Get(56204),StringTable.StringEntries.Get(56238)},
                {StringTable.StringEntries.Get(56504),StringTable.StringEntries.Get(56538)},
                {StringTable.StringEntries.Get(56804),StringTable.StringEntries.Get(56838)},
                {StringTable.StringEntries.Get(57104),StringTable.StringEntries.Get(57138)},
                {StringTable.StringEntries.Get(57404),StringTable.StringEntries.Get(57438)},
                {StringTable.StringEntries.Get(57704),StringTable.StringEntries.Get(57738)},
                {StringTable.StringEntries.Get(58004),StringTable.StringEntries.Get(58038)},
                {StringTable.StringEntries.Get(58304),StringTable.StringEntries.Get(58338)},
                {StringTable.StringEntries.Get(58604),StringTable.StringEntries.Get(58638)},
                {StringTable.StringEntries.Get(58904),StringTable.StringEntries.Get(58938)},
                {StringTable.StringEntries.Get(59204),StringTable.StringEntries.Get(59238)},
                {StringTable.StringEntries.Get(59504),StringTable.StringEntries.Get(59538)},
                {StringTable.StringEntries.Get(59804),StringTable.StringEntries.Get(59838)},
                {StringTable.StringEntries.Get(60104),StringTable.StringEntries.Get(60138)},
                {StringTable.StringEntries.Get(60404),StringTable.StringEntries.Get(60438)},
                {StringTable.StringEntries.Get(60704),StringTable.StringEntries.Get(60738)},
                {StringTable.StringEntries.Get(61004),StringTable.StringEntries.Get(61038)},
                {StringTable.StringEntries.Get(61304),StringTable.StringEntries.Get(61338)},
                {StringTable.StringEntries.Get(61604),StringTable.StringEntries.Get(61638)},
                {StringTable.StringEntries.Get(61904),StringTable.StringEntries.Get(61938)},
                {StringTable.StringEntries.Get(62204),StringTable.StringEntries.Get(62238)},
                {StringTable.StringEntries.Get(62504),StringTable.StringEntries.Get(62538)},
                {StringTable.StringEntries.Get(62804),StringTable.StringEntries.Get(62838)},
                {StringTable.StringEntries.Get(63104),StringTable.StringEntries.Get(63138)},
                {StringTable.StringEntries.Get(63404),StringTable.StringEntries.Get(63438)},
                {StringTable.StringEntries.Get(63704),StringTable.StringEntries.Get(63738)},
                {StringTable.StringEntries.Get(64004),StringTable.StringEntries.Get(64038)},
                {StringTable.StringEntries.Get(64304),StringTable.StringEntries.Get(64338)},
                {StringTable.StringEntries.Get(64604),StringTable.StringEntries.Get(64638)},
                {StringTable.StringEntries.Get(64904),StringTable.StringEntries.Get(64938)},
                {StringTable.StringEntries.Get(65204),StringTable.StringEntries.Get(65238)},
                {StringTable.StringEntries.Get(65504),StringTable.StringEntries.Get(65538)},
                {StringTable.StringEntries.Get(65804),StringTable.StringEntries.Get(65838)},
                {StringTable.StringEntries.Get(66104),StringTable.StringEntries.Get(66138)},
                {StringTable.StringEntries.Get(66404),StringTable.StringEntries.Get(66438)},
                {StringTable.StringEntries.Get(66704),StringTable.StringEntries.Get(66738)},
                {StringTable.StringEntries.Get(67004),StringTable.StringEntries.Get(67038)},
                {StringTable.StringEntries.Get(67304),StringTable.StringEntries.Get(67338)},
                {StringTable.StringEntries.Get(67604),StringTable.StringEntries.Get(67638)},
                {StringTable.StringEntries.Get(67904),StringTable.StringEntries.Get(67938)},
                {StringTable.StringEntries.Get(68204),StringTable.StringEntries.Get(68238)},
                {StringTable.StringEntries.Get(68504),StringTable.StringEntries.Get(68538)},
                {StringTable.StringEntries.Get(68804),StringTable.StringEntries.Get(68838)},
                {StringTable.StringEntries.Get(69104),StringTable.StringEntries.Get(69138)},
                {StringTable.StringEntries.Get(69404),StringTable.StringEntries.Get(69438)},
                {StringTable.StringEntries.Get(69704),StringTable.StringEntries.Get(69738)},
                {StringTable.StringEntries.Get(70004),StringTable.StringEntries.Get(70038)},
                {StringTable.StringEntries.Get(70304),StringTable.StringEntries.Get(70338)},
                {StringTable.StringEntries.Get(70604),StringTable.StringEntries.Get(70638)},
                {StringTable.StringEntries.Get(70904),StringTable.StringEntries.Get(70938)},
                {StringTable.StringEntries.Get(71204),StringTable.StringEntries.Get(71238)},
                {StringTable.StringEntries.Get(71504),StringTable.StringEntries.Get(71538)},
                {StringTable.StringEntries.Get(71804),StringTable.StringEntries.Get(71838)}
            };
            // Keys.Contains uses the dictionary's default comparer, which is ordinal and
            // case-sensitive, so a name that differs only in letter case is not found.
            if (names.Keys.Contains(fileName))
            {
                // The indexer is reached only after the key check, so it cannot throw
                // KeyNotFoundException here.
                return names[fileName];
            }
            // Returning String.Empty instead of null means the caller always passes a non-null
            // name to the player form.
            return String.Empty;
        }

        /// <summary>
        /// Builds a path from the application's base directory, the folder in entry 72104 and the
        /// given file name. It stores that path in the current AppDomain under the name in entry
        /// 72120.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetConfigurationFile(string fileName)
        {
            // Path.Combine drops the earlier parts if a later part is an absolute path. So an
            // absolute name in either entry would replace the base directory entirely instead of
            // being appended to it.
            string configPath =
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.StringEntries.Get(72104), fileName);
            // SetData replaces any value already stored under that name in this AppDomain. Calling
            // this again would overwrite the path set by the earlier call.
            AppDomain.CurrentDomain.SetData(StringTable.StringEntries.Get(72120), configPath);
        }
    }
}
