/*
 * Holds the form's controls, the simulation timer, the SLIK server control and the tag collection
 * that the handlers in Form1 share, and frees the designer's component container when the form is
 * disposed.
 */
namespace OPCServer_Simulator
{
    using System.Windows.Forms;
    using NDI.SLIKDA.Interop;

    public partial class Form1 : Form
    {
        internal LinkLabel LinkLabel1;
        internal Panel Panel1;
        internal Label Label8;
        internal Button ExitButton;
        internal GroupBox GroupBox1;
        internal Label Label2;
        internal GroupBox GroupBox3;
        internal CheckBox SimulationEnabled;
        internal Label Label7;
        internal NumericUpDown NumericUpDown1;
        internal Label Label3;
        internal CheckBox SimulationCheckbox;
        internal Label Label6;
        internal NumericUpDown SimulationNumeric;
        internal Label Label5;
        internal ProgressBar SimulationProgressBar;
        internal GroupBox GroupBox2;
        internal Label Label4;
        internal TextBox UserTextBox;
        internal Label UserNumericLabel;
        internal NumericUpDown UserNumeric;
        internal CheckBox UserCheckBox;
        internal NumericUpDown ConnectedClients;
        internal Label Label1;
        /// <summary>
        /// Raises the simulation ticks; its interval comes from NumericUpDown1, and it is switched
        /// on and off by SimulationEnabled.
        /// </summary>
        private Timer timer1;
        private SLIKServer SlikServer1;
        /// <summary>
        /// Stays null until Form1_Load fetches the server's tag collection; the change handlers
        /// check for this before writing.
        /// </summary>
        private ISLIKTags myOpcTags;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
