/*
 * Drives the calculator and function-editor windows in-process. Tests type into text boxes, click
 * buttons with PerformClick and read the result boxes, while CloseModal closes and records any
 * dialog. Parallel test execution is turned off for the whole assembly. Tests here and in the
 * other classes change static state (XCalculator.m_bIsDegree, FileFunctions.m_strPath) and share
 * the function file, so they must not overlap.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace X_Calculator.Tests
{
    public class WindowTests
    {
        private FormMain NewFormMain()
        {
            FormMain form = new FormMain();
            // The form is shown because PerformClick does nothing on a button that cannot be
            // selected, and a button on a hidden form cannot be.
            form.Show();
            return form;
        }

        [Fact]
        public void GoShowsResultAndSteps()
        {
            FormMain form = NewFormMain();
            Assert.Equal(Tips.m_strAppTitle, form.Text);
            // 2*(3+4)-5/2 becomes 14-2.5 = 11.5. The details box lists the step 2*7-5/2, reached
            // after the bracket is reduced first.
            Assert.Equal("11.5", TestHelpers.Go(form, "2*(3+4)-5/2"));
            Assert.Contains("RESULT:  2*7-5/2", form.tbDetails.Text);
            Assert.Equal("8", TestHelpers.Go(form, "sqrt(16)+log(2,16)"));
        }

        [Fact]
        public void GoReportsSyntaxErrorInABox()
        {
            FormMain form = NewFormMain();
            // A valid result is set first so the next assertion can show that a failed syntax
            // check leaves the previous result untouched.
            TestHelpers.Go(form, "1");
            form.tbFormula.Text = "1+";
            Assert.Equal(new[] { XCalculator.m_strSyTitle },
                TestHelpers.CloseModal(() => form.bnGo.PerformClick()));
            Assert.Equal("1", form.tbResult.Text);
        }

        [Fact]
        public void DegreeBoxSwitchesTrigonometricMode()
        {
            FormMain form = NewFormMain();
            // The degree box starts checked, so sin(30) = 0.5, tan(45) = 1 and arcsin(0.5) = 30.
            // sinh is not converted and matches Math.Sinh(1) formatted by ToString.
            Assert.True(form.cbDegree.Checked);
            Assert.Equal("0.5", TestHelpers.Go(form, "sin(30)"));
            Assert.Equal("1", TestHelpers.Go(form, "tan(45)"));
            Assert.Equal("30", TestHelpers.Go(form, "arcsin(0.5)"));
            Assert.Equal(System.Math.Sinh(1).ToString(), TestHelpers.Go(form, "sinh(1)"));
            form.cbDegree.Checked = false;
            // Unchecking the box alone updates the static flag, before any formula is run.
            Assert.False(XCalculator.m_bIsDegree);
            Assert.Equal("1", TestHelpers.Go(form, "sin(Pi/2)"));
        }

        [Fact]
        public void ButtonsEditFormulaAndCarryTheirTips()
        {
            FormMain form = NewFormMain();
            // Each button inserts its text into the formula: sqrt(, ) , + and log(2, . The digit
            // is typed directly.
            form.bnSqrt.PerformClick();
            form.tbFormula.AppendText("9");
            form.bnBracketR.PerformClick();
            form.bnAdd.PerformClick();
            form.bnLog2.PerformClick();
            Assert.Equal("sqrt(9)+log(2,", form.tbFormula.Text);
            // bnB removes one trailing character, and bnC clears the formula.
            form.bnB.PerformClick();
            Assert.Equal("sqrt(9)+log(2", form.tbFormula.Text);
            form.bnC.PerformClick();
            Assert.Equal("", form.tbFormula.Text);
            // Every public static Tips field named m_strBnX must be the tooltip of the top-level
            // control bnX. Substring(7) drops "m_strBn", so m_strBnSqrt maps to bnSqrt.
            foreach (FieldInfo fiTip in typeof(Tips).GetFields())
            {
                if (fiTip.Name.StartsWith("m_strBn"))
                {
                    Control bnTip = form.Controls["bn" + fiTip.Name.Substring(7)];
                    Assert.Equal(fiTip.GetValue(null), form.toolTip.GetToolTip(bnTip));
                }
            }
        }

        [Fact]
        public void FunEditOpensEditor()
        {
            FormMain form = NewFormMain();
            // The function button opens exactly one modal window, and its title is
            // FileFunctions.m_strTitle.
            Assert.Equal(new[] { FileFunctions.m_strTitle },
                TestHelpers.CloseModal(() => form.bnFunEdit.PerformClick()));
        }

        [Fact]
        public void EditorAddsUpdatesAndDeletesFunction()
        {
            using (FunctionFileCopy fileCopy = new FunctionFileCopy())
            {
                FormMain formMain = NewFormMain();
                FormFunctions form = new FormFunctions();
                form.Show();
                Assert.Equal("log", form.lvFunctions.Items[0].SubItems[1].Text);
                form.tbID.Text = "2";
                form.tbName.Text = "hyp";
                form.tbNumberOfPara.Text = "2";
                form.tbParameters.Text = "x,y";
                form.tbFunction.Text = "sqrt(x^2+y^2)";
                // Adding closes no box, places the new function after log in the list and writes
                // it to the file. The main window computes hyp(3,4) = sqrt(9+16) = 5 without being
                // reopened.
                Assert.Empty(TestHelpers.CloseModal(() => form.bnAdd.PerformClick()));
                Assert.Equal("hyp", form.lvFunctions.Items[1].SubItems[1].Text);
                Assert.Contains("2;hyp;2;x,y;sqrt(x^2+y^2);No Comment", File.ReadAllText(fileCopy.m_strPath));
                Assert.Equal("5", TestHelpers.Go(formMain, "hyp(3,4)"));

                // Selecting a row fills the edit boxes from it, and Update then rewrites that
                // entry; with x+y, hyp(3,4) becomes 7.
                form.lvFunctions.Items[1].Selected = true;
                Assert.Equal("sqrt(x^2+y^2)", form.tbFunction.Text);
                form.tbFunction.Text = "x+y";
                Assert.Empty(TestHelpers.CloseModal(() => form.bnUpdate.PerformClick()));
                Assert.Equal("x+y", form.lvFunctions.Items[1].SubItems[4].Text);
                Assert.Equal("7", TestHelpers.Go(formMain, "hyp(3,4)"));

                form.lvFunctions.Items[1].Selected = true;
                // Deleting the selected row removes it from the list and the file, leaving only
                // log.
                Assert.Empty(TestHelpers.CloseModal(() => form.bnDelete.PerformClick()));
                Assert.Equal(1, form.lvFunctions.Items.Count);
                Assert.DoesNotContain("hyp", File.ReadAllText(fileCopy.m_strPath));
            }
        }

        [Fact]
        public void EditorShowsInputErrorAndFocusesItsBox()
        {
            using (new FunctionFileCopy())
            {
                FormFunctions form = new FormFunctions();
                form.Show();
                form.tbID.Text = "2";
                // With only the ID filled in, Add shows one box titled with the application title
                // and adds no row. Focus moves to the name box, the field named by the error.
                Assert.Equal(new[] { Tips.m_strAppTitle },
                    TestHelpers.CloseModal(() => form.bnAdd.PerformClick()));
                Assert.Equal("The name of function can not be empty.", form.m_fFunction.m_strError);
                Assert.Same(form.tbName, form.ActiveControl);
                Assert.Equal(1, form.lvFunctions.Items.Count);
            }
        }
    }
}
