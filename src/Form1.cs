/*
 * Runs a small OPC server through the SLIK server control and keeps each of its six tags in step
 * with one form control. On load it creates the tags, sets their types and starts the server.
 * Local edits push values into tags through the controls' change handlers, and the timer fills the
 * simulation controls with random values. Client writes set the controls, whose handlers then
 * update the tags, and client reads are answered from the controls' current state.
 */
namespace OPCServer_Simulator
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using NDI.SLIKDA.Interop;

    public partial class Form1
    {
        /// <summary>
        /// A single generator is shared by all ticks, so every tick draws from one sequence.
        /// </summary>
        private readonly Random randomizer = new Random();

        public Form1()
        {
            //This call is required by the Windows Form Designer.
            this.InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            //Initialize the SLIK Server properties.

            this.myOpcTags = this.SlikServer1.SLIKTags;
            // Every tag gets both read and write access, so clients may change the simulation tags
            // as well as the user ones.
            const AccessPermissionsEnum readWrite = AccessPermissionsEnum.OPC_READABLE | AccessPermissionsEnum.OPC_WRITEABLE;
            //create the SLIKTags
            this.myOpcTags.Add("User.CheckBox", (int)readWrite, 0, 0, DateTime.Now, null);
            this.myOpcTags.Add("User.Numeric", (int)readWrite, 0, 0, DateTime.Now, null);
            this.myOpcTags.Add("User.TextBox", (int)readWrite, 0, 0, DateTime.Now, null);
            this.myOpcTags.Add("Simulation.ProgressBar", (int)readWrite, 0, 0, DateTime.Now, null);
            this.myOpcTags.Add("Simulation.Numeric", (int)readWrite, 0, 0, DateTime.Now, null);
            this.myOpcTags.Add("Simulation.CheckBox", (int)readWrite, 0, 0, DateTime.Now, null);
            //Specify the Canonical DataType
            this.myOpcTags["User.CheckBox"].DataType = 11;

            this.myOpcTags["User.Numeric"].DataType = 3;

            this.myOpcTags["User.TextBox"].DataType = 8;

            this.myOpcTags["Simulation.ProgressBar"].DataType = 3;

            this.myOpcTags["Simulation.Numeric"].DataType = 3;

            this.myOpcTags["Simulation.CheckBox"].DataType = 11;
            // Register/Start the Server
            this.SlikServer1.RegisterServer();
            // The tags and their types are set up before the server is started, so the full tag
            // set is in place once it runs.
            this.SlikServer1.StartServer();
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            // The default button is the second one (No), so pressing Enter closes the box without
            // quitting.
            if (MessageBox.Show("Close the OPC Server and Exit?", "Exit?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                try
                {
                    // A failure to disconnect clients is only written to debug output, and the
                    // finally block exits the application either way.
                    this.SlikServer1.RequestDisconnect("User Requested Shutdown");
                }
                catch (Exception excep)
                {
                    Debug.WriteLine(excep.Message);
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        private void NumericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // The control limits the period to 100–5000 ms in steps of 100 and starts at 500,
            // matching the timer's initial interval.
            this.timer1.Interval = (int)this.NumericUpDown1.Value;
        }

        private void SimulationEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // The timer does not run until this box is checked.
            this.timer1.Enabled = this.SimulationEnabled.Checked;
        }

        private void SimulationCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // Skips updates raised before Form1_Load has fetched the tag collection.
            if (this.myOpcTags != null)
                this.myOpcTags["Simulation.CheckBox"].SetVQT(this.SimulationCheckbox.Checked, 192, DateTime.Now);
        }

        private void SimulationNumeric_ValueChanged(object sender, EventArgs e)
        {
            if (this.myOpcTags != null)
            {
                // The decimal value is converted to an integer before it is stored, and each
                // update uses the same quality code 192 and the current time.
                this.myOpcTags["Simulation.Numeric"].SetVQT(Convert.ToInt32(this.SimulationNumeric.Value), 192, DateTime.Now);
            }
        }

        private void UserCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myOpcTags != null)
                this.myOpcTags["User.CheckBox"].SetVQT(this.UserCheckBox.Checked, 192, DateTime.Now);
        }

        private void UserNumeric_ValueChanged(object sender, EventArgs e)
        {
            if (this.myOpcTags != null)
            {
                this.myOpcTags["User.Numeric"].SetVQT(Convert.ToInt32(this.UserNumeric.Value), 192, DateTime.Now);
            }
        }

        private void UserTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.myOpcTags != null)
            {
                // The whole text is sent to the tag on every change, so typing a word updates the
                // tag once per keystroke.
                this.myOpcTags["User.TextBox"].SetVQT(this.UserTextBox.Text, 192, DateTime.Now);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Next(100) yields 0–99, which fits the progress bar's 0–100 range.
            this.SimulationProgressBar.Value = randomizer.Next(100);
            // Assigning Value raises SimulationNumeric_ValueChanged, which pushes the number to
            // its tag, and Next(99999) stays below the control's 9999999 maximum.
            this.SimulationNumeric.Value = randomizer.Next(99999);
            // Next(-1, 1) returns -1 or 0, which convert to true and false, and CheckedChanged,
            // with its tag update, fires only when the state actually flips.
            this.SimulationCheckbox.Checked = Convert.ToBoolean(randomizer.Next(-1, 1));
            // The progress bar has no change handler in this form, so its tag is set here directly
            // on each tick.
            this.myOpcTags["Simulation.ProgressBar"].SetVQT(this.SimulationProgressBar.Value, 192, DateTime.Now);
        }

        private void SlikServer1_OnClientConnect(object sender, SLIKServer.OnClientConnectEventArgs eventArgs)
        {
            // The client count reported by the event is shown in the read-only counter, whose
            // maximum is 10000.
            this.ConnectedClients.Value = eventArgs.NumClients;
        }

        private void SlikServer1_OnClientDisconnect(object sender, SLIKServer.OnClientDisconnectEventArgs eventArgs)
        {
            this.ConnectedClients.Value = eventArgs.NumClients;
        }

        /// <summary>
        /// Each written value is applied to its control, and that control's change handler then
        /// calls SetVQT, so the tag picks up the value. Simulation.ProgressBar has no such handler,
        /// so its written value reaches the tag only on the next tick or read.
        /// </summary>
        private void SlikServer1_OnWrite(object sender, SLIKServer.OnWriteEventArgs eventArgs)
        {
            // Perform writes
            for (int index = 0; index <= eventArgs.Count - 1; index++)
            {
                ISLIKTag tag = eventArgs.Tags[index];
                // Values arrives as an untyped object and is cast to an array indexed in step with
                // Tags.
                object value = ((object[])eventArgs.Values)[index];
                switch (tag.Name)
                {
                    case "User.CheckBox":
                        this.UserCheckBox.Checked = Convert.ToBoolean(value);
                        break;
                    case "User.Numeric":
                        this.UserNumeric.Value = Convert.ToInt32(value);
                        break;
                    case "User.TextBox":
                        this.UserTextBox.Text = Convert.ToString(value);
                        break;
                    case "Simulation.ProgressBar":
                        this.SimulationProgressBar.Value = Convert.ToInt32(value);
                        break;
                    case "Simulation.Numeric":
                        this.SimulationNumeric.Value = Convert.ToInt32(value);
                        break;
                    case "Simulation.CheckBox":
                        this.SimulationCheckbox.Checked = Convert.ToBoolean(value);
                        break;
                }
                // Each entry, whatever the tag's name, is given error code 0, and Result is set to
                // 0 after the loop.
                eventArgs.Errors[index] = 0;
            }
            eventArgs.Result = 0;
        }

        /// <summary>
        /// Reads are answered from the controls' current state, and each requested tag gets that
        /// value, quality 192 and the current time before the handler returns.
        /// </summary>
        private void SlikServer1_OnRead(object sender, SLIKServer.OnReadEventArgs eventArgs)
        {
            //Perform reads: By Setting the VQT (Value Quality and Timestamp)
            for (int index = 0; index <= eventArgs.Count - 1; index++)
            {
                ISLIKTag tag = eventArgs.Tags[index];
                switch (tag.Name)
                {
                    case "User.CheckBox":
                        eventArgs.Tags[index].SetVQT(this.UserCheckBox.Checked, 192, DateTime.Now);
                        break;
                    case "User.Numeric":
                        eventArgs.Tags[index].SetVQT(Convert.ToInt32(this.UserNumeric.Value), 192, DateTime.Now);
                        break;
                    case "User.TextBox":
                        eventArgs.Tags[index].SetVQT(this.UserTextBox.Text, 192, DateTime.Now);
                        break;
                    case "Simulation.ProgressBar":
                        eventArgs.Tags[index].SetVQT(this.SimulationProgressBar.Value, 192, DateTime.Now);
                        break;
                    case "Simulation.Numeric":
                        eventArgs.Tags[index].SetVQT(Convert.ToInt32(this.SimulationNumeric.Value), 192, DateTime.Now);
                        break;
                    case "Simulation.CheckBox":
                        eventArgs.Tags[index].SetVQT(this.SimulationCheckbox.Checked, 192, DateTime.Now);
                        break;
                }
                eventArgs.Errors[index] = 0;
            }
            eventArgs.Result = 0;
        }
    }
}
