using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Models;

namespace TelriVex.GuiComponents
{
    /// <summary>
    /// The output row of the on/off, price-aware switch and heat zone panels: shows the chosen
    /// output's name and, when clicked, lets the user pick another through FormOutputSelect.
    /// </summary>
    class OutputButton : Button
    {
        private List<DigOut> digOuts;
        private ToolTip toolTip = new ToolTip();

        public OutputButton()
        {
            Name = "buttonOutput1";
            Size = new Size(140, 21);
            Font = new Font("Microsoft Sans Serif", 8.25F);
        }

        /// <summary>
        /// The chosen output; null until SetDigOut.
        /// </summary>
        public DigOut Output { get; private set; }

        /// <summary>
        /// An index with no matching output gets a "Custom" entry that keeps it, so saving writes
        /// the same index back.
        /// </summary>
        public void SetDigOut(List<DigOut> d, int idx)
        {
            digOuts = d;
            SetDigOut(idx);
        }

        /// <summary>
        /// Chooses the output with this index from the list given before.
        /// </summary>
        public void SetDigOut(int idx)
        {
            Output = digOuts.Where(dig => dig.idx == idx).FirstOrDefault() ?? new DigOut() { name = "Custom", idx = idx };
            ShowOutput();
        }

        /// <summary>
        /// The output changes only on OK; Cancel keeps the earlier choice.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            FormOutputSelect form = new FormOutputSelect(digOuts);
            form.StartPosition = FormStartPosition.CenterParent;
            if (form.ShowDialog() == DialogResult.OK)
            {
                Output = form.GetSelection();
                ShowOutput();
            }
            form.Dispose();
        }

        private void ShowOutput()
        {
            Text = Output.name;
            toolTip.SetToolTip(this, Text);
        }
    }
}
