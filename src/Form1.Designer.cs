namespace OPCServer_Simulator
{
    public partial class Form1
    {

        //Required by the Windows Form Designer

        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            LinkLabel1 = new System.Windows.Forms.LinkLabel();
            Panel1 = new System.Windows.Forms.Panel();
            Label8 = new System.Windows.Forms.Label();
            ExitButton = new System.Windows.Forms.Button();
            GroupBox1 = new System.Windows.Forms.GroupBox();
            Label2 = new System.Windows.Forms.Label();
            GroupBox3 = new System.Windows.Forms.GroupBox();
            SimulationEnabled = new System.Windows.Forms.CheckBox();
            Label7 = new System.Windows.Forms.Label();
            NumericUpDown1 = new System.Windows.Forms.NumericUpDown();
            Label3 = new System.Windows.Forms.Label();
            SimulationCheckbox = new System.Windows.Forms.CheckBox();
            Label6 = new System.Windows.Forms.Label();
            SimulationNumeric = new System.Windows.Forms.NumericUpDown();
            Label5 = new System.Windows.Forms.Label();
            SimulationProgressBar = new System.Windows.Forms.ProgressBar();
            GroupBox2 = new System.Windows.Forms.GroupBox();
            Label4 = new System.Windows.Forms.Label();
            UserTextBox = new System.Windows.Forms.TextBox();
            UserNumericLabel = new System.Windows.Forms.Label();
            UserNumeric = new System.Windows.Forms.NumericUpDown();
            UserCheckBox = new System.Windows.Forms.CheckBox();
            ConnectedClients = new System.Windows.Forms.NumericUpDown();
            Label1 = new System.Windows.Forms.Label();
            timer1 = new System.Windows.Forms.Timer(this.components);
            SlikServer1 = new NDI.SLIKDA.Interop.SLIKServer();
            Panel1.SuspendLayout();
            GroupBox1.SuspendLayout();
            GroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)NumericUpDown1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SimulationNumeric).BeginInit();
            GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)UserNumeric).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ConnectedClients).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SlikServer1).BeginInit();
            SuspendLayout();
            //
            //LinkLabel1
            //
            LinkLabel1.AutoSize = true;
            LinkLabel1.Location = new System.Drawing.Point(164, 8);
            LinkLabel1.Name = "LinkLabel1";
            LinkLabel1.Size = new System.Drawing.Size(125, 13);
            LinkLabel1.TabIndex = 1;
            LinkLabel1.TabStop = true;
            LinkLabel1.Text = "http://www.toolkit-vendor.example/";
            //
            //Panel1
            //
            Panel1.Controls.Add(LinkLabel1);
            Panel1.Controls.Add(Label8);
            Panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            Panel1.Location = new System.Drawing.Point(0, 410);
            Panel1.Name = "Panel1";
            Panel1.Size = new System.Drawing.Size(485, 33);
            Panel1.TabIndex = 10;
            //
            //Label8
            //
            Label8.AutoSize = true;
            Label8.Location = new System.Drawing.Point(12, 8);
            Label8.Name = "Label8";
            Label8.Size = new System.Drawing.Size(145, 13);
            Label8.TabIndex = 0;
            Label8.Text = "SLIK-DA OPC Server Toolkit:";
            //
            //ExitButton
            //
            ExitButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            ExitButton.Location = new System.Drawing.Point(372, 382);
            ExitButton.Name = "ExitButton";
            ExitButton.Size = new System.Drawing.Size(75, 23);
            ExitButton.TabIndex = 9;
            ExitButton.Text = "Exit";
            ExitButton.UseVisualStyleBackColor = true;
            ExitButton.Click += new System.EventHandler(ExitButton_Click);
            //
            //GroupBox1
            //
            GroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            GroupBox1.Controls.Add(Label2);
            GroupBox1.Controls.Add(GroupBox3);
            GroupBox1.Controls.Add(GroupBox2);
            GroupBox1.Location = new System.Drawing.Point(12, 59);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(461, 317);
            GroupBox1.TabIndex = 8;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Simluation Data";
            //
            //Label2
            //
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(21, 26);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(339, 13);
            Label2.TabIndex = 2;
            Label2.Text = "The following data will be exposed as Tags, for OPC Clients to access.";
            //
            //GroupBox3
            //
            GroupBox3.Controls.Add(SimulationEnabled);
            GroupBox3.Controls.Add(Label7);
            GroupBox3.Controls.Add(NumericUpDown1);
            GroupBox3.Controls.Add(Label3);
            GroupBox3.Controls.Add(SimulationCheckbox);
            GroupBox3.Controls.Add(Label6);
            GroupBox3.Controls.Add(SimulationNumeric);
            GroupBox3.Controls.Add(Label5);
            GroupBox3.Controls.Add(SimulationProgressBar);
            GroupBox3.Location = new System.Drawing.Point(221, 51);
            GroupBox3.Name = "GroupBox3";
            GroupBox3.Size = new System.Drawing.Size(230, 257);
            GroupBox3.TabIndex = 1;
            GroupBox3.TabStop = false;
            GroupBox3.Text = "Simulation Data";
            //
            //SimulationEnabled
            //
            SimulationEnabled.AutoSize = true;
            SimulationEnabled.Location = new System.Drawing.Point(15, 222);
            SimulationEnabled.Name = "SimulationEnabled";
            SimulationEnabled.Size = new System.Drawing.Size(65, 17);
            SimulationEnabled.TabIndex = 8;
            SimulationEnabled.Text = "Enabled";
            SimulationEnabled.UseVisualStyleBackColor = true;
            SimulationEnabled.CheckedChanged += new System.EventHandler(SimulationEnabled_CheckedChanged);
            //
            //Label7
            //
            Label7.AutoSize = true;
            Label7.Location = new System.Drawing.Point(157, 223);
            Label7.Name = "Label7";
            Label7.Size = new System.Drawing.Size(32, 13);
            Label7.TabIndex = 7;
            Label7.Text = "msec";
            //
            //NumericUpDown1
            //
            NumericUpDown1.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            NumericUpDown1.Location = new System.Drawing.Point(86, 221);
            NumericUpDown1.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            NumericUpDown1.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            NumericUpDown1.Name = "NumericUpDown1";
            NumericUpDown1.Size = new System.Drawing.Size(66, 20);
            NumericUpDown1.TabIndex = 6;
            NumericUpDown1.Value = new decimal(new int[] { 500, 0, 0, 0 });
            NumericUpDown1.ValueChanged += new System.EventHandler(NumericUpDown1_ValueChanged);
            //
            //Label3
            //
            Label3.AutoSize = true;
            Label3.Location = new System.Drawing.Point(12, 203);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(177, 13);
            Label3.TabIndex = 5;
            Label3.Text = "Simulation Data Change Frequency:";
            //
            //SimulationCheckbox
            //
            SimulationCheckbox.AutoSize = true;
            SimulationCheckbox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            SimulationCheckbox.Location = new System.Drawing.Point(15, 140);
            SimulationCheckbox.Name = "SimulationCheckbox";
            SimulationCheckbox.Size = new System.Drawing.Size(122, 17);
            SimulationCheckbox.TabIndex = 4;
            SimulationCheckbox.Text = "SimulationCheckbox";
            SimulationCheckbox.UseVisualStyleBackColor = true;
            SimulationCheckbox.CheckedChanged += new System.EventHandler(SimulationCheckbox_CheckedChanged);
            //
            //Label6
            //
            Label6.AutoSize = true;
            Label6.Location = new System.Drawing.Point(12, 85);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(94, 13);
            Label6.TabIndex = 3;
            Label6.Text = "SimulationNumeric";
            //
            //SimulationNumeric
            //
            SimulationNumeric.Location = new System.Drawing.Point(15, 101);
            SimulationNumeric.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            SimulationNumeric.Name = "SimulationNumeric";
            SimulationNumeric.Size = new System.Drawing.Size(199, 20);
            SimulationNumeric.TabIndex = 2;
            SimulationNumeric.ValueChanged += new System.EventHandler(SimulationNumeric_ValueChanged);
            //
            //Label5
            //
            Label5.AutoSize = true;
            Label5.Location = new System.Drawing.Point(12, 39);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(112, 13);
            Label5.TabIndex = 1;
            Label5.Text = "SimulationProgressBar";
            //
            //SimulationProgressBar
            //
            SimulationProgressBar.Location = new System.Drawing.Point(15, 55);
            SimulationProgressBar.Name = "SimulationProgressBar";
            SimulationProgressBar.Size = new System.Drawing.Size(199, 18);
            SimulationProgressBar.TabIndex = 0;
            //
            //GroupBox2
            //
            GroupBox2.Controls.Add(Label4);
            GroupBox2.Controls.Add(UserTextBox);
            GroupBox2.Controls.Add(UserNumericLabel);
            GroupBox2.Controls.Add(UserNumeric);
            GroupBox2.Controls.Add(UserCheckBox);
            GroupBox2.Location = new System.Drawing.Point(19, 51);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Size = new System.Drawing.Size(196, 257);
            GroupBox2.TabIndex = 0;
            GroupBox2.TabStop = false;
            GroupBox2.Text = "User Entry";
            //
            //Label4
            //
            Label4.AutoSize = true;
            Label4.Location = new System.Drawing.Point(12, 124);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(68, 13);
            Label4.TabIndex = 4;
            Label4.Text = "UserTextBox";
            //
            //UserTextBox
            //
            UserTextBox.Location = new System.Drawing.Point(15, 140);
            UserTextBox.Name = "UserTextBox";
            UserTextBox.Size = new System.Drawing.Size(164, 20);
            UserTextBox.TabIndex = 3;
            UserTextBox.TextChanged += new System.EventHandler(UserTextBox_TextChanged);
            //
            //UserNumericLabel
            //
            UserNumericLabel.AutoSize = true;
            UserNumericLabel.Location = new System.Drawing.Point(12, 85);
            UserNumericLabel.Name = "UserNumericLabel";
            UserNumericLabel.Size = new System.Drawing.Size(68, 13);
            UserNumericLabel.TabIndex = 2;
            UserNumericLabel.Text = "UserNumeric";
            //
            //UserNumeric
            //
            UserNumeric.Location = new System.Drawing.Point(113, 83);
            UserNumeric.Name = "UserNumeric";
            UserNumeric.Size = new System.Drawing.Size(66, 20);
            UserNumeric.TabIndex = 1;
            UserNumeric.Value = new decimal(new int[] { 10, 0, 0, 0 });
            UserNumeric.ValueChanged += new System.EventHandler(UserNumeric_ValueChanged);
            //
            //UserCheckBox
            //
            UserCheckBox.AutoSize = true;
            UserCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            UserCheckBox.Location = new System.Drawing.Point(15, 39);
            UserCheckBox.Name = "UserCheckBox";
            UserCheckBox.Size = new System.Drawing.Size(96, 17);
            UserCheckBox.TabIndex = 0;
            UserCheckBox.Text = "UserCheckbox";
            UserCheckBox.UseVisualStyleBackColor = true;
            UserCheckBox.CheckedChanged += new System.EventHandler(UserCheckBox_CheckedChanged);
            //
            //ConnectedClients
            //
            ConnectedClients.Location = new System.Drawing.Point(198, 20);
            ConnectedClients.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            ConnectedClients.Name = "ConnectedClients";
            ConnectedClients.ReadOnly = true;
            ConnectedClients.Size = new System.Drawing.Size(98, 20);
            ConnectedClients.TabIndex = 7;
            //
            //Label1
            //
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(43, 20);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(148, 13);
            Label1.TabIndex = 6;
            Label1.Text = "Number of Connected Clients:";
            //
            //timer1
            //
            timer1.Interval = 500;
            timer1.Tick += new System.EventHandler(timer1_Tick);
            //
            //SlikServer1
            //
            SlikServer1.Enabled = true;
            SlikServer1.Location = new System.Drawing.Point(371, 20);
            SlikServer1.Name = "SlikServer1";
            SlikServer1.OcxState = (System.Windows.Forms.AxHost.State)(resources.GetObject("SlikServer1.OcxState"));
            SlikServer1.Size = new System.Drawing.Size(32, 32);
            SlikServer1.TabIndex = 11;
            SlikServer1.OnClientDisconnect += new NDI.SLIKDA.Interop.SLIKServer.OnClientDisconnectEventHandler(SlikServer1_OnClientDisconnect);
            SlikServer1.OnWrite += new NDI.SLIKDA.Interop.SLIKServer.OnWriteEventHandler(SlikServer1_OnWrite);
            SlikServer1.OnClientConnect += new NDI.SLIKDA.Interop.SLIKServer.OnClientConnectEventHandler(SlikServer1_OnClientConnect);
            SlikServer1.OnRead += new NDI.SLIKDA.Interop.SLIKServer.OnReadEventHandler(SlikServer1_OnRead);
            //
            //Form1
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(485, 443);
            Controls.Add(SlikServer1);
            Controls.Add(Panel1);
            Controls.Add(ExitButton);
            Controls.Add(GroupBox1);
            Controls.Add(ConnectedClients);
            Controls.Add(Label1);
            Name = "Form1";
            Text = "C# Simple Server";
            Load += new System.EventHandler(Form1_Load);
            Panel1.ResumeLayout(false);
            Panel1.PerformLayout();
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            GroupBox3.ResumeLayout(false);
            GroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)NumericUpDown1).EndInit();
            ((System.ComponentModel.ISupportInitialize)SimulationNumeric).EndInit();
            GroupBox2.ResumeLayout(false);
            GroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)UserNumeric).EndInit();
            ((System.ComponentModel.ISupportInitialize)ConnectedClients).EndInit();
            ((System.ComponentModel.ISupportInitialize)SlikServer1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
