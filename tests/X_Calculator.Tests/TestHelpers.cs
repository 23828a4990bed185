using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace X_Calculator.Tests
{
    static class TestHelpers
    {
        /// <summary>
        /// Runs an action that may open modal windows; closes each of them and returns their titles.
        /// </summary>
        public static List<string> CloseModal(Action action)
        {
            List<string> lstTitles = new List<string>();
            // The WinForms timer ticks through the message loop that a modal box runs. So it fires
            // while action() is blocked inside that box, and it closes the box.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The list is copied first, because closing a form changes OpenForms during
                // enumeration.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    lstTitles.Add(form.Text);
                    form.Close();
                }
            };
            timer.Start();
            action();
            // The timer is stopped before returning, so it cannot close a box opened by a later
            // step.
            timer.Stop();
            return lstTitles;
        }

        /// <summary>
        /// Types the formula into the calculator window and clicks Go; no box may open.
        /// </summary>
        public static string Go(FormMain form, string strFormula)
        {
            form.tbFormula.Text = strFormula;
            // The calculation must not open any box.
            Xunit.Assert.Empty(CloseModal(() => form.bnGo.PerformClick()));
            return form.tbResult.Text;
        }
    }

    /// <summary>
    /// Points FileFunctions.m_strPath at a copy of the shipped function file while it lives.
    /// </summary>
    class FunctionFileCopy : IDisposable
    {
        public string m_strPath = Path.GetTempFileName();

        public FunctionFileCopy()
        {
            File.Copy("xFunction.csv", m_strPath, true);
            // m_strPath is static and shared by all tests, which is why test parallelization is
            // switched off.
            FileFunctions.m_strPath = m_strPath;
        }

        public void Dispose()
        {
            // Point back at the shipped file before deleting the copy.
            FileFunctions.m_strPath = "xFunction.csv";
            File.Delete(m_strPath);
        }
    }
}
