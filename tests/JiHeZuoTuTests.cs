/*
 * Drives the JiHeZuoTu program end to end under X11. Each test writes its own app.config, then
 * runs Main or builds a form. It checks what the engine shows by reading the names of the child
 * windows the engine creates. ConfigHelper caches settings statically, so WriteConfig clears that
 * cache and redirects its path before each run. Every test gets a fresh temporary document,
 * deleted in Dispose.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DorlaTo.Common.Controls.CustomButton;
using DorlaTo.Common.Res;
using DorlaTo.Teach.JiHeZuoTu;
using Xunit;

namespace Tests
{
    public class JiHeZuoTuTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test has its own file.
        /// </summary>
        private readonly string file = Path.GetTempFileName();
        private static readonly string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "app.config");

        public JiHeZuoTuTests()
        {
            // The file holds three non-empty lines and one blank line, and the asserts expect the
            // engine to report three pages.
            File.WriteAllText(file, "page 1\n\npage 2\npage 3\n");
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        /// <summary>
        /// Writes config/app.config beside the program with these add elements and forgets what
        /// was read before, since the settings are kept for the whole process. The test host
        /// starts from another folder, so the path is given whole.
        /// </summary>
        private static void WriteConfig(string adds)
        {
            ((IDictionary)typeof(ConfigHelper).GetField("_appSettings", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            typeof(ConfigHelper).GetField("_configPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, configPath);
            // The config folder must already exist beside the test binaries, because
            // File.WriteAllText does not create directories.
            File.WriteAllText(configPath, "<configuration><appSettings>" + adds + "</appSettings></configuration>");
        }

        /// <summary>Runs the program's Main and hands its first form, once shown, to inspect; then closes it.</summary>
        private static void RunMain(string[] args, Action<Form> inspect)
        {
            Exception failure = null;
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                // Unsubscribing first makes the handler run once, on the first idle of the message
                // loop inside Main. OpenForms[0] is the form Main started.
                Application.Idle -= idle;
                Form form = Application.OpenForms[0];
                // A failing assertion is caught so the form still closes and Main can return; the
                // failure is rethrown afterwards on this thread.
                try { inspect(form); }
                catch (Exception ex) { failure = ex; }
                form.Close();
            };
            Application.Idle += idle;
            // Invoke blocks the test thread until Main returns.
            typeof(FormEdit).Assembly.EntryPoint.Invoke(null, new object[] { args });
            if (failure != null) throw failure;
        }

        [Fact]
        public void FileArgumentOpensTheEditorWithTheEngineInEditMode()
        {
            WriteConfig("");
            RunMain(new[] { file }, form =>
            {
                FormEdit edit = Assert.IsType<FormEdit>(form);
                // With a file argument and no settings, the file becomes the title and the mode is
                // 0. The engine window is a child of ContentWindow, not of the form.
                Assert.Equal(file, edit.Text);
                Assert.Equal(0, Config.Mode);
                Assert.Equal(new[] { "file: " + file + "; mode: edit; page: 1/3; view: perspective" },
                             X11.EngineViews(edit.ContentWindow.Handle));
            });
        }

        [Fact]
        public void ConfiguredModeChoosesTheFormAndABadValueFallsBackToEdit()
        {
            // Mode 1 chooses FormPreview, whose engine window is a direct child of the form.
            WriteConfig("<add key=\"Mode\" value=\"1\" /><add key=\"FileName\" value=\"" + file + "\" />");
            RunMain(new string[0], form =>
            {
                Assert.IsType<FormPreview>(form);
                Assert.Single(form.Controls.OfType<PreviewControl>());
                Assert.Contains("mode: preview; page: 1/3", X11.EngineViews(form.Handle).Single());
            });

            // A Mode value that is not a number falls back to the editor.
            WriteConfig("<add key=\"Mode\" value=\"preview\" /><add key=\"FileName\" value=\"" + file + "\" />");
            RunMain(new string[0], form => Assert.IsType<FormEdit>(form));
        }

        [Fact]
        public void CloseWritesTheThumbnailToItsNameOrElseUnderTheDatedFolder()
        {
            WriteConfig("<add key=\"FileName\" value=\"" + file + "\" />");
            Config.ReadConfig();
            // The name is unique under the temp folder. The first four bytes written must be the
            // PNG signature.
            string named = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            Config.ThumbnailName = named;
            CloseEditor();
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(named).Take(4));
            File.Delete(named);

            // With no name set, the thumbnail goes to thumbnail/yyyy/yyyy-MM/yyyy-MM-dd under the
            // startup folder. Files already there are excluded, so exactly one new PNG must
            // appear. The thumbnail folder is removed only if this test created it.
            string dated = Path.Combine(Application.StartupPath, "thumbnail", DateTime.Now.ToString("yyyy"),
                                        DateTime.Now.ToString("yyyy-MM"), DateTime.Now.ToString("yyyy-MM-dd"));
            string thumbnails = Path.Combine(Application.StartupPath, "thumbnail");
            bool existed = Directory.Exists(thumbnails);
            string[] before = Directory.Exists(dated) ? Directory.GetFiles(dated) : new string[0];
            Config.ThumbnailName = "";
            CloseEditor();
            string written = Directory.GetFiles(dated, "*.png").Except(before).Single();
            Assert.True(new FileInfo(written).Length > 0);
            File.Delete(written);
            if (!existed) Directory.Delete(thumbnails, true);
        }

        private static void CloseEditor()
        {
            FormEdit edit = new FormEdit();
            edit.Show();
            CommonTests.Pump();
            PictureBox close = (PictureBox)edit.Controls["pbxClose"];
            // Clicking the close box disposes the editor at once, so the thumbnail is already
            // written when CloseEditor returns.
            CommonTests.Raise(close, "OnClick", EventArgs.Empty);
            Assert.True(edit.IsDisposed);
        }

        [Fact]
        public void PreviewButtonsTurnPagesAndShowDownImagesAtTheEnds()
        {
            WriteConfig("<add key=\"Mode\" value=\"1\" /><add key=\"FileName\" value=\"" + file + "\" />");
            Config.ReadConfig();
            using (FormPreview form = new FormPreview())
            {
                form.Show();
                CommonTests.Pump();
                PreviewControl preview = form.Controls.OfType<PreviewControl>().Single();
                ImageButton previous = (ImageButton)preview.Controls["imgBtnPreviousPage"];
                ImageButton next = (ImageButton)preview.Controls["imgBtnNextPage"];
                Func<string> engine = () => X11.EngineViews(form.Handle).Single();

                // On page 1 of 3, the previous button's NormalImage is its down image. After one
                // click on next it turns to up; on page 3 next turns to down; previous then goes
                // back to page 2.
                Assert.Same(ImageResource.teach_jhzt_prepage_button_down, previous.NormalImage);
                Assert.Same(ImageResource.teach_jhzt_nextpage_button_up, next.NormalImage);
                CommonTests.Raise(next, "OnClick", EventArgs.Empty);
                Assert.Contains("page: 2/3", engine());
                Assert.Same(ImageResource.teach_jhzt_prepage_button_up, previous.NormalImage);
                CommonTests.Raise(next, "OnClick", EventArgs.Empty);
                Assert.Contains("page: 3/3", engine());
                Assert.Same(ImageResource.teach_jhzt_nextpage_button_down, next.NormalImage);
                CommonTests.Raise(previous, "OnClick", EventArgs.Empty);
                Assert.Contains("page: 2/3", engine());

                // The view buttons switch the engine's projection, which then appears in its
                // window name.
                CommonTests.Raise(preview.Controls["imgBtnOrthographic"], "OnClick", EventArgs.Empty);
                Assert.Contains("view: orthographic", engine());
                CommonTests.Raise(preview.Controls["imgBtnPerspective"], "OnClick", EventArgs.Empty);
                Assert.Contains("view: perspective", engine());
            }
        }

        [Fact]
        public void SwitchedOffCallsDoNotReachTheEngine()
        {
            // Both spellings, false and False, switch a call off.
            WriteConfig("<add key=\"Enable_Jhzt_nextPage\" value=\"false\" /><add key=\"Enable_Jhzt_hasNextPage\" value=\"False\" />");
            Config.ReadConfig();
            using (Form form = new Form())
            {
                form.Show();
                IntPtr engine = JhztWrpper.Jhzt_load(form.Handle, file, "", 0, 0, 100, 100, 1);
                // With next page switched off, the engine stays on page 1. hasNextPage reports
                // false even though two pages follow.
                JhztWrpper.Jhzt_nextPage(engine);
                Assert.Contains("page: 1/3", X11.EngineViews(form.Handle).Single());
                Assert.False(JhztWrpper.Jhzt_hasNextPage(engine));

                // Setting the field in code takes effect without rereading the config, and load
                // then returns IntPtr.Zero.
                Config.Enable_Jhzt_load = false;
                Assert.Equal(IntPtr.Zero, JhztWrpper.Jhzt_load(form.Handle, file, "", 0, 0, 100, 100, 1));
                JhztWrpper.Jhzt_destroy(engine);
            }
        }

        /// <summary>Reads the X11 window tree, where the engine stand-in names its window after what it shows.</summary>
        private static class X11
        {
            [DllImport("libX11")]
            private static extern IntPtr XOpenDisplay(IntPtr name);

            [DllImport("libX11")]
            private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

            [DllImport("libX11")]
            private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);

            [DllImport("libX11")]
            private static extern int XFree(IntPtr data);

            /// <summary>
            /// One connection is kept for the whole test run. A null name opens the display named
            /// by the DISPLAY variable.
            /// </summary>
            private static readonly IntPtr display = XOpenDisplay(IntPtr.Zero);

            /// <summary>What the engine windows among this window's children show.</summary>
            public static string[] EngineViews(IntPtr window)
            {
                IntPtr root, parent, children;
                int count;
                // XQueryTree lists only direct children, so callers must pass the window that is
                // the engine's parent.
                XQueryTree(display, window, out root, out parent, out children, out count);
                string[] names = new string[count];
                for (int i = 0; i < count; i++)
                {
                    IntPtr name;
                    // Window ids are read as pointer-sized values, matching Xlib's Window type on
                    // 64-bit Linux. A zero result means the child has no name, which leaves a null
                    // for the filter to drop.
                    if (XFetchName(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), out name) != 0)
                    {
                        names[i] = Marshal.PtrToStringAnsi(name);
                        // The name and, below, the children array are allocated by Xlib and must
                        // be released through XFree.
                        XFree(name);
                    }
                }
                if (children != IntPtr.Zero) XFree(children);
                // Only names starting with "file: " count, so all other windows in the tree are
                // ignored.
                return names.Where(n => n != null && n.StartsWith("file: ")).ToArray();
            }
        }
    }
}
