/*
 * Runs the calculator window. Buttons append their caption to the formula box, C clears it, and B
 * removes its last character. The degree checkbox writes XCalculator's static degree flag. Go
 * strips spaces and line breaks, checks the syntax, and then calculates.
 */
using System;
using System.Windows.Forms;

namespace X_Calculator
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
            // Syncs the static flag with the checkbox's initial state, so results are right before
            // it is first toggled.
            XCalculator.m_bIsDegree = cbDegree.Checked;
        }

        /// <summary>
        /// Put the text of the button at the end of the formula.
        /// </summary>
        private void bnInsert_Click(object sender, EventArgs e)
        {
            tbFormula.AppendText(((Button)sender).Text);
        }

        private void bnC_Click(object sender, EventArgs e)
        {
            tbFormula.Text = "";
        }

        private void bnB_Click(object sender, EventArgs e)
        {
            if (tbFormula.Text.Length > 0)
            {
                // The length guard keeps Remove from getting -1 on empty text, which would throw.
                tbFormula.Text = tbFormula.Text.Remove(tbFormula.Text.Length - 1);
            }
        }

        private void bnFunEdit_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // disposes it.
            using (FormFunctions formFunctions = new FormFunctions())
            {
                formFunctions.ShowDialog(this);
            }
        }

        private void cbDegree_CheckedChanged(object sender, EventArgs e)
        {
            XCalculator.m_bIsDegree = cbDegree.Checked;
        }

        private void bnGo_Click(object sender, EventArgs e)
        {
            XCalculator xCalculator = new XCalculator(tbFormula.Text);
            string strFormula = xCalculator.IgnoreSpaceEnter(tbFormula.Text);
            // A syntax error is shown as a message, and the calculation is skipped.
            if (!xCalculator.NoSyntaxError(strFormula))
            {
                MessageBox.Show(xCalculator.m_strErrorSyn, XCalculator.m_strSyTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            double dbResult = xCalculator.CalculateAll(strFormula);
            // Only an OK result updates the result and details boxes; other outcomes leave them
            // unchanged.
            if (xCalculator.m_eResult == XCalculator.eErrorResult.ResultOK)
            {
                tbResult.Text = dbResult.ToString();
                tbDetails.Text = xCalculator.m_strDetails;
            }
        }
    }
}
