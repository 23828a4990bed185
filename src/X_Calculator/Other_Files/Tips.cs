/*
 * Holds fixed text for the calculator as static strings: the application titles and, for each
 * operation and function, a short description with worked examples. Every member is static, so
 * callers read them through the class without creating a Tips instance.
 */
namespace X_Calculator
{
    class Tips
    {
        public Tips()
        {

        }
        /// <summary>
        /// Used in dialog and message box captions and in FileFunctions.m_strTitle, the first line
        /// of the function file, so changing it changes the title that IsFunctionFile expects.
        /// </summary>
        public static string m_strAppTitle = "Xmart Calculator";
        /// <summary>
        /// Feeds FileFunctions.m_strTitle2, so files whose first line carries this name still pass
        /// IsFunctionFile.
        /// </summary>
        public static string m_strAppTitleOld = "Xmath Calculator";
        public static string m_strBnAdd = "Addition. e.g. 4 + 5 = 9";
        public static string m_strBnSub = "Subtraction. e.g. 9 - 5 = 4";
        public static string m_strBnMuti = "Mutiplication. e.g. 4 * 5 = 20";
        public static string m_strBnDivi = "Division. e.g. 20 / 4 = 5";
        public static string m_strBnMod = "Modulo (the remainder after division). \r\ne.g. 10 % 3 = 1, 10 % 2 = 0";
        public static string m_strBnC = "Clear the input formula";
        public static string m_strBnB = "Back place ";
        public static string m_strBnBracketL = "The left bracket";
        public static string m_strBnBracketR = "The right bracket";
        /// <summary>
        /// This ',' is the same separator that CheckInputPaNames counts between parameter names.
        /// </summary>
        public static string m_strBnDou = "The ',' is used between two parameters of a user defined function ";
        public static string m_strBnE = "'E' is used for large numbers, \r\ne.g. 2.0E+8 = 200000000, 5.0E-3 = 0.005 ";
        /// <summary>
        /// Unlike the other entries, this holds the value of pi as text rather than a description.
        /// </summary>
        public static string m_strBnPi = "3.14159265358979";
        public static string m_strBnSqrt = "sqrt Square root, e.g. sqrt(9) = 3 ";
        public static string m_strBnCurt = "curt Cube root, e.g. curt(27) = 3";
        public static string m_strBnPower2 = " ^2 Exponentiation, raise to a power of 2.\r\ne.g. 3^2 = 3*3 = 9";
        public static string m_strBnPower3 = " ^3 Exponentiation, raise to a power of 3.\r\ne.g. 3^3 = 3*3*3 = 27";
        public static string m_strBnExp = " ^ Exponential function.  \r\ne.g. exp(3) = e^3";
        public static string m_strBnLn = " ln Logarithm base e. \r\ne.g. ln(23), ln(sum(44))";
        public static string m_strBnPowerN = " ^ Exponentiation, raise to a power of n.\r\ne.g. 2^4 = 2*2*2*2 = 16 (n=4)";
        /// <summary>
        /// For non-integers the examples show the value cut to its integer part, and for negatives
        /// the result of the positive value negated.
        /// </summary>
        public static string m_strBnFac = " ! Factorial for integes. e.g. 9! = 1*2*3*4*5*6*7*8*9 , (9.13)! = 9!, (9.98)! = 9!, (-9)! = -(9)!.  ";
        public static string m_strBnSum = " sum Summation. e.g. sum(99) = 1 + 2 + 3 + 4 +...+ 99, sum(9.13) = sum(9), sum(9.99) = sum(9), sum(-9) = -sum(9)";
        public static string m_strBnLog10 = " lg Logarithm base 10. e.g. lg(100) = 2";
        public static string m_strBnSin = "Trigonometric functions of sin (arguments in degrees by default)";
        public static string m_strBnCos = "Trigonometric functions of cos (arguments in degrees by default)";
        public static string m_strBnTan = "Trigonometric functions of tan (arguments in degrees by default)";
        public static string m_strBnSinA = "Trigonometric functions of arcsin (arguments in degrees by default)";
        public static string m_strBnCosA = "Trigonometric functions of arccos (arguments in degrees by default)";
        public static string m_strBnTanA = "Trigonometric functions of arctan (arguments in degrees by default)";
        public static string m_strBnSinH = "Hyperbolic functions of sinh";
        public static string m_strBnCosH = "Hyperbolic functions of cosh";
        public static string m_strBnTanH = "Hyperbolic functions of tanh";
        public static string m_strBnLog2 = "Logarithm base 2. e.g. log(2,16) = 4, log(2, sum(44)) = (why not try this!)";
        public static string m_strBnFunEdit = "Here you can define your own functions.";
        public static string m_strBnGo = "Calculate the input expression.";

    }
}
