/*
 * Edits the user-defined function table shown in a ListView, with a FileFunctions instance as the
 * data holder. The constructor builds the columns from a semicolon-separated title string, loads
 * the file, and fills the list. Selecting a row copies its cells into the text boxes. The add,
 * update and delete buttons change the FileFunctions data and then redraw the whole list with
 * ShowFunctions. Input is checked by CheckInput before any change, and a failure is reported by
 * ShowInputError.
 */
using System;
using System.Windows.Forms;

namespace X_Calculator
{
    public partial class FormFunctions : Form
    {
        public FileFunctions m_fFunction;

        public FormFunctions()
        {
            InitializeComponent();
            // Each semicolon-separated part of the title becomes one 100-pixel column, so the
            // number of parts decides how many columns the rows can fill.
            foreach (string strColumn in FileFunctions.m_strTableTitle.Split(';'))
            {
                lvFunctions.Columns.Add(strColumn, 100);
            }
            m_fFunction = new FileFunctions();
            m_fFunction.LoadFile();
            ShowFunctions();
        }

        /// <summary>
        /// List all the functions of the file.
        /// </summary>
        public void ShowFunctions()
        {
            lvFunctions.Items.Clear();
            // Rows come from the first iEntries slots of sEachFunction. The cell order (ID, name,
            // parameter count, parameter names, formula, comment) is what the selection handler
            // and the delete handler read back by position.
            for (int i = 0; i < m_fFunction.iEntries; i++)
            {
                FileFunctions.OneFunction oneFunction = m_fFunction.sEachFunction[i];
                lvFunctions.Items.Add(new ListViewItem(new string[] { oneFunction.iID.ToString(),
                    oneFunction.strFName, oneFunction.iParameter.ToString(), oneFunction.strParaNames,
                    oneFunction.strFFormula, oneFunction.strComment }));
            }
        }

        /// <summary>
        /// Show the error of the input, and put the focus on the box at fault.
        /// </summary>
        public void ShowInputError()
        {
            MessageBox.Show(m_fFunction.m_strError, Tips.m_strAppTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // The array is indexed by the error-location enum's integer value, so its order must
            // match that enum. Slot 0 is null for errors that have no single box to focus.
            TextBox[] tbLocation = { null, tbName, tbID, tbNumberOfPara, tbParameters, tbFunction, tbComment };
            if (tbLocation[(int)m_fFunction.m_eSynErLocation] != null)
            {
                tbLocation[(int)m_fFunction.m_eSynErLocation].Focus();
            }
        }

        private void lvFunctions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvFunctions.SelectedItems.Count > 0)
            {
                ListViewItem lvItem = lvFunctions.SelectedItems[0];
                // Sub-item positions follow the cell order built in ShowFunctions, so index 0 is
                // the ID and index 5 is the comment.
                tbID.Text = lvItem.SubItems[0].Text;
                tbName.Text = lvItem.SubItems[1].Text;
                tbNumberOfPara.Text = lvItem.SubItems[2].Text;
                tbParameters.Text = lvItem.SubItems[3].Text;
                tbFunction.Text = lvItem.SubItems[4].Text;
                tbComment.Text = lvItem.SubItems[5].Text;
            }
        }

        /// <summary>
        /// Add a new function, or update the function of this ID.
        /// </summary>
        private void bnAddUpdate_Click(object sender, EventArgs e)
        {
            // One handler serves both buttons. The sender decides between update and add, and the
            // same flag is passed to CheckInput.
            bool bIsUpdate = (sender == bnUpdate);
            if (!m_fFunction.CheckInput(tbID.Text, tbName.Text, tbNumberOfPara.Text,
                tbParameters.Text, tbFunction.Text, tbComment.Text, bIsUpdate))
            {
                ShowInputError();
                return;
            }
            // The IDs are parsed only after CheckInput has accepted the text boxes.
            int iID = m_fFunction.StringToInt(tbID.Text);
            int iPara = m_fFunction.StringToInt(tbNumberOfPara.Text);
            if (bIsUpdate)
            {
                m_fFunction.UpdateFunction(iID, tbName.Text, iPara, tbParameters.Text, tbFunction.Text, tbComment.Text);
            }
            else
            {
                m_fFunction.AddNewFunction(iID, tbName.Text, iPara, tbParameters.Text, tbFunction.Text, tbComment.Text);
            }
            ShowFunctions();
        }

        private void bnDelete_Click(object sender, EventArgs e)
        {
            if (lvFunctions.SelectedItems.Count > 0)
            {
                // The ID is read from the selected row's first cell, not from the ID text box.
                // With no row selected, nothing is deleted.
                m_fFunction.DeleteFunction(m_fFunction.StringToInt(lvFunctions.SelectedItems[0].Text));
                ShowFunctions();
            }
        }

        private void bnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel file|*.csv";
            openFileDialog.Title = Tips.m_strAppTitle + ": Openning file for self-defined function";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The static path is replaced and the file reloaded only when the chosen file passes
            // IsFunctionFile. Otherwise the current list stays as it is and the static error text
            // is shown.
            if (FileFunctions.IsFunctionFile(openFileDialog.FileName))
            {
                FileFunctions.m_strPath = openFileDialog.FileName;
                m_fFunction.LoadFile();
                ShowFunctions();
            }
            else
            {
                MessageBox.Show(FileFunctions.strError, Tips.m_strAppTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
