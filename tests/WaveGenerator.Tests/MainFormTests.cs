/*
 * Drives the real MainForm through its buttons, fields and radio buttons, while a BoardLine plays
 * the board on the other end of a pseudo-terminal and checks the exact frames the program writes.
 * Each test opens the form on a fresh BoardLine, reads the read request sent on opening, then
 * clicks, reads frames or sends replies. Replies are only taken in while the test thread pumps
 * messages, so Pump and the modal loop inside Click are what let them reach the fields. Tests run
 * one at a time because they all share the one WinForms message loop.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Mono's WinForms is not safe with forms on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WaveGenerator.Tests
{
    /// <summary>
    /// The jobs of the settings tool, through the real MainForm, with the test playing the board.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// The exact frame the program is expected to send whenever it asks the board for its
        /// settings: after opening the port and after every click on the setting button.
        /// </summary>
        const string ReadRequest = "\x03" + "111122223333100001" + "1CDC\r\n";

        static T Find<T>(Form form, string name) where T : Control
        {
            // Single throws unless exactly one control anywhere in the form carries the name, so a
            // renamed control fails loudly.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The order matters: SetFields and Fields match it against the four values given or
        /// expected by each test.
        /// </summary>
        static readonly string[] FieldNames = { "edtSwitch1Frequency", "edtSwitch2Frequency", "edtSwitch3Frequency", "edtWaveNum" };

        static string[] Fields(Form form)
        {
            return FieldNames.Select(name => Find<TextBox>(form, name).Text).ToArray();
        }

        static void SetFields(Form form, params string[] values)
        {
            for (int i = 0; i < FieldNames.Length; i++)
                Find<TextBox>(form, FieldNames[i]).Text = values[i];
        }

        static bool Checked(Form form, string name)
        {
            return Find<RadioButton>(form, name).Checked;
        }

        static void Pump(Func<bool> done, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Returns as soon as the condition holds or the time runs out, and does not fail on
            // timeout; the assertion that follows catches that.
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                // Without DoEvents, replies posted to the form's thread would never run while the
                // test thread waits.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Clicks a button, closing any message box it shows; says whether one was shown.</summary>
        static bool Click(Form form, string button)
        {
            bool boxShown = false;
            // PerformClick blocks while a modal message box is up, but a Forms timer still ticks
            // inside the box's own message loop, so it can close the box and let the click return.
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                closer.Tick += (s, e) =>
                {
                    // Any open form other than the one under test is taken as a message box;
                    // ToArray copies the list before closing alters it.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                    {
                        boxShown = true;
                        box.Close();
                    }
                };
                closer.Start();
                Find<Button>(form, button).PerformClick();
            }
            return boxShown;
        }

        static MainForm OpenOn(BoardLine board)
        {
            MainForm form = new MainForm();
            form.Show();
            Find<ComboBox>(form, "cmbCOM").SelectedItem = board.Port;
            // Opening on a live board line must not show any message box.
            Assert.False(Click(form, "btnOpenCOM"));
            return form;
        }

        static SerialPort PortOf(MainForm form)
        {
            // The port is a private field, read by reflection to check whether it is open.
            return (SerialPort)typeof(MainForm).GetField("serialPort", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static bool PortOpen(MainForm form)
        {
            return PortOf(form).IsOpen;
        }

        [Fact]
        public void StartingTheProgramShowsTheDefaultsAndThePorts()
        {
            string[] fields = null;
            object[] ports = null;
            // Main blocks in its message loop until its form closes, so the timer, running inside
            // that loop, reads the form and then closes it to let Invoke return.
            using (System.Windows.Forms.Timer look = new System.Windows.Forms.Timer { Interval = 100 })
            {
                look.Tick += (s, e) =>
                {
                    MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                    if (form == null)
                        return;
                    look.Stop();
                    fields = Fields(form);
                    ports = Find<ComboBox>(form, "cmbCOM").Items.Cast<object>().ToArray();
                    form.Close();
                };
                look.Start();
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
            }
            Assert.Equal(new[] { "300", "400", "500", "1000" }, fields);
            // The list must match the system's ports in the same order.
            Assert.Equal(SerialPort.GetPortNames(), ports);
        }

        [Fact]
        public void RefreshListsAPortThatAppearedAfterStart()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                using (BoardLine board = new BoardLine())
                {
                    ComboBox ports = Find<ComboBox>(form, "cmbCOM");
                    // The form was built before socat made the link, so its list cannot yet hold
                    // it.
                    Assert.DoesNotContain(board.Port, ports.Items.Cast<string>());
                    Click(form, "btnRefreshCOM");
                    Assert.Contains(board.Port, ports.Items.Cast<string>());
                }
            }
        }

        [Fact]
        public void OpeningSendsTheReadRequestAndClosingReleasesThePort()
        {
            using (BoardLine board = new BoardLine())
            using (MainForm form = OpenOn(board))
            {
                Button button = Find<Button>(form, "btnOpenCOM");
                Assert.Equal("关闭串口", button.Text);
                Assert.Equal(ReadRequest, board.ReadFrame());

                Assert.False(Click(form, "btnOpenCOM"));
                Assert.Equal("开启串口", button.Text);
                Assert.False(PortOpen(form));

                // Opening again works only if closing let go of the port.
                Assert.False(Click(form, "btnOpenCOM"));
                Assert.Equal("关闭串口", button.Text);
                Assert.Equal(ReadRequest, board.ReadFrame());
            }
        }

        [Fact]
        public void OpeningWithNoPortChosenShowsAnErrorAndStaysClosed()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // Index -1 leaves no port chosen, which must bring up an error box.
                Find<ComboBox>(form, "cmbCOM").SelectedIndex = -1;
                Assert.True(Click(form, "btnOpenCOM"));
                Assert.Equal("开启串口", Find<Button>(form, "btnOpenCOM").Text);
                Assert.False(PortOpen(form));
            }
        }

        [Fact]
        public void SettingSendsEachEncodingThenAReadRequest()
        {
            using (BoardLine board = new BoardLine())
            using (MainForm form = OpenOn(board))
            {
                board.ReadFrame();
                SetFields(form, "300", "12.5", "3.25", "42");
                Find<RadioButton>(form, "rbContinuous").Checked = true;
                Find<RadioButton>(form, "rbT2B").Checked = true;
                Assert.True(Click(form, "btnSetting"));
                // The expected payload shows 300 as 0300, 12.5 as 12A5, 3.25 as 3A25, 42 as 0042,
                // and continuous with T2B as 11.
                Assert.Equal("\x02" + "030012A53A25004211" + "0270\r\n", board.ReadFrame());
                Assert.Equal(ReadRequest, board.ReadFrame());

                // A fraction at 100 and above has no room for its decimal and goes as an integer.
                SetFields(form, "0.01", "123.4", "500", "5");
                Find<RadioButton>(form, "rbTrigger").Checked = true;
                Find<RadioButton>(form, "rbB2T").Checked = true;
                Assert.True(Click(form, "btnSetting"));
                // Here 123.4 is expected as 0123, the count 5 as 0005, and trigger with B2T as 00.
                Assert.Equal("\x02" + "0A0201230500000500" + "1433\r\n", board.ReadFrame());
                Assert.Equal(ReadRequest, board.ReadFrame());
            }
        }

        [Fact]
        public void SettingRefusesAClosedPortAndAFieldThatIsNoNumber()
        {
            using (BoardLine board = new BoardLine())
            using (MainForm form = new MainForm())
            {
                form.Show();
                // With the port closed the click must show a box and leave the default values in
                // the fields.
                Assert.True(Click(form, "btnSetting"));
                Assert.Equal(new[] { "300", "400", "500", "1000" }, Fields(form));

                Find<ComboBox>(form, "cmbCOM").SelectedItem = board.Port;
                Click(form, "btnOpenCOM");
                board.ReadFrame();
                SetFields(form, "300", "abc", "500", "1000");
                Assert.True(Click(form, "btnSetting"));
                // A field that is no number still lets a read request go out, but no set frame;
                // Quiet then checks that nothing else follows.
                Assert.Equal(ReadRequest, board.ReadFrame());
                Assert.True(board.Quiet(200));
            }
        }

        [Fact]
        public void ClosingTheWindowClosesThePort()
        {
            using (BoardLine board = new BoardLine())
            {
                MainForm form = OpenOn(board);
                // Starts true so that the assertion fails if FormClosed never runs.
                bool openWhenClosed = true;
                // Checked before the form is disposed, which would close the port anyway.
                form.FormClosed += (s, e) => openWhenClosed = PortOpen(form);
                form.Close();
                Assert.False(openWhenClosed);
            }
        }

        [Fact]
        public void OpeningReadsTheBoardAndSettingShowsWhatItAnswers()
        {
            using (BoardLine board = new BoardLine())
            using (MainForm form = OpenOn(board))
            {
                Assert.Equal(ReadRequest, board.ReadFrame());
                board.Send("\x03" + "12A504003A25004211" + "1B48\r\n");
                // The fields stay empty after opening until a reply arrives, so a non-empty count
                // shows that the reply has been handled.
                Pump(() => Fields(form)[3] != "", 3000);
                // The reply's 12A5, 3A25 and 0042 are expected back as 12.5, 3.25 and 42, while
                // 0400 is expected to stay 0400.
                Assert.Equal(new[] { "12.5", "0400", "3.25", "42" }, Fields(form));
                Assert.True(Checked(form, "rbContinuous") && Checked(form, "rbT2B"));

                Click(form, "btnSetting");
                board.ReadFrame();
                Assert.Equal(ReadRequest, board.ReadFrame());
                board.Send("\x03" + "030004000500100000" + "19A2\r\n");
                // This time the reply comes as on Windows, where DataReceived runs on a serial worker
                // thread: the fields must still be written on the form's own thread.
                int writer = 0;
                Find<TextBox>(form, "edtWaveNum").TextChanged += (s, e) => writer = Thread.CurrentThread.ManagedThreadId;
                SerialPort port = PortOf(form);
                // The whole 25-byte frame has to be waiting before the handler is called by hand,
                // so that a single call finds it complete.
                SpinWait.SpinUntil(() => port.BytesToRead == 25, 3000);
                Thread worker = new Thread(() => typeof(MainForm).GetMethod("serialPort_DataReceived", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { port, null }));
                worker.Start();
                worker.Join();
                Pump(() => Fields(form)[3] != "", 3000);
                // The worker has finished, yet TextChanged must have fired on the test thread,
                // which means the handler passed the writes to the form's thread and Pump ran
                // them.
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, writer);
                Assert.Equal(new[] { "0300", "0400", "0500", "1000" }, Fields(form));
                Assert.True(Checked(form, "rbTrigger") && Checked(form, "rbB2T"));
            }
        }

        [Fact]
        public void AReplyWithAWrongCrcIsDroppedAndOneInTwoPiecesIsRead()
        {
            using (BoardLine board = new BoardLine())
            using (MainForm form = OpenOn(board))
            {
                board.ReadFrame();
                // The same reply as the good one but with the last CRC digit off by one, so only
                // the CRC can be the reason it is dropped.
                board.Send("\x03" + "12A504003A25004211" + "1B49\r\n");
                // Always waits the full 300 ms, giving the bad frame every chance to be taken in
                // before the fields are checked.
                Pump(() => false, 300);
                Assert.Equal(new[] { "", "", "", "" }, Fields(form));

                // The frame is split and its halves sent 200 ms apart, so the program has to
                // gather bytes across separate reads before it checks for CR LF.
                board.Send("\x03" + "12A50400");
                Pump(() => false, 200);
                board.Send("3A25004211" + "1B48\r\n");
                Pump(() => Fields(form)[3] != "", 3000);
                Assert.Equal(new[] { "12.5", "0400", "3.25", "42" }, Fields(form));
            }
        }
    }
}
