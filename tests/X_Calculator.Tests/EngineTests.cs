/*
 * Checks the calculation engine by running each formula through the same steps: strip spaces and
 * line breaks, check syntax, then evaluate. Any modal boxes the engine opens are closed, and their
 * titles are collected so a test can assert that none appeared, or exactly one. Results are
 * compared to 10 decimal places. Syntax errors are matched on the exact text in m_strErrorSyn, and
 * calculation errors on m_eResult.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Xunit;

namespace X_Calculator.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// Titles of the boxes closed during the last evaluation in Calculate; xUnit builds a new
        /// instance for each test case, so it never carries over between cases.
        /// </summary>
        private List<string> m_lstBoxes;

        public EngineTests()
        {
            // The degree flag is static and the window tests switch it, so it is reset here;
            // radian mode is what makes arctan(1)*4 come out as Pi.
            XCalculator.m_bIsDegree = false;
        }

        private XCalculator Calculate(string strFormula)
        {
            XCalculator xCalculator = new XCalculator(strFormula);
            // The stripped formula is the one passed to both the syntax check and the evaluation,
            // so the two always see the same text.
            strFormula = xCalculator.IgnoreSpaceEnter(strFormula);
            bool bNoError = false;
            TestHelpers.CloseModal(() => bNoError = xCalculator.NoSyntaxError(strFormula));
            // On failure, the engine's own syntax message becomes the assertion text.
            Assert.True(bNoError, xCalculator.m_strErrorSyn);
            // The returned value is discarded; callers read m_dbResult and m_eResult from the
            // returned instance.
            m_lstBoxes = TestHelpers.CloseModal(() => xCalculator.CalculateAll(strFormula));
            return xCalculator;
        }

        /// <summary>
        /// Cases cover precedence and left-to-right order (10-4-3 is 3, not 9). Power binds tighter
        /// than multiplication: 2*(-3.50)^3 is 2*(-42.875) = -85.75. sum(99) adds 1 through 99 to
        /// give 99*100/2 = 4950.
        /// </summary>
        [Theory]
        [InlineData("2+3*4", 14)]
        [InlineData("2*3+4", 10)]
        [InlineData("10-4-3", 3)]
        [InlineData("8/4*2", 4)]
        [InlineData("2*((1+2)*(3+1))", 24)]
        [InlineData("-3+5", 2)]
        [InlineData("3.10+1.20*2", 5.5)]
        [InlineData("2*(-3.50)^3", -85.75)]
        [InlineData("-sqrt(4)+1", -1)]
        [InlineData("10%3+1", 2)]
        [InlineData("2^4*2", 32)]
        [InlineData("3!+1", 7)]
        [InlineData("2.0E+8", 200000000)]
        [InlineData("5.0E-3*2", 0.01)]
        [InlineData("Pi*2", 6.28318530717959)]
        [InlineData("sqrt(9)", 3)]
        [InlineData("curt(-27)", -3)]
        [InlineData("exp(0)+ln(1)", 1)]
        [InlineData("lg(100)", 2)]
        [InlineData("sum(99)", 4950)]
        [InlineData("sum(-9)", -45)]
        [InlineData("cos(0)+sinh(0)+cosh(0)+tanh(0)", 2)]
        [InlineData("arctan(1)*4", 3.14159265358979)]
        [InlineData("log(2,16)", 4)]
        [InlineData("log(2,sqrt(16))", 2)]
        public void FormulasFollowTheirRules(string strFormula, double dbExpected)
        {
            // Ten decimal places is enough for expected values such as Pi*2 that are written with
            // 14 digits.
            Assert.Equal(dbExpected, Calculate(strFormula).m_dbResult, 10);
            Assert.Empty(m_lstBoxes);
        }

        [Fact]
        public void FormulasKeepTheirPointUnderACommaCulture()
        {
            // A comma-decimal culture is set while the formula keeps "0.5", so the expected Pi*1.5
            // = 4.712... comes out only if number parsing ignores the thread culture.
            CultureInfo ciOld = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(4.71238898038469, Calculate("Pi*(1+0.5)").m_dbResult, 10);
                Assert.Empty(m_lstBoxes);
            }
            finally
            {
                // Restored in finally so a failed assertion cannot leave the comma culture on the
                // thread for later tests.
                Thread.CurrentThread.CurrentCulture = ciOld;
            }
        }

        /// <summary>
        /// Messages are matched character for character, leading line breaks included, so rewording
        /// any of them in the engine breaks these cases.
        /// </summary>
        [Theory]
        [InlineData("1+", "Missing digital items or Operators.")]
        [InlineData("(1+2", "\nMissing ')'")]
        [InlineData("1+2)", "\nMissing '('")]
        [InlineData("abc(1)", "Undeclared function: 'abc'.")]
        [InlineData("5!3", "Factorial Format Error: !3")]
        [InlineData("1#2", "Illegal Charactor Found: '#'. ")]
        [InlineData("2E5", "Syntex Error 'E'! \n(e.g. 1.35E+5 or 1.35E-6.)")]
        [InlineData("2Pi", "Incorrect format: '2Pi'")]
        [InlineData("sqrt(1,2)", "only one parameter allowed in Function: sqrt.")]
        [InlineData("log(2)", "No enough parameters. \nFunction 'log' takes 2 parameters.")]
        public void SyntaxErrorsAreFound(string strFormula, string strError)
        {
            XCalculator xCalculator = new XCalculator(strFormula);
            bool bNoError = true;
            // These errors are reported only through the false return and m_strErrorSyn; no box
            // may open.
            Assert.Empty(TestHelpers.CloseModal(() => bNoError = xCalculator.NoSyntaxError(strFormula)));
            Assert.False(bNoError);
            Assert.Equal(strError, xCalculator.m_strErrorSyn);
        }

        /// <summary>
        /// 1E+308*1E+308 exceeds the largest double, so it gives ResultTooLarge. The enum values
        /// are passed as int and cast back when compared.
        /// </summary>
        [Theory]
        [InlineData("1E+308*1E+308", (int)XCalculator.eErrorResult.ResultTooLarge)]
        [InlineData("sqrt(-4)", (int)XCalculator.eErrorResult.CanNotBeNegative)]
        public void CalculationErrorsAreReported(string strFormula, int iResult)
        {
            Assert.Equal((XCalculator.eErrorResult)iResult, Calculate(strFormula).m_eResult);
            // Syntax has already passed in Calculate, so the single box titled m_strMsgTitle comes
            // from evaluation.
            Assert.Equal(new[] { XCalculator.m_strMsgTitle }, m_lstBoxes);
        }
    }
}
