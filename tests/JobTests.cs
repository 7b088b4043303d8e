/*
 * These tests drive the simulator end to end and keep the order of shared/jobs.md. Each test
 * starts the program through RunningProgram, connects a Client over loopback TCP, changes or reads
 * controls on the form's own thread through Do and Get, and checks the reply lines split into
 * name, quality, time and value. The Exit test finds the confirmation box among
 * Application.OpenForms and clicks its buttons through BeginInvoke. The last test builds a Form1
 * directly, without running the program, so its Load never runs.
 */
namespace OPCServer_Simulator.Tests
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>One test for each job of the program, in the order of shared/jobs.md.</summary>
    public class JobTests
    {
        /// <summary>
        /// The order matters: StartServesTheSixTags compares names in this order, and
        /// DeviceReadAnswersWithTheValuesOnScreen compares values by position.
        /// </summary>
        private static readonly string[] AllTags = { "User.CheckBox", "User.Numeric", "User.TextBox", "Simulation.ProgressBar", "Simulation.Numeric", "Simulation.CheckBox" };
        private static readonly string[] SimulationTags = { "Simulation.ProgressBar", "Simulation.Numeric", "Simulation.CheckBox" };

        [Fact]
        public void StartServesTheSixTags()
        {
            using (RunningProgram program = new RunningProgram())
            using (Client client = new Client(program.Port))
            {
                Assert.Equal("C# Simple Server", program.Form.Text);
                string[][] tags = client.Read("CACHE", AllTags);
                Assert.Equal(AllTags, tags.Select(tag => tag[0]));
                // An unknown tag replies "name ERROR unknown tag", which puts ERROR at index 1. So
                // this checks that all six tags exist.
                Assert.DoesNotContain(tags, tag => tag[1] == "ERROR");
            }
        }

        [Fact]
        public void UserEntryIsStoredInTheTags()
        {
            using (RunningProgram program = new RunningProgram())
            using (Client client = new Client(program.Port))
            {
                program.Do(() =>
                {
                    program.Form.UserCheckBox.Checked = true;
                    program.Form.UserNumeric.Value = 42;
                    program.Form.UserTextBox.Text = "typed text";
                });
                string[][] tags = client.Read("CACHE", "User.CheckBox", "User.Numeric", "User.TextBox");
                Assert.Equal(new[] { "True", "42", "typed text" }, tags.Select(tag => tag[3]));
                Assert.All(tags, tag => Assert.Equal("192", tag[1]));
                // The time is compared with DateTime.Now, so the form must stamp the tags in local
                // time, within the last minute.
                Assert.All(tags, tag => Assert.InRange(DateTime.ParseExact(tag[2], "yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture), DateTime.Now.AddMinutes(-1), DateTime.Now));

                program.Do(() => program.Form.UserTextBox.Text = string.Empty);
                // Index 2, the time, is dropped because it changes. With empty text the reply ends
                // in the space after the time, so Split with a limit of 4 still gives four parts,
                // the last of them empty.
                Assert.Equal(new[] { "User.TextBox", "192", string.Empty }, client.Read("CACHE", "User.TextBox")[0].Where((part, index) => index != 2));
            }
        }

        [Fact]
        public void SimulationTicksAtTheChosenIntervalUntilDisabled()
        {
            using (RunningProgram program = new RunningProgram())
            using (Client client = new Client(program.Port))
            {
                program.Do(() =>
                {
                    program.Form.NumericUpDown1.Value = 100;
                    program.Form.SimulationEnabled.Checked = true;
                });
                // At 100 msec a second and a half brings about 15 ticks; the 500 of the start brings 3.
                int numbers = Enumerable.Range(0, 30).Select(poll =>
                {
                    Thread.Sleep(50);
                    return client.Read("CACHE", "Simulation.Numeric")[0][3];
                }).Distinct().Count();
                // Thirty polls can show at most 30 values. A lower bound of 7 tolerates slow
                // scheduling and still rules out the 3 or so values a 500 msec interval would
                // give.
                Assert.InRange(numbers, 7, 31);

                // Disabling and reading the screen happen in one Invoke, so no tick can fall
                // between them.
                object[] shown = program.Get(() =>
                {
                    program.Form.SimulationEnabled.Checked = false;
                    return new object[] { program.Form.SimulationProgressBar.Value, (int)program.Form.SimulationNumeric.Value, program.Form.SimulationCheckbox.Checked };
                });
                string[][] stopped = client.Read("CACHE", SimulationTags);
                Assert.Equal(shown.Select(value => value.ToString()), stopped.Select(tag => tag[3]));
                Assert.All(stopped, tag => Assert.Equal("192", tag[1]));
                // 400 msec is four ticks at 100 msec, so identical replies, timestamps included,
                // show that the timer stopped.
                Thread.Sleep(400);
                Assert.Equal(stopped.Select(tag => string.Join(" ", tag)), client.Read("CACHE", SimulationTags).Select(tag => string.Join(" ", tag)));
            }
        }

        [Fact]
        public void DeviceReadAnswersWithTheValuesOnScreen()
        {
            using (RunningProgram program = new RunningProgram())
            using (Client client = new Client(program.Port))
            {
                // The progress bar has no change event, so only the device read can bring this value.
                program.Do(() =>
                {
                    program.Form.SimulationProgressBar.Value = 55;
                    program.Form.UserTextBox.Text = "on screen";
                });
                string[][] tags = client.Read("DEVICE", AllTags);
                // The values not set above are the form's starting values.
                Assert.Equal(new[] { "False", "10", "on screen", "55", "0", "False" }, tags.Select(tag => tag[3]));
                Assert.All(tags, tag => Assert.Equal("192", tag[1]));
            }
        }

        [Fact]
        public void ClientWritesReachTheControlsAndTags()
        {
            using (RunningProgram program = new RunningProgram())
            using (Client client = new Client(program.Port))
            {
                Assert.Equal(new[] { "User.Numeric OK" }, client.Ask("WRITE User.Numeric 42", 1));
                Assert.Equal(new[] { "User.TextBox OK" }, client.Ask("WRITE User.TextBox written by a client", 1));
                Assert.Equal(new object[] { 42m, "written by a client" }, program.Get(() => new object[] { program.Form.UserNumeric.Value, program.Form.UserTextBox.Text }));
                Assert.Equal(new[] { "42", "written by a client" }, client.Read("CACHE", "User.Numeric", "User.TextBox").Select(tag => tag[3]));

                // Text that is no whole number never reaches the form; 500 is past UserNumeric's maximum.
                Assert.Equal(new[] { "User.Numeric ERROR bad type" }, client.Ask("WRITE User.Numeric abc", 1));
                // StartsWith is used because the text after ERROR is the message of the exception
                // thrown by the form's OnWrite handler, which Raise passes back.
                Assert.StartsWith("User.Numeric ERROR ", client.Ask("WRITE User.Numeric 500", 1)[0]);
                // Neither failed write changed the cached value.
                Assert.Equal("42", client.Read("CACHE", "User.Numeric")[0][3]);
                Assert.Equal(42m, program.Get(() => program.Form.UserNumeric.Value));
            }
        }

        [Fact]
        public void ConnectedClientsFollowsTheCount()
        {
            using (RunningProgram program = new RunningProgram())
            {
                // The count reaches the form through Invoke from the server's client threads, some
                // time after connecting, hence the polling through WaitFor.
                Func<decimal, bool> shows = count => program.Get(() => program.Form.ConnectedClients.Value) == count;
                using (Client first = new Client(program.Port))
                {
                    RunningProgram.WaitFor(() => shows(1));
                    using (Client second = new Client(program.Port))
                        RunningProgram.WaitFor(() => shows(2));
                    RunningProgram.WaitFor(() => shows(1));
                }
                RunningProgram.WaitFor(() => shows(0));
            }
        }

        [Fact]
        public void ExitAsksFirstAndDisconnectsClientsOnYes()
        {
            using (RunningProgram program = new RunningProgram())
            using (Client client = new Client(program.Port))
            {
                Answer(program, "No");
                // False means the message loop is still running 300 msec after the answer No.
                Assert.False(program.Ended(300));
                Assert.Equal("User.Numeric", client.Read("CACHE", "User.Numeric")[0][0]);

                Answer(program, "Yes");
                // RequestDisconnect sends this line before it closes the connection.
                Assert.Equal("SHUTDOWN User Requested Shutdown", client.ReadLine());
                Assert.True(program.Ended(5000));
            }
        }

        [Fact]
        public void ChangesBeforeLoadThrowNothing()
        {
            // Built without the entry point, so Load never runs. The change events below fire
            // before any server or tag exists.
            using (Form1 form = new Form1())
            {
                form.UserCheckBox.Checked = true;
                form.UserNumeric.Value = 20;
                form.UserTextBox.Text = "before load";
                form.SimulationCheckbox.Checked = true;
                form.SimulationNumeric.Value = 30;
            }
        }

        /// <summary>Presses Exit, checks that the question's default is No, and answers it.</summary>
        private static void Answer(RunningProgram program, string answer)
        {
            // BeginInvoke is used because the click opens a modal box, and Invoke would block here
            // until the box is answered.
            program.Form.BeginInvoke((Action)program.Form.ExitButton.PerformClick);
            Form box = RunningProgram.WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && form.Text == "Exit?"));
            // ActiveControl is polled because the box may show before its focus is set.
            Assert.Equal("No", RunningProgram.WaitFor(() => box.ActiveControl).Text);
            box.BeginInvoke((Action)box.Controls.OfType<Button>().Single(button => button.Text == answer).PerformClick);
        }
    }
}
