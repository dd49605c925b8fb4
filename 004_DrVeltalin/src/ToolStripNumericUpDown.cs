/*
 * Hosts a NumericUpDown spinner on a ToolStrip or StatusStrip, building the configured control in
 * a static helper because the base constructor needs it first.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DrVeltalin {
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    [DesignerCategory("code")]
    public class ToolStripNumericUpDown : ToolStripControlHost {

        public ToolStripNumericUpDown() : base(CreateControlInstance()) {

        }

        private static Control CreateControlInstance() {
            NumericUpDown updown = new NumericUpDown();
            updown.AutoSize = false;
            // With the default minimum of zero, values range 0 to 100000; each arrow click moves
            // by 100, e.g. 100 to 200.
            updown.Maximum = 100000;
            updown.Value = 100;
            updown.Increment = 100;
            return updown;
        }
    }
}
