/*
 * Tests how user-defined functions are validated, stored and read back so that XCalculator can
 * call them by name. The validation tests load the shipped xFunction.csv, whose first entry is ID
 * 1, log with parameters o and g. Each bad input must make CheckInput return false, set
 * m_eSynErLocation to the faulty field and set m_strError to the exact message. Tests that write
 * go through FunctionFileCopy. It points the static FileFunctions.m_strPath at a temporary copy of
 * the file and restores the path on dispose. Every test calls LoadFile before checking or adding,
 * so the duplicate checks can see the existing entries.
 */
using System;
using System.IO;
using Xunit;

namespace X_Calculator.Tests
{
    public class FileFunctionsTests
    {
        /// <summary>
        /// Arguments are ID, name, number of parameters, parameter list, formula, error field,
        /// message and comment. Each row breaks one field of an otherwise valid entry ("2", "foo",
        /// "1", "x", "x"). In the "sqrt(2)" row, the parameter s counts as unused because its only
        /// occurrence is inside the name sqrt.
        /// </summary>
        [Theory]
        [InlineData("1", "foo", "1", "x", "x", FileFunctions.eSynErLocation.FunctionID, "The function ID has been used.")]
        [InlineData("a", "foo", "1", "x", "x", FileFunctions.eSynErLocation.FunctionID, "The function ID must be a positive intege.")]
        [InlineData("0", "foo", "1", "x", "x", FileFunctions.eSynErLocation.FunctionID, "The function ID must be a positive intege.")]
        [InlineData("2", "", "1", "x", "x", FileFunctions.eSynErLocation.FunctionName, "The name of function can not be empty.")]
        [InlineData("2", "sqrt", "1", "x", "x", FileFunctions.eSynErLocation.FunctionName, "The name of function is reserved.")]
        [InlineData("2", "log", "1", "x", "x", FileFunctions.eSynErLocation.FunctionName, "The name of function has been used.")]
        [InlineData("2", "fx2", "1", "x", "x", FileFunctions.eSynErLocation.FunctionName, "Only letters are allowed to be used for a function name.")]
        [InlineData("2", "foo", "0", "x", "x", FileFunctions.eSynErLocation.NumberOfPa, "The number of parameters must be a positive intege.")]
        [InlineData("2", "foo", "2", "x", "x", FileFunctions.eSynErLocation.PaNames, "Missing 1 parameter names.")]
        [InlineData("2", "foo", "2", "x,x", "x", FileFunctions.eSynErLocation.PaNames, "Parameter name: 'x' has been used.")]
        [InlineData("2", "foo", "1", "x1", "x", FileFunctions.eSynErLocation.PaNames, "Illegal charactor found in the names of paremeters.")]
        [InlineData("2", "foo", "1", "o", "o", FileFunctions.eSynErLocation.PaNames,
            "Parameter name: 'o' is found in the name of function: 'log. \nPlease use another word for this parameter.")]
        [InlineData("2", "foo", "2", "x,y", "x", FileFunctions.eSynErLocation.FFormula, "Error in Formula.\nParameter: 'y' not in used.")]
        [InlineData("2", "foo", "1", "s", "sqrt(2)", FileFunctions.eSynErLocation.FFormula, "Error in Formula.\nParameter: 's' not in used.")]
        [InlineData("2", "foo", "1", "x", "x+", FileFunctions.eSynErLocation.FFormula, "Missing digital items or Operators.")]
        [InlineData("2", "foo", "1", "x", "x", FileFunctions.eSynErLocation.Comment, "The comment can not contain ';' or line breaks.", "a;b")]
        public void CheckInputNamesTheFaultyBox(string strID, string strName, string strNumber, string strParameters,
            string strFormula, FileFunctions.eSynErLocation eLocation, string strError, string strComment = "")
        {
            FileFunctions fFunction = new FileFunctions();
            fFunction.LoadFile();
            // The final false marks the input as a new entry rather than an update of an existing
            // one.
            Assert.False(fFunction.CheckInput(strID, strName, strNumber, strParameters, strFormula, strComment, false));
            Assert.Equal(eLocation, fFunction.m_eSynErLocation);
            Assert.Equal(strError, fFunction.m_strError);
        }

        [Fact]
        public void CheckInputOnUpdateAllowsTheFunctionItsOwnNameAndParameters()
        {
            FileFunctions fFunction = new FileFunctions();
            fFunction.LoadFile();
            // Passed as an update, entry 1 may keep its own ID, name and parameters without
            // hitting the "has been used" checks.
            Assert.True(fFunction.CheckInput("1", "log", "2", "o,g", "ln(g)/ln(o)", "", true));
            // The same parameters and formula under ID 2 and the name lo are rejected when added
            // as a new entry.
            Assert.False(fFunction.CheckInput("2", "lo", "2", "o,g", "ln(g)/ln(o)", "", false));
        }

        [Fact]
        public void FirstStartCreatesFileThatTheEditorAddsTo()
        {
            using (FunctionFileCopy fileCopy = new FunctionFileCopy())
            {
                // Deleting the copy makes the first LoadFile find no file at all.
                File.Delete(fileCopy.m_strPath);
                FileFunctions fFirst = new FileFunctions();
                bool bLoaded = false;
                // With no file, loading closes two boxes yet still returns true and leaves a file
                // that the next instance can load and add to.
                Assert.Equal(2, TestHelpers.CloseModal(() => bLoaded = fFirst.LoadFile()).Count);
                Assert.True(bLoaded);
                FileFunctions fFunction = new FileFunctions();
                fFunction.LoadFile();
                Assert.True(fFunction.AddNewFunction(1, "sq", 1, "x", "x^2", ""), fFunction.m_strError);
                // An empty comment is written as "No Comment", and the fields are joined by
                // semicolons in the order ID, name, number of parameters, parameters, formula,
                // comment.
                Assert.Contains("1;sq;1;x;x^2;No Comment", File.ReadAllText(fileCopy.m_strPath));
                // A fresh calculator evaluates sq(3) = 3^2 = 9 right after the add, so
                // CalculateAll reads the stored function by name.
                Assert.Equal(9, new XCalculator("").CalculateAll("sq(3)"));
                GC.KeepAlive(fFirst);
            }
        }

        [Fact]
        public void FunctionReplacesOnlyWholeParameterNames()
        {
            using (new FunctionFileCopy())
            {
                FileFunctions fFunction = new FileFunctions();
                fFunction.LoadFile();
                // The parameter a also occurs inside tan. Only whole-name replacement turns
                // tn(0)+1 into tan(0)+1 = 1 rather than corrupting the tan call.
                Assert.True(fFunction.CheckInput("2", "tn", "1", "a", "tan(a)", "", false), fFunction.m_strError);
                Assert.True(fFunction.AddNewFunction(2, "tn", 1, "a", "tan(a)", ""), fFunction.m_strError);
                double dbResult = 0;
                Assert.Empty(TestHelpers.CloseModal(() => dbResult = new XCalculator("").CalculateAll("tn(0)+1")));
                Assert.Equal(1, dbResult);
            }
        }

        [Fact]
        public void LoadFileReadsFileLargerThanTheReadersBuffer()
        {
            using (new FunctionFileCopy())
            {
                // Header layout: title line, an "Entries: n" line, the table title line, then one
                // row per function.
                string strFile = FileFunctions.m_strTitle + "\nEntries: 50\n" + FileFunctions.m_strTableTitle + "\n";
                for (int i = 1; i <= 50; i++)
                {
                    // Every row uses the name f; loading does not reject repeated names, and each
                    // formula x*i marks its position.
                    strFile += i + ";f;1;x;x*" + i + ";No Comment\n";
                }
                File.WriteAllText(FileFunctions.m_strPath, strFile);
                FileFunctions fFunction = new FileFunctions();
                fFunction.LoadFile();
                for (int i = 0; i < 50; i++)
                {
                    // Entries land in sEachFunction in file order, so index i holds the row with
                    // ID i+1.
                    Assert.Equal("x*" + (i + 1), fFunction.sEachFunction[i].strFFormula);
                }
            }
        }

        [Fact]
        public void IsFunctionFileAcceptsOnlyFunctionFiles()
        {
            Assert.True(FileFunctions.IsFunctionFile("xFunction.csv"));
            string strPath = Path.GetTempFileName();
            try
            {
                // A file titled with the older application title is still accepted.
                File.WriteAllText(strPath, File.ReadAllText("xFunction.csv").Replace(Tips.m_strAppTitle, Tips.m_strAppTitleOld));
                Assert.True(FileFunctions.IsFunctionFile(strPath));
                // Appending a row with only four of the six fields makes the whole file fail the
                // check.
                File.AppendAllText(strPath, "2;hyp;2;x,y\n");
                Assert.False(FileFunctions.IsFunctionFile(strPath));
                // A header with zero entries and no rows is valid.
                File.WriteAllText(strPath, FileFunctions.m_strTitle + "\nEntries: 0\n" + FileFunctions.m_strTableTitle + "\n");
                Assert.True(FileFunctions.IsFunctionFile(strPath));
                // The right column names without the title line are rejected, and the static
                // strError then quotes the path.
                File.WriteAllText(strPath, "ID;Name;NumberOfPara;Parameters;Function;Comment\n1;a;1;x;x;c\n");
                Assert.False(FileFunctions.IsFunctionFile(strPath));
                Assert.Equal("'" + strPath + "' is not a file of self-defined functions.", FileFunctions.strError);
            }
            finally
            {
                File.Delete(strPath);
            }
        }
    }
}
