/*
 * Checks and evaluates a calculator formula held as a string by rewriting the string step by step
 * until only a number is left. A caller builds an XCalculator, which loads the table of
 * self-defined functions into m_fFunction, then runs NoSyntaxError, a chain of checks that stops
 * at the first failure and leaves its text in m_strErrorSyn. CalculateAll then swaps Pi for its
 * digits, repeatedly collapses the innermost bracket pair through CalculateSection, and hands the
 * bracket-free rest to CalculateFormula, which folds one operator at a time through CalculateTwo.
 * Run-time failures are recorded in the shared m_eResult field rather than thrown, and reductions
 * append lines to m_strDetails numbered by m_iStep.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace X_Calculator
{
    //<summary>
    //XCalculator: Calculation Unit.
    //</summary>
    class XCalculator
    {
        /// <summary>
        /// Table of self-defined functions, filled in the constructor and looked up by name from
        /// CheckSyntaxResWd, SDFunctionCheckSyntax, SDFunctionReplace and CalculateFunction.
        /// </summary>
        public FileFunctions m_fFunction;

        //<summary>
        //Error ID show the position of error and the error type.
        //</summary>
        public enum eSyntexError : int
        {
            NO_ERROR = 0,
            ERROR_MOD,
            ERROR_BLANSKET
        };

        //<summary>
        //Error ID: Post information while "Run Time" calculation error occurs.
        //</summary>
        public enum eErrorResult : int
        {
            /// <summary>
            /// Result is OK
            /// </summary>
            ResultOK = 0,

            /// <summary>
            /// Result is too large.
            /// </summary>
            ResultTooLarge = 1,

            /// <summary>
            /// Result is too small.
            /// </summary>
            ResultTooSmall = 2,

            /// <summary>
            /// Result is too tiny.
            /// </summary>
            ResultMicroTooSmall = 3,

            /// <summary>
            /// Result is too tiny.
            /// </summary>
            ResultMicroTooLarge = 4,

            /// <summary>
            /// Result missing info.
            /// <example> 
            /// 1. 3 * 3 *(1+ )
            /// </example> 
            /// </summary>
            FormatError = 5,
            /// <summary>
            /// Set by CalculateFunction when sqrt, ln, log or lg receive a negative argument;
            /// ShowResultError then shows m_strErrorSyn, which holds the formula at that point.
            /// </summary>
            CanNotBeNegative = 6,
            /// <summary>
            /// Set by SDFunctionReplace when the argument count or the stored parameter-name count
            /// differs from the function's declared count; the expansion still goes on and the
            /// caller sees the code afterwards.
            /// </summary>
            SDParameterError = 7,
            /// <summary>
            /// Set by SDFunctionReplace when one of the first iParameter arguments or parameter
            /// names is an empty string.
            /// </summary>
            SDParameterNull = 8,
            /// <summary>
            /// Set when a word before '(' is neither a loaded self-defined function nor a reserved
            /// word; the name is left in m_strErrorSyn for ShowResultError to put into its message.
            /// </summary>
            SDFunctionNotFound = 9
        };

        /// <summary>
        /// Error Description: Message of Syntax Error.
        /// </summary>
        public string m_strErrorSyn;

        /// <summary>
        /// Error Description: Message of Result Error.
        /// </summary>
        public string m_strErrorCalc;

        /// <summary>
        /// Last value returned by a successful CalculateAll; the error paths of CalculateAll return
        /// before this is assigned, so it keeps the previous value.
        /// </summary>
        public double m_dbResult;

        /// <summary>
        /// Written by HasOperatorThis with the operator it has just found.
        /// </summary>
        public char m_cCurrentOperator;

        /// <summary>
        /// Constructor of XCalculator() with formula as the input.
        /// </summary>
        /// <param name="strInput"></param>
        public XCalculator(string strInput)
        {
            // Starts with no result error and an empty step log; the formula is only stored here,
            // and evaluation happens later in CalculateAll, which takes its own formula argument.
            m_eResult = eErrorResult.ResultOK;
            m_strFormula = strInput;
            m_strDetails = "";
            m_iStep = 0;
            m_fFunction = new FileFunctions();

            // The function table is loaded once per calculator instance, so every later check and
            // expansion sees the list loaded here.
            m_fFunction.LoadFile();


            // Fallback texts; each failing check overwrites m_strErrorSyn with a message naming
            // the offending part of the input.
            m_strErrorSyn = "Unknown Syntax Error";
            m_strErrorCalc = "Unknown Calculation Error";
        }//End

        //<summary>
        //Store reserved words specally for this App.
        //</summary>
        public static string[] m_strReserved = new string[17] {	"sqrt",
																"curt",
																"exp",
																"ln",
																"lg",
																"sum",
																"sin",
																"cos",
																"tan",
																"E",
                                                                "arcsin",
                                                                "arccos",
                                                                "arctan",
                                                                "sinh",
                                                                "cosh",
                                                                "tanh",
                                                                "Pi"};


        /// <summary>
        /// Define Legal charactors allowed in XCalculator;
        /// </summary>
        private static char[] m_cLegal = new char[21] {  '+',
														 '-',
														 '*',
														 '/',
														 '%',
														 '^',
														 '!',
														 '.',
														 '(',
														 ')',
														 ',',
														 '1',																
														 '2',
														 '3',
														 '4',
														 '5',
														 '6',
														 '7',
														 '8',
														 '9',
														 '0'  };

        /// <summary>
        /// XCalculator: Variables
        /// </summary>
        public string m_strDetails;
        /// <summary>
        /// Step number written into m_strDetails; CalculateAll resets it to 1 and AddDetails
        /// increments it after every entry except RESULT lines.
        /// </summary>
        public int m_iStep;

        /// <summary>
        /// Caption used for the message boxes raised by this class, taken from the application
        /// title.
        /// </summary>
        public static string m_strMsgTitle = Tips.m_strAppTitle;
        public static string m_strSyTitle = Tips.m_strAppTitle + " Syntax Error!";

        /// <summary>
        /// Formula as passed to the constructor, stored without any stripping or checking.
        /// </summary>
        public string m_strFormula;

        /// <summary>
        /// The sign whether it is to use 'degree' -- default : 'false'.
        /// </summary>
        public static bool m_bIsDegree = false;

        /// <summary>
        /// Shared run-time error state: helpers set it instead of throwing, and CalculateAll and
        /// CalculateFormula test it after each reduction. It is set back to ResultOK only in the
        /// constructor, so an instance reused after an error still carries the earlier code.
        /// </summary>
        public eErrorResult m_eResult;
        #region Utilities: Functions

        // <summary>
        // Ignore space, enter and return
        // </summary>
        #region public string IgnoreSpaceEnter(string)
        public string IgnoreSpaceEnter(string strUserInput)
        {
            // Returns a copy with every space, carriage return and line feed dropped, for example
            // "1 + 2\r\n" becomes "1+2"; tabs and other whitespace are kept, and CheckSyntaxLegal
            // would then reject them.
            if (strUserInput == "")
            {
                return "";
            }
            string strReturn = "";

            for (int i = 0; i < strUserInput.Length; i++)
            {
                if ((strUserInput[i] == ' ')
                    || (strUserInput[i] == '\r')
                    || (strUserInput[i] == '\n'))
                {
                    strReturn = strReturn + "";
                }
                else
                {
                    strReturn = strReturn + strUserInput[i].ToString();
                }
            }
            return strReturn;
        }//Ignore spaces, enter and return characters.
        #endregion


        /// <summary>
        /// Message Box to show Syntax Error informations.
        /// </summary>
        /// <param name="strMsg"></param>
        public void ShowErrorMsgSyn(string strMsg)
        {
        }

        /// <summary>
        /// Message Box to show claculation error infomations.
        /// </summary>
        /// <param name="strMsg"></param>
        public void ShowErrorMsgCal(string strMsg)
        {
            // Shown modally with the hand icon under the application title; CalculateAll uses it
            // for exceptions it catches.
            MessageBox.Show(strMsg, m_strMsgTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Check the syntax of input.
        /// </summary>
        /// <param name="Input"></param>
        /// <returns></returns>
        public bool NoSyntaxError(string strInput)
        {
            // Runs the checks in a fixed order and returns false at the first failure, leaving
            // that check's message in m_strErrorSyn; true means every check passed. Checks after
            // CheckSyntaxLegal can rely on seeing only ASCII letters, digits and the symbols in
            // m_cLegal.
            try
            {
                // One exact input string is rejected before any real check, with a fixed message
                // placed in m_strErrorSyn.
                if (strInput == "JohnSmith")
                {
                    m_strErrorSyn = "John Smith is the author of this calculator, and he loves Jane Smith forever!";
                    return false;
                }
                // CheckSyntaxPI only inspects the characters around each Pi, so the checks after
                // it still see the two letters P and i in strInput.
                if (!CheckSyntaxPI(strInput))
                {
                    return false;
                }
                //Check Legal Charactors;
                if (!CheckSyntaxLegal(strInput))
                {
                    return false;
                }
                //Highest priority: To check Blanket misssing.
                if (!CheckSyntaxBlansket(strInput))
                {
                    return false;
                }
                //Check the correctness of usage of 'E';
                if (!CheckSyntaxE(strInput))
                {
                    return false;
                }
                //Check operator: digital.
                if (!CheckSyntaxDi_Op(strInput))
                {
                    return false;
                }
                //Check letter digital.
                if (!CheckSyntaxDigitLetter(strInput))
                {
                    return false;
                }
                //Check factorial.
                if (!CheckSyntaxFactorial(strInput))
                {
                    return false;
                }
                if (!CheckSyntaxBracketDot(strInput))
                {
                    return false;
                }

                //Check Reserved Words.'
                if (strInput.IndexOf(")") >= 0)
                {
                    if (!CheckSyntaxResWd(strInput))
                    {
                        return false;
                    }
                }
                // Every letter run must be a reserved word or a loaded self-defined function; this
                // call runs whether or not the input contains ')'.
                if (!CheckSyntaxResWd(strInput))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception thrown inside one of the checks is shown in a message box and
                // reported as a syntax failure rather than propagated.
                m_strErrorSyn = ex.Message;
                MessageBox.Show("Unknown Sytanx Error! " + m_strErrorSyn,
                    m_strMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        //<summary>
        //Check Digital_Letter: Incorrect format.
        //<summary>

        public bool CheckSyntaxDigitLetter(string strInput)
        {
            // Scans neighbouring pairs and fails on a letter followed by a digit, as in "sin2", or
            // a digit followed by a letter other than 'E', as in "2x"; only the first offending
            // pair is reported.
            bool bFlagError = true;
            string strError = "";

            for (int i = 0; i < strInput.Length - 1; i++)
            {
                char ch_i = strInput[i];
                char ch_i1 = strInput[i + 1];
                if (IsLetter(ch_i))
                {
                    if (IsDigit(ch_i1))
                    {
                        bFlagError = false;
                        strError = ch_i.ToString() + ch_i1.ToString();
                        break;
                    }
                }
                else if (IsDigit(ch_i) && IsLetter(ch_i1))
                {
                    // 'E' may follow a digit as the exponent mark, as in "1E+5"; CheckSyntaxE
                    // decides whether what follows it is valid.
                    if (ch_i1 != 'E')
                    {
                        bFlagError = false;
                        strError = ch_i.ToString() + ch_i1.ToString();
                        break;
                    }
                }

            }
            if (!bFlagError)
            {
                this.m_strErrorSyn = "Syntax Error: '" + strError + "'";
                this.ShowErrorMsgSyn(this.m_strErrorSyn);
                return false;
            }
            return true;
        }

        //<summary>
        // Check 'PI ' Format
        //<summary>

        public bool CheckSyntaxPI(string strInput)
        {

            bool bFlag = true;
            // Walks through each "Pi" and requires the start, an operator, '(' or ',' before it,
            // and the end, an operator, ')' or ',' after it: "2Pi" fails with "2Pi", while "Pi*2"
            // and "sin(Pi)" pass.
            int edPI = strInput.IndexOf("Pi");

            string strErrorInfo = "";

            string strTemp = strInput;
            if (edPI >= 0)
            {
                while (edPI >= 0)
                {
                    if (edPI > 0)
                    {
                        char cbeginner = strTemp[edPI - 1];
                        if (!IsOperator(cbeginner)
                            && (cbeginner != '(')
                                && (cbeginner != ','))
                        {
                            bFlag = false;
                            strErrorInfo = cbeginner.ToString() + "Pi";
                            break;
                        }
                    }
                    // After the right-hand neighbour passes, strTemp is cut to the text after this
                    // Pi so the next IndexOf finds the following one; edPI is then relative to the
                    // shortened string.
                    if ((edPI + 2) < strTemp.Length)
                    {
                        char cEndFlag = strTemp[edPI + 2];
                        if (!IsOperator(cEndFlag)
                            && (cEndFlag != ')')
                                && (cEndFlag != ','))
                        {
                            bFlag = false;
                            strErrorInfo = "Pi" + cEndFlag.ToString();
                            break;
                        }

                        strTemp = strTemp.Substring(edPI + 2);
                        edPI = strTemp.IndexOf("Pi");
                    }
                    // A Pi that ends the string leaves strTemp uncut, so without this break the
                    // same Pi would be examined again on every pass of the loop.
                    if ((edPI + 2) == strTemp.Length)
                        break;
                }
            }
            else
            {
                return true;
            }

            if (bFlag)
            {
                strInput = strInput.Replace("Pi", Math.PI.ToString(CultureInfo.InvariantCulture));
                return true;
            }

            this.m_strErrorSyn = "Incorrect format: '" + strErrorInfo + "'";
            this.ShowErrorMsgSyn(m_strErrorSyn);
            return false;
        }

        //<summary>
        // Check 'Function'... Parameters, etc.
        //<summary>
        #region public bool CheckSyntaxResFun(string[ strAll, string strFunName, int iStart )

        public bool CheckSyntaxResFun(string strAll, string strFunName, int iStart)
        {
            // E and Pi are constants, not functions, so they have no bracketed argument to check.
            if (strFunName == "E")
            {
                return true;
            }
            if (strFunName == "Pi")
            {
                return true;
            }

            int iSectionEnd = 0;

            int iBlansketL = 0;
            int iBlansketR = 0;

            int i = iStart;

            // Starting at iStart, which CheckSyntaxResWd passes as the index of the character that
            // ended the word, brackets are counted until the ')' count equals a positive '('
            // count. For "sin(1+(2))" with iStart 3 the end index is 9.
            for (i = iStart; i < strAll.Length; i++)
            {
                if (strAll[i] == '(')
                {
                    iBlansketL++;
                }
                else if (strAll[i] == ')')
                {
                    iBlansketR++;
                }
                if (iBlansketR == iBlansketL && iBlansketR > 0)
                {
                    iSectionEnd = i;
                    break;
                }
            }

            // An end index of 0 means no balanced ')' followed the name, as in "sin+1", where
            // iStart points at '+' and no bracket is ever counted.
            if (iSectionEnd == 0)
            {
                m_strErrorSyn = "Could not find the end of function: " + strFunName;
                ShowErrorMsgSyn(m_strErrorSyn);
                return false;
            }

            string strSection = "";

            // strSection is the text strictly between the '(' at iStart and its matching ')'; for
            // the example above it is "1+(2)".
            if ((iStart + 1 < strAll.Length)
                    && ((iSectionEnd - iStart - 1) < strAll.Length))
            {
                strSection = strAll.Substring(iStart + 1, iSectionEnd - iStart - 1);
            }
            else
            {
                m_strErrorSyn = "Unknow error! From XCalculator::CheckSyntaxResFun().";
                ShowErrorMsgSyn(m_strErrorSyn);
                return false;
            }

            // A comma is only rejected when the argument holds no letter other than 'E'; a letter
            // means a nested call whose commas belong to it, so "sin(1,2)" fails but "sin(f(1,2))"
            // passes here.
            bool bFlag = false;
            for (int j = 0; j < strSection.Length; j++)
            {
                if (IsLetter(strSection[j]) && strSection[j] != 'E')
                {
                    bFlag = true;
                }
            }

            if (bFlag == false && strSection.IndexOf(",") >= 0)
            {
                m_strErrorSyn = "only one parameter allowed in Function: " + strFunName + ".";
                ShowErrorMsgSyn(m_strErrorSyn);
                return false;
            }

            return true;
        }
        #endregion

        //<summary>
        //Check 'Reserved Words'
        //<summary>
        #region public bool CheckSyntaxResWd(string strInput)
        public bool CheckSyntaxResWd(string strInput)
        {
            string strWord = "";

            // Collects runs of letters; when a non-letter ends a run, the word is checked as a
            // reserved function through CheckSyntaxResFun, or else as a self-defined function
            // through SDFunctionCheckSyntax, with i as the index just after the word.
            for (int i = 0; i < strInput.Length; i++)
            {
                if (IsLetter(strInput[i]))
                {
                    strWord += strInput[i].ToString();
                }
                else
                {
                    if (strWord != "")
                    {
                        if (!IsReservedWord(strWord))
                        {
                            //Add Self-define function recognition at there!
                            if (m_fFunction.HasThisFunction(strWord))
                            {
                                string strFunctionName = strWord;
                                strWord = "";
                                // On a parameter-count mismatch SDFunctionCheckSyntax sets
                                // m_strErrorSyn but shows nothing itself.
                                if (!SDFunctionCheckSyntax(strInput, strFunctionName, i))
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                this.m_strErrorSyn = "Undeclared function: '" + strWord + "'.";
                                ShowErrorMsgSyn(m_strErrorSyn);
                                strWord = "";
                                return false;
                            }

                        }
                        else
                        {
                            if (!CheckSyntaxResFun(strInput, strWord, i))
                            {
                                return false;
                            }
                            strWord = "";
                        }
                    }
                }

            }

            // A word still pending at the end has nothing after it, as in "1+sin"; only a trailing
            // Pi, as in "2*Pi", is accepted.
            if (strWord != "" && strWord != "Pi")
            {
                this.m_strErrorSyn = "Function: '" + strWord + "' not defined or not in correct format.";
                ShowErrorMsgSyn(m_strErrorSyn);
                return false;
            }
            return true;
        }
        #endregion


        //
        //Check reserved Word
        //
        #region public bool IsReservedWord( string strWord )
        public bool IsReservedWord(string strWord)
        {
            // Exact, case-sensitive comparison against m_strReserved, so "Sin" or "PI" are not
            // reserved words.
            bool bResword = false;

            for (int i = 0; i < XCalculator.m_strReserved.Length; i++)
            {

                if (strWord == XCalculator.m_strReserved[i])
                {
                    bResword = true;
                    break;
                }
            }

            return bResword;
        }
        #endregion


        //
        //Check Blansket: Missing ) or ( etc.
        //
        #region public bool CheckSyntaxBlansket( string strInput )
        public bool CheckSyntaxBlansket(string strInput)
        {
            // Only the totals of '(' and ')' are compared, not their order: ")1+2(" has one of
            // each and passes this check. Input without any bracket passes at once.
            if ((strInput.IndexOf("(") >= 0) || (strInput.IndexOf(")") >= 0))
            {
                bool bReturnFlag = false;
                string strMsg = "";
                int iLeftBlansket = 0;
                int iRightBlansket = 0;

                for (int iCount = 0; iCount < strInput.Length; iCount++)
                {
                    if (strInput[iCount] == '(')
                    {
                        iLeftBlansket++;
                    }
                    if (strInput[iCount] == ')')
                    {
                        iRightBlansket++;
                    }
                }

                if (iLeftBlansket > iRightBlansket)
                {
                    strMsg += "\nMissing ')'";
                }
                else if (iLeftBlansket < iRightBlansket)
                {
                    strMsg += "\nMissing '('";
                }
                else if (iLeftBlansket == iRightBlansket && iRightBlansket > 0)
                {
                    bReturnFlag = true;
                }
                else
                {
                    strMsg = "Syntax Error! Brackets '(' or ')'.";
                }
                    

                if (!bReturnFlag)
                {
                    m_strErrorSyn = strMsg;
					ShowErrorMsgSyn(m_strErrorSyn);
                }
                return bReturnFlag;
            }
            return true;
        }//End
        #endregion

        /// <summary>
        /// Check number of operator: digital number should be one or more than one number large of operators in number.;
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        #region public bool CheckSyntaxDi_Op(string strInput)
        public bool CheckSyntaxDi_Op(string strInput)
        {
            // Two bracket groups back to back, as in "(1)(2)", have no operator between them.
            if (strInput.IndexOf(")(") > 0)
            {
                m_strErrorSyn = "Missing Operators.";
                ShowErrorMsgSyn(m_strErrorSyn);
                return false;
            }

            char[] chOperators = { '+', '-', '*', '/', '%', '^' };
            int iOperator = 0, i = 0;
            // Counts operator characters and the number runs left after splitting on them; a
            // well-formed chain has one operator fewer than runs. "1E+5" passes with one operator
            // and runs "1E" and "5", while "3*-2" fails with two operators and two runs.
            for (i = 0; i < strInput.Length; i++)
            {
                if ((strInput[i] == '+')
                    || (strInput[i] == '-')
                    || (strInput[i] == '*')
                    || (strInput[i] == '/')
                    || (strInput[i] == '%')
                    || (strInput[i] == '^'))
                {
                    iOperator++;
                }
            }
            string[] strDigital = strInput.Split(chOperators, StringSplitOptions.RemoveEmptyEntries);
            // A leading minus is a sign, not an operator, so "-3*2" counts one operator against
            // two runs and passes. Reading strInput[0] needs a non-empty string; NoSyntaxError has
            // already rejected an empty one in CheckSyntaxE.
            if (strInput[0] == '-')
            {
                iOperator--;
            }
            if (iOperator != (strDigital.Length - 1))
            {
                m_strErrorSyn = "Missing digital items or Operators.";
                ShowErrorMsgSyn(m_strErrorSyn);
                return false;
            }

            return true;
        }//End
        #endregion

        //
        //Check Bracket and Digital Format
        //Prompt of error: X), )X, AND A(, (A
        #region public bool CheckSyntaxBracketDot( string strInput )
        public bool CheckSyntaxBracketDot(string strInput)
        {
            bool bFlagError = false;

            // Reports the first of three local faults in the input: a digit right before '(' as in
            // "2(3)", a digit or letter right after ')' as in "(3)2" or "(1)sin(2)", or a '.'
            // whose neighbours are not both digits as in "1.+2". A dot at the very start or end is
            // not examined.
            for (int i = 0; i < strInput.Length; i++)
            {
                if (strInput[i] == '(')
                {
                    if (i > 0
                        && IsDigit(strInput[i - 1]))
                    {
                        bFlagError = true;
                        m_strErrorSyn = "Syntax Error: " +
                            strInput[i - 1].ToString() + "(";

                        break;
                    }
                }
                else if (strInput[i] == ')')
                {
                    if ((i < strInput.Length - 1
                        && IsDigit(strInput[i + 1]))
                        ||
                        (i < strInput.Length - 1
                        && IsLetter(strInput[i + 1])))
                    {
                        bFlagError = true;
                        m_strErrorSyn = "Syntax Error: )" +
                            strInput[i + 1].ToString();

                        break;
                    }
                }
                else if (strInput[i] == '.')
                {
                    if (i > 0 && i < (strInput.Length - 1))
                    {

                        if (!IsDigit(strInput[i - 1])
                            || !IsDigit(strInput[i + 1]))
                        {
                            bFlagError = true;
                            m_strErrorSyn = "Syntax Error: " +
                                strInput[i - 1].ToString() + "." +
                                    strInput[i + 1].ToString();
                            break;
                        }
                    }
                }//Else if completed.
            }//Loop Through strInput
            if (bFlagError)
            {
                ShowErrorMsgSyn(m_strErrorSyn);
                return false;
            }

            return true;
        }//End
        #endregion


        //
        //Check factorial format
        //Prompt of error: 2! 23, (1)! or !3 or 23!2 23!( 23!sin(1)...
        //Allow i!
        #region public bool CheckSyntaxFactorial( string strInput )
        public bool CheckSyntaxFactorial(string strInput)
        {
            bool bFlagError = false;
            // Visits each '!' in turn, cutting strNF just after it so the next IndexOf finds the
            // following one; iEdFac is always relative to the current slice.
            int iEdFac = strInput.IndexOf("!");
            string strNF = strInput;
            string strPrompt = "";
            if (iEdFac >= 0)
            {
                while (iEdFac >= 0)
                {
                    // A '!' with text after it must be followed by an operator, ')' or ','; "3!2"
                    // fails with "!2" while "3!+1" passes.
                    if (iEdFac > 0 && iEdFac < (strNF.Length - 1))
                    {
                        char cAfterFac = strNF[iEdFac + 1];
                        if (!IsOperator(cAfterFac)
                            && (cAfterFac != ')')
                            && (cAfterFac != ','))
                        {
                            bFlagError = true;
                            strPrompt = "!" + cAfterFac;
                            break;
                        }
                    }
                    else if (iEdFac > 0 && iEdFac <= (strNF.Length - 1))
                    {
                        // Reached only for a '!' that ends the slice: the character before must be
                        // a digit or ')', as in "3!" or "(2)!", or the 'i' of "Pi", as in "Pi!".
                        char cBeforeFac = strNF[iEdFac - 1];
                        if (cBeforeFac == 'i') //Support "i".
                        {
                            if (iEdFac > 1)
                            {
                                if (strNF[iEdFac - 2] != 'P')
                                {
                                    strPrompt = cBeforeFac + "!";
                                    bFlagError = true;
                                    break;
                                }
                            }
                            else
                            {
                                strPrompt = "i!";
                                bFlagError = true;
                                break;
                            }
                        }
                        else if (cBeforeFac == ')' || IsDigit(cBeforeFac))
                        {
                            ;
                        }
                        else
                        {
                            strPrompt = cBeforeFac + "!";
                            bFlagError = true;
                            break;
                        }
                    }
                    else if (iEdFac == 0)
                    {
                        bFlagError = true;
                        strPrompt = "Single '!' at the beginning.";
                        break;
                    }

                    strNF = strNF.Substring(iEdFac + 1);
                    iEdFac = strNF.IndexOf("!");
                }
            }
            if (bFlagError)
            {
                m_strErrorSyn = "Factorial Format Error: " + strPrompt;
                ShowErrorMsgSyn(m_strErrorSyn);
                return false;
            }
            return true;
        }
        #endregion


        //<summary>
        //Check the correctness of usage of 'E'.
        //<summary>
        #region public bool CheckSyntaxE( strInput)
        public bool CheckSyntaxE(string strInput)
        {
            // An 'E' must sit between a digit and a '+' or '-' sign, as in "1.35E+5"; an 'E' as
            // the first or last character fails at once.
            bool bIsLegal = true;
            int iE = strInput.IndexOf('E');
            // For an empty string IndexOf gives -1, which equals Length - 1 in the next test, so
            // empty input is rejected here.
            if (iE == 0)
            {
                bIsLegal = false;
            }
            else if (iE == (strInput.Length - 1))
            {
                bIsLegal = false;
            }
            else if (iE > 0)
            {
                // Checks every 'E' strictly inside the string, not only the first one found above.
                for (int i = 1; i < strInput.Length - 1; i++)
                {
                    if (strInput[i] == 'E')
                    {
                        if (strInput[i + 1] != '+' && strInput[i + 1] != '-')
                        {
                            bIsLegal = false;
                            break;
                        }
                        if (strInput[i - 1] > '9' || strInput[i - 1] < '0')
                        {
                            bIsLegal = false;
                            break;
                        }
                    }
                }
            }

            if (!bIsLegal)
            {
                this.m_strErrorSyn = "Syntex Error 'E'! \n(e.g. 1.35E+5 or 1.35E-6.)";
                this.ShowErrorMsgSyn(m_strErrorSyn);
                return false;
            }
            return true;
        }
        #endregion


        //<summary>
        //Check Legel Char: Only allow Function Name, Operator, Blanket, Parameters and Digitals.
        //<summary>
        #region public bool CheckSyntaxLegal(string strInput)
        public bool CheckSyntaxLegal(string strInput)
        {
            //Check Legel Character.
            for (int i = 0; i < strInput.Length; i++)
            {

                // Fails at the first character that is neither an ASCII letter nor an entry of
                // m_cLegal; a space is rejected, so input with spaces fails unless
                // IgnoreSpaceEnter is applied first.
                if (!this.IsLegalChar(strInput[i]))
                {
                    this.m_strErrorSyn = "Illegal Charactor Found: '" + strInput[i] + "'. ";
                    this.ShowErrorMsgSyn(m_strErrorSyn);
                    return false;
                }
            }

            return true;
        }
        #endregion


        #region public bool IsLegalChar(char ch)
        /// <summary>
        /// IsLetter does not depend on the loop index, so any ASCII letter is accepted on the first
        /// pass; other characters need an exact match in m_cLegal.
        /// </summary>
        public bool IsLegalChar(char ch)
        {
            bool bResult = false;
            for (int i = 0; i < m_cLegal.Length; i++)
            {
                if (ch == m_cLegal[i] || IsLetter(ch))
                {
                    bResult = true;
                    break;
                }
            }
            return bResult;
        }
        #endregion

        #region public bool CheckSyntaxMod(string strInput)
        /// <summary>
        /// Splits on '+', '-', '*' and '/', takes the first piece that contains '%', and returns
        /// false if that piece holds anything but digits and '%': "7%3+1" passes, "7.5%2" fails on
        /// the '.'. With no '%' at all strMod stays empty and the result is true.
        /// </summary>
        public bool CheckSyntaxMod(string strInput)
        {
            string strMod = "";
            string[] strSections;
            bool bMod = false;
            bool bResult = true;             //Initializing 'Result' as 'true'.
            strSections = strInput.Split('+', '-', '*', '/');

            foreach (string strTemp in strSections)
            {
                bMod = false;
                foreach (char ch in strTemp) //Key Statement.
                {
                    if (ch == '%')
                    {
                        bMod = true;
                        strMod = strTemp;
                        break;
                    }
                }
                if (bMod)
                {
                    break;
                }
            } //foreach

            foreach (char ch in strMod)
            {
                if ((ch > '9' || ch < '0') && ch != '%')
                {
                    bResult = false;
                    break;
                }
            }
            return bResult;
        }//End
        #endregion


        //<summary>
        //Check self-defined function Syntax.
        //<summary>
        #region public bool SDFunctionCheckSyntax( string strFormu, string strFName, int iNameEnd )
        public bool SDFunctionCheckSyntax(string strFormu, string strFName, int iNameEnd)
        {
            string strPaText = "";
            int iNP = 0;

            // iNameEnd is the index just after the function name, so strPaText starts at the
            // call's '(' and its first balanced ')' closes the call. For "f(1,2)+3" with iNameEnd
            // 1, strPaText is "(1,2)+3", iNP is 4 and the argument text becomes "1,2".
            strPaText = strFormu.Substring(iNameEnd);
            int i = 0;
            int iLeftBlansket = 0;
            int iRightBlansket = 0;
            for (i = 0; i < strPaText.Length; i++)
            {
                if (strPaText[i] == '(')
                {
                    iLeftBlansket++;
                }
                else if (strPaText[i] == ')')
                {
                    iRightBlansket++;
                }
                if (iRightBlansket == iLeftBlansket && iLeftBlansket > 0)
                {
                    iNP = i;
                    break;
                }
            }

            int iBLensket = strPaText.IndexOf("(");
            strPaText = strPaText.Substring(iBLensket + 1, iNP - iBLensket - 1);
            int iNPara = 0;
            int iParameter = 0;
            // Looks up the declared parameter count by name among the loaded entries; an unknown
            // name leaves iParameter at 0.
            for (i = 0; i < m_fFunction.GetEntry(); i++)
            {
                if (m_fFunction.sEachFunction[i].strFName == strFName)
                {
                    iParameter = m_fFunction.sEachFunction[i].iParameter;
                    break;
                }
            }

            // Arguments that contain their own brackets are counted by SDFunctionCheckSyntaxSD,
            // which hides nested groups first so their commas are not counted.
            if (strPaText.IndexOf("(") >= 0
                && strPaText.IndexOf(")") >= 0)
            {
                return SDFunctionCheckSyntaxSD(strFName, strPaText, iParameter);
            }

            // Splitting on ',' and ' ' and discounting empty pieces counts the arguments: "1,2"
            // gives 2, and "1,,2" also gives 2 because the empty piece is not counted.
            string[] strSplit = strPaText.Split(',', ' ');
            iNPara = strSplit.Length;
            for (i = 0; i < strSplit.Length; i++)
            {
                if (strSplit[i] == "")
                {
                    iNPara--;
                }
            }
            // Mismatches only set m_strErrorSyn and return false; showing the message is left to
            // the caller.
            if (iNPara > iParameter)
            {
                this.m_strErrorSyn = "Too many parameters. \n" +
                                    "Function '" + strFName + "' only takes " +
                                     iParameter.ToString() + " parameters.";
                return false;
            }
            else if (iNPara < iParameter)
            {
                this.m_strErrorSyn = "No enough parameters. \n" +
                                    "Function '" + strFName + "' takes " +
                                     iParameter.ToString() + " parameters.";
                return false;
            }

            return true;

        }

        /// <summary>
        /// Counts the top-level arguments of strPaText against iFunPa after collapsing each
        /// bracketed group to the single letter "A". For "g(1,2),3" the group "(1,2)" is replaced,
        /// leaving "gA,3", which splits into 2 arguments.
        /// </summary>
        public bool SDFunctionCheckSyntaxSD(string strFName, string strPaText, int iFunPa)
        {
            string strTemp = strPaText;
            string strFindC = "";
            int iStart = 0;
            int iEnd = 0;
            while (true)
            {
                if (!(strTemp.IndexOf("(") >= 0
                && strTemp.IndexOf(")") >= 0))
                {
                    break;
                }
                iStart = strTemp.IndexOf("(");
                int iLB = 0;
                int iRB = 0;
                for (int i = iStart; i < strPaText.Length; i++)
                {
                    if (strTemp[i] == '(')
                    {
                        iLB++;
                    }
                    else if (strTemp[i] == ')')
                    {
                        iRB++;
                    }
                    if (iRB == iLB && iLB > 0)
                    {
                        iEnd = i;
                        break;
                    }
                }
                strFindC = strTemp.Substring(iStart, iEnd - iStart + 1);
                // Replace swaps every copy of that group at once, so identical groups collapse in
                // one pass; the loop ends once no '(' and ')' pair is left.
                strTemp = strTemp.Replace(strFindC, "A");

            }
            string[] strSplit = strTemp.Split(',');
            int iNPara;
            iNPara = strSplit.Length;
            if (iNPara > iFunPa)
            {
                this.m_strErrorSyn = "Too many parameters. \n" +
                                    "Function '" + strFName + "' only takes " +
                                     iFunPa.ToString() + " parameters.";
                return false;
            }
            else if (iNPara < iFunPa)
            {
                this.m_strErrorSyn = "No enough parameters. \n" +
                                    "Function '" + strFName + "' takes " +
                                     iFunPa.ToString() + " parameters.";
                return false;
            }

            return true;
        }
        #endregion


        //<summary>
        //SDFunctionReplace: Replace variables in formula of self-defined function.
        //<summary>
        #region public string SDFunctionReplace(string strF, string strPA)
        public string SDFunctionReplace(string strFunctionName, string strAllPa)
        {
            // Builds the text of a self-defined call: the stored formula with each parameter name
            // replaced by its argument, wrapped in brackets. For parameter names "x,y", formula
            // "x*y" and arguments "2,-3" the result is "(2*(-3))".
            string strF = "";

            FileFunctions.OneFunction temp = new FileFunctions.OneFunction();
            bool bFlag = false;
            // There is no break, so if several loaded entries share the name the last one is used.
            for (int i = 0; i < m_fFunction.GetEntry(); i++)
            {
                if (m_fFunction.sEachFunction[i].strFName == strFunctionName)
                {
                    temp = m_fFunction.sEachFunction[i];
                    bFlag = true;
                }
            }

            // Unknown name: the code goes to m_eResult and the name to m_strErrorSyn; the
            // placeholder text is spliced into the formula, but CalculateAll checks m_eResult
            // before that text is parsed.
            if (!bFlag)
            { 
                m_eResult = eErrorResult.SDFunctionNotFound; 
                m_strErrorSyn = strFunctionName;
                return "SD Function Not Found";
            }

            string[] strSplit = strAllPa.Split(',');
            string[] strNames = temp.strParaNames.Split(',');
            int iNPara;
            iNPara = temp.iParameter;
            // Count mismatches only flag m_eResult; the substitution below still runs with iNPara
            // as the count.
            if (strSplit.Length != iNPara || strNames.Length != iNPara)
            {
                m_eResult = eErrorResult.SDParameterError;
            }

            for (int i = 0; i < iNPara; i++)
            {
                if (strSplit[i] == "" || strNames[i] == "")
                {
                    m_eResult = eErrorResult.SDParameterNull;
                }
            }

            strF = temp.strFFormula;
            for (int i = 0; i < iNPara; i++)
			{
                // An argument that still holds an operator, such as "1+2", is evaluated first so
                // the formula receives a plain number, here "3"; a leading minus alone does not
                // count as an operator.
                while (this.HasOperator(strSplit[i]))
                {
                    strSplit[i] = this.CalculateFormula(strSplit[i]).ToString(CultureInfo.InvariantCulture);
                }
                // Negative values are bracketed so "x^2" with x = -3 becomes "(-3)^2" rather than
                // "-3^2". The \b word boundaries stop a name like x from matching inside a longer
                // word such as xy.
                if (StringToDouble(strSplit[i]) < 0.0d)
                {
                    strF = Regex.Replace(strF, @"\b" + strNames[i] + @"\b", "(" + strSplit[i] + ")");
                }
                else
                {
                    strF = Regex.Replace(strF, @"\b" + strNames[i] + @"\b", strSplit[i]);
                }
			}
            return "(" + strF + ")";
        }
        #endregion


        #region public double StringToDouble(string strDouble)
        /// <summary>
        /// Parses with the invariant culture, so '.' is the decimal point whatever the system
        /// locale. On a format failure it returns -0.0123456789, sets FormatError in m_eResult and
        /// puts the text in m_strErrorSyn; CalculateExpNeg compares against that same value.
        /// </summary>
        public double StringToDouble(string strDouble)
        {
            // Both this fixed digit string and the word Pi map straight to Math.PI without
            // parsing.
            if (strDouble == "3.1415926535897932384626433832795")
            {
                return Math.PI;
            }
            if (strDouble == "Pi")
            {
                return Math.PI;
            }
            double dbResult = 0;
            try
            {
                dbResult = Convert.ToDouble(strDouble, CultureInfo.InvariantCulture);
            }
            catch (InvalidCastException ipc)
            {
                dbResult = -0.0123456789d;
                m_eResult = eErrorResult.FormatError;
                m_strErrorSyn = "[StringToDouble]Format Error: '" + strDouble + "'.\n" + ipc.Message;
            }
            catch (FormatException fe)
            {
                dbResult = -0.0123456789d;
                m_eResult = eErrorResult.FormatError;
                m_strErrorSyn = "[StringToDouble]Format Error: '" + strDouble + "'.\n" + fe.Message;
            }

            return dbResult;
        }
        #endregion

        #region public string CheckDoubleFormat(string strInput)
        /// <summary>
        /// Rewrites the first exponent number into plain decimal text, so later splitting on '+'
        /// and '-' does not take the sign after 'E' for an operator. For "2*1.5E+3+1", strBefore is
        /// "2*1.5", strAfter "3+1", the value 1500, and the result "2*1500+1".
        /// </summary>
        public string CheckDoubleFormat(string strInput)
        {
            int iE = strInput.IndexOf("E");
            string strCorrect = "";
            if (iE > 0)
            {
                string strBefore = strInput.Remove(iE);
                string strAfter = strInput.Substring(iE + 2);

                // A mantissa text without a '.' after its first character gets ".0" appended, so
                // "2*3E+1" reads its mantissa as "3.0"; the parsed value is unchanged.
                if (strBefore.IndexOf('.') <= 0)
                {
                    strBefore += ".0";
                }
                char[] charsp = { '+', '-', '*', '/', '%', '^', '!' };
                string[] strdb = strBefore.Split(charsp);
                string[] straf = strAfter.Split(charsp);

                double dbResult = 0;
                double dbBefore = StringToDouble(strdb[strdb.Length - 1]);
                double dbExpAfter = StringToDouble(straf[0]);

                if (strInput[iE + 1] == '+')
                {
                    dbResult = dbBefore * Math.Pow(10, dbExpAfter);
                }
                else
                {
                    dbResult = dbBefore * Math.Pow(10, -dbExpAfter);
                }
                string strBeforeDbl = "";
                string strAfterDbl = "";
                string strOpdN = "";
                string strNdOp = "";
                if (strdb.Length > 1)
                {
                    // strOpdN keeps everything before the mantissa, including the operator, and
                    // strNdOp everything after the exponent digits; both wrap the rewritten number
                    // at the end.
                    strOpdN = strBefore.Remove(strBefore.Length - strdb[strdb.Length - 1].Length);
                }
                if (straf.Length > 1)
                {
                    strNdOp = strAfter.Substring(straf[0].Length);
                }

                // If the result would print in exponent form itself, the digits are built by hand
                // from the mantissa with its '.' removed. For "1.5E+20" that is "15" plus 19
                // zeros; for "1.5E-6" it is "15" with five zeros and "0." in front, giving
                // "0.0000015".
                if ((dbResult.ToString(CultureInfo.InvariantCulture)).IndexOf('E') > 0)
                {
                    char[] ch0 = { '.' };
                    string[] strHead = (dbBefore.ToString(CultureInfo.InvariantCulture).IndexOf('.') <= 0) ? (dbBefore.ToString(CultureInfo.InvariantCulture) + ".0").Split(ch0) :
                                                                             (dbBefore.ToString(CultureInfo.InvariantCulture)).Split(ch0);
                    strCorrect = strHead[0] + strHead[1];
                    int i;
                    if (strInput[iE + 1] == '+')
                    {
                        for (i = 0; i < (int)dbExpAfter - strHead[1].Length; i++)
                        {
                            strCorrect += "0";
                        }
                    }
                    else
                    {
                        for (i = 0; i < (int)dbExpAfter - 1; i++)
                        {
                            strCorrect = "0" + strCorrect;
                        }
                        strCorrect = "0." + strCorrect;
                    }
                    strCorrect = strOpdN + strCorrect + strNdOp;
                }
                else
                {
                    strCorrect = strOpdN + dbResult.ToString(CultureInfo.InvariantCulture) + strNdOp;
                }
            }
            else
            {
                // Without an 'E' after position 0 the input is returned unchanged.
                strCorrect = strInput;
            }
            return strCorrect;

        }//End
        #endregion

        #region public int GetCountBlansket(string strInput)
        /// <summary>
        /// Counts '(' characters only; ')' is ignored.
        /// </summary>
        public int GetCountBlansket(string strInput)
        {
            int iBlansket = 0;
            for (int i = 0; i < strInput.Length; i++)
            {
                if (strInput[i] == '(')
                {
                    iBlansket++;
                }
            }
            return iBlansket;
        }//End
        #endregion

        #region public bool IsLetter(char ch)
        /// <summary>
        /// Accepts ASCII letters only, so accented or other Unicode letters are illegal for
        /// CheckSyntaxLegal.
        /// </summary>
        public bool IsLetter(char ch)
        {
            if ((ch >= 'a' && ch <= 'z')
                || (ch >= 'A' && ch <= 'Z'))
            {
                return true;
            }
            return false;
        }//End
        #endregion

        #region public bool IsDigit(char ch)
        /// <summary>
        /// Accepts ASCII '0' to '9' only, unlike char.IsDigit, which also accepts other Unicode
        /// digits.
        /// </summary>
        public bool IsDigit(char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                return true;
            }
            return false;
        }//End
        #endregion

        #region public bool IsOperator(char ch)
        /// <summary>
        /// '!' counts as an operator here, so HasOperator treats "3!" as still needing work.
        /// </summary>
        public bool IsOperator(char ch)
        {
            switch (ch)
            {
                case '+':
                case '-':
                case '*':
                case '/':
                case '%':
                case '^':
                case '!':
                    {
                        return true;
                    }
            }
            return false;

        }//End
        #endregion

        #region public bool IsBlansketL(char ch)
        public bool IsBlansketL(char ch)
        {
            if (ch == '(')
            {
                return true;
            }
            return false;
        }//End
        #endregion

        #region public bool IsBlansketR(char ch)
        public bool IsBlansketR(char ch)
        {
            if (ch == ')')
            {
                return true;
            }
            return false;
        }//End
        #endregion

        #region public bool HasOperator(string strFormula)
        /// <summary>
        /// A character at index 0 is ignored, so a leading minus as in "-3" belongs to the number;
        /// a '+' or '-' directly after 'E' is skipped as an exponent sign. "-3" and "1.5E-6" give
        /// false, "2-3" gives true; CalculateFormula treats false as a finished number.
        /// </summary>
        public bool HasOperator(string strFormula)
        {
            bool bHasOp = false;
            for (int i = 0; i < strFormula.Length; i++)
            {
                if (this.IsOperator(strFormula[i])
                    && i > 0)
                {
                    if (!(strFormula[i] == '-' || strFormula[i] == '+') || strFormula[i - 1] != 'E')
                    {
                        bHasOp = true;
                        break;
                    }
                }
            }
            return bHasOp;
        }//End
        #endregion

        #region public int HasOperatorThis(string strFormula, char cOperator)
        /// <summary>
        /// Returns the index of the first cOperator after position 0, skipping a sign right after
        /// 'E', or 0 when there is none; since index 0 never counts, 0 can mean "not found". For
        /// "-2-3" and '-' the result is 2.
        /// </summary>
        public int HasOperatorThis(string strFormula, char cOperator)
        {
            bool bHasThisOp = false;
            int iOperator = 0;
            for (iOperator = 0; iOperator < strFormula.Length; iOperator++)
            {
                if (iOperator > 0)
                {
                    if ((strFormula[iOperator] == '-' || strFormula[iOperator] == '+') && strFormula[iOperator - 1] == 'E')
                    {
                        continue;
                    }
                }
                if (strFormula[iOperator] == cOperator
                    && iOperator > 0
                    )
                {
                    m_cCurrentOperator = strFormula[iOperator];
                    bHasThisOp = true;
                    break;
                }
            }
            if (bHasThisOp)
            {
                return iOperator;
            }
            return 0;
        }
        #endregion

        #region public void ShowResultError(eErrorResult eResult)
        public void ShowResultError(eErrorResult eResult)
        {

            string strTemp = "Result Out Of Rang! ";
            // Builds a message for the code and shows it; the range, format and negative cases
            // store it in m_strErrorCalc, while SDFunctionNotFound and the default case write it
            // into m_strErrorSyn, replacing the name or detail they just read.
            switch (eResult)
            {
                case eErrorResult.ResultTooLarge:
                case eErrorResult.ResultTooSmall:
                    {

                        // Text for the codes CalculateTwo sets when a single step's result goes
                        // beyond 1.7E308 in either direction.
                        strTemp = strTemp + "\nThe Numeric Result Range is From \n"
                                               + "-1.7E+308 to 1.7E+308.";
                        this.m_strErrorCalc = strTemp;
                        break;
                    }
                case eErrorResult.ResultMicroTooSmall:
                case eErrorResult.ResultMicroTooLarge:
                    {

                        // Text for the codes CalculateTwo sets when a nonzero step result is no
                        // larger in size than Double.Epsilon.
                        strTemp = strTemp + "\nThe Numeric Result Range is From \n"
                                               + "-5.0E-324 to 5.0E-324.";
                        this.m_strErrorCalc = strTemp;
                        break;
                    }
                case eErrorResult.FormatError:
                    {
                        strTemp += this.m_strErrorSyn;
                        m_strErrorCalc = strTemp;
                        break;
                    }
                case eErrorResult.CanNotBeNegative:
                    {
                        strTemp = "Negative number not allowed!\n" + m_strErrorSyn;
                        m_strErrorCalc = strTemp;
                        break;
                    }
                case eErrorResult.SDFunctionNotFound:
                    {
                        strTemp = "User defined function: " + m_strErrorSyn + " not found.";
                        m_strErrorSyn = strTemp;
                        break;
                    }
                default:
                    {
                        strTemp = "Error occurs during calculation \n" + m_strErrorSyn;
                        m_strErrorSyn = strTemp;
                        break;
                    }
            }
            MessageBox.Show(strTemp, m_strMsgTitle,
                                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion
        #endregion

        #region Data
        //<summary>
        //Calculator process.
        //<summary>
        #region  public double CalculateAll(string strFormula)
        public double CalculateAll(string strFormula)
        {
            // Each call starts a fresh step log and numbers its steps from 1.
            m_iStep = 1;
            m_strDetails = "";

            // Pi becomes its invariant-culture decimal text before any reduction, so it is parsed
            // like any other number.
            while (strFormula.IndexOf("Pi") >= 0)
            {
                strFormula = strFormula.Replace("Pi", Math.PI.ToString(CultureInfo.InvariantCulture));
            }

            double dbtemp = 0;
            try
            {
                // Each CalculateSection call removes the innermost bracket pair that the first ')'
                // closes: for "2*(3+(1+1))" the first pass yields "2*(3+2)" and the second "2*5",
                // which CalculateFormula turns into 10.
                if (strFormula.IndexOf(')') > 0)
                {
                    while (strFormula.IndexOf(')') > 0)
                    {
                        strFormula = this.CalculateSection(strFormula);
                        // A helper flagged an error, such as a negative sqrt argument or an
                        // unknown function; the message is shown and -9999.9999 returned, leaving
                        // m_dbResult as it was.
                        if (m_eResult != eErrorResult.ResultOK)
                        {
                            ShowResultError(m_eResult);
                            return -9999.9999d;
                        }
                    }
                    dbtemp = this.CalculateFormula(strFormula);
                }
                else
                {
                    dbtemp = this.CalculateFormula(strFormula);
                }

                m_dbResult = dbtemp;
                return dbtemp;
            }
            catch (Exception ex)
            {
                // Unexpected exceptions, such as an integer remainder by zero, are shown through
                // ShowErrorMsgCal; the returned -999.999 is an ordinary double and cannot by
                // itself be told apart from a real result.
                m_strErrorCalc = "Error: " + ex.Message + "! Please check the inputs.";
                this.ShowErrorMsgCal(m_strErrorCalc);
                return -999.999d;
            }
        }
        #endregion

        /// <summary>
        /// Finds the first ')' and the nearest '(' before it, which together form an innermost
        /// pair, evaluates what lies between and splices the value back. For "sqrt(4)+1", iBegin is
        /// 4, iEnd 6 and strSec "4"; the letter before '(' routes to CalculateFunction, giving
        /// "2+1".
        /// </summary>
        public string CalculateSection(string strFormula)
        {
            int iLen = strFormula.Length;
            int iEnd = strFormula.IndexOf(')');
            int iBegin = 0;
            string strSec = "";
            string strBefore = "";
            string strAfter = "";
            if (iEnd > 0)
            {
                for (int i = iEnd - 1; i >= 0; i--)
                {
                    if (strFormula[i] == '(')
                    {
                        iBegin = i;
                        break;
                    }
                }
            }
            strSec = strFormula.Substring(iBegin + 1, iEnd - iBegin - 1);
            if (iBegin > 0)
            {
                strBefore = strFormula.Substring(0, iBegin);
            }
            if (iEnd < iLen - 1)
            {
                strAfter = strFormula.Substring(iEnd + 1, strFormula.Length - iEnd - 1);
            }

            string strResult = "";
            // Comma lists are left as text because they are a self-defined function's arguments;
            // anything else with an operator is reduced to one number first.
            while (strSec.IndexOf(',') < 0 && HasOperator(strSec))
            {
                double dbResult = CalculateFormula(strSec);
                strSec = dbResult.ToString(CultureInfo.InvariantCulture);
            }

            // A letter before '(' means a function call; CalculateFunction already returns the
            // text before the function name, so only strAfter is added here.
            if (iBegin > 0 && IsLetter(strFormula[iBegin - 1]))
            {
                strResult = CalculateFunction(strFormula, strSec, iBegin) + strAfter;
            }
            else if (iEnd < iLen - 1 && StringToDouble(strSec) < 0 && strFormula[iEnd + 1] == '^')
            {
                strResult = strBefore + CalculateExpNeg(strFormula, strSec, iEnd) + strAfter;
            }
            else
            {
                // Plain bracket: the section's value replaces the whole bracket pair in place.
                strResult = strBefore + CalculateFormula(strSec).ToString(CultureInfo.InvariantCulture) + strAfter;
            }

            // Logs the rewritten formula as a RESULT line, which does not advance the step
            // counter.
            AddDetails(strResult, 'R', "");

            return strResult;
        }//End

        #region public string CalculateExpNeg(string strFormula, string strSection, int iBlansketR)
        /// <summary>
        /// Given the index of the ')' that closes a negative section, reads the whole number right
        /// after the following '^' and, when it is even, returns the section with its sign flipped;
        /// otherwise the section comes back unchanged. A fractional exponent as in "(-8)^0.5" or a
        /// non-digit after '^' also leaves it unchanged.
        /// </summary>
        public string CalculateExpNeg(string strFormula, string strSection, int iBlansketR)
        {
            int iLen = strFormula.Length;
            int iEnd = iBlansketR + 2;
            // iEnd is the first character after '^'; when that lies past the end there is no
            // exponent to read.
            if (iBlansketR + 2 > iLen || iEnd <= 0)
            {
                return strSection;
            }
            if (iBlansketR < iLen - 2)
            {
                if (!IsDigit(strFormula[iEnd]))
                {

                    return strSection;
                }
            }
            string strPowerNum = "";
            for (int i = iEnd; i < iLen; i++)
            {
                if (!IsDigit(strFormula[i]) && strFormula[i] != '.')
                {
                    break;
                }
                strPowerNum += strFormula[i].ToString();

            }
            double dbExp = StringToDouble(strPowerNum);
            if (strPowerNum == "")
            {
                return strSection;
            }
            if (strPowerNum.IndexOf(".") > 0)
            {
                return strSection;
            }
            // -0.0123456789 is the StringToDouble failure value, so a failed parse is not treated
            // as an exponent.
            if (dbExp != -0.0123456789d)
            {
                if (dbExp % 2 == 0)
                {
                    double dbResult = StringToDouble(strSection) * (-1);
                    return dbResult.ToString(CultureInfo.InvariantCulture);
                }
            }
            return strSection;
        }
        #endregion


        /// <summary>
        /// General calculation Function.
        /// Calculate A (op) B ( "op" is "function");
        /// </summary>
        /// <param name="strFormula"></param>
        /// <param name="strSection"></param>
        /// <param name="iBlansketL"></param>
        /// <returns></returns>

        #region public string CalculateFunction(string strFormula, string strSection, int iBlansketL)
        public string CalculateFunction(string strFormula, string strSection, int iBlansketL)
        {
            // The argument is reduced to a number unless it holds a comma, in which case dbValue
            // stays 0 and only a self-defined function uses the raw text.
            double dbValue = 0;
            double dbResult = 0;
            if (strSection.IndexOf(',') < 0 && HasOperator(strSection))
            {
                dbValue = this.CalculateFormula(strSection);
            }
            else if (strSection.IndexOf(',') < 0)
            {
                dbValue = this.StringToDouble(strSection);
            }

            string strFunction = "";
            string strPre = "";
            int ibtemp = 0;

            // Walks left from the '(' collecting letters to recover the function name; ibtemp
            // marks the first non-letter, and strPre is everything up to and including it. For
            // "2*sin(0)" the name is "sin" and strPre "2*".
            for (int i = (iBlansketL - 1); i >= 0; i--)
            {
                if (IsLetter(strFormula[i]))
                {
                    strFunction = strFormula[i] + strFunction;
                }
                else
                {
                    ibtemp = i;
                    break;
                }
            }
            if (ibtemp > 0)
            {
                strPre = strFormula.Substring(0, ibtemp + 1);
            }
            else if (ibtemp == 0 && !IsLetter(strFormula[0]))
            {
                strPre = strFormula.Remove(1);
            }


            // A negative argument to these functions stops evaluation through m_eResult; the
            // returned placeholder is not parsed, because CalculateAll tests the error code first.
            if (strFunction == "sqrt" || strFunction == "ln" || strFunction == "log" || strFunction == "lg")
            {
                if (dbValue < 0)
                {
                    m_eResult = eErrorResult.CanNotBeNegative;
                    m_strErrorSyn = strFormula;
                    return "Negative Error.";
                }
            }

            // Logged as an 'f' step carrying the function name, which then advances the step
            // counter.
            AddDetails(strFunction + "( " + strSection + ")", 'f', strFunction);

            // Loaded self-defined functions are tried before reserved words, so one that shares a
            // reserved name takes precedence here. Its expansion is still bracketed, so
            // CalculateAll's loop reduces it on a later pass.
            if (m_fFunction.HasThisFunction(strFunction))
            {
                return strPre + this.SDFunctionReplace(strFunction, strSection);
            }

            if (!IsReservedWord(strFunction))
            {
                m_eResult = eErrorResult.SDFunctionNotFound;
                m_strErrorSyn = strFunction;
                return "SD NOT FOUND";
            }
            // In degree mode the argument of sin, cos and tan is reduced modulo 360 and converted
            // to radians, so sin(390) is evaluated as sin of 30 degrees. The IndexOf test is a
            // substring match, and of the reserved words only sin, cos and tan occur in that text.
            if ((m_bIsDegree == true) &&
                "sin, cos, tan".IndexOf(strFunction) >= 0)
            {
                if (dbValue >= 360)
                {
                    dbValue = dbValue % 360;
                }
                dbValue = Math.PI / 180.0d * dbValue;
            }

            switch (strFunction)
            {
                case "arcsin":
                    {
                        dbResult = Math.Asin(dbValue);
                        break;
                    }
                case "arccos":
                    {
                        dbResult = Math.Acos(dbValue);
                        break;
                    }
                case "arctan":
                    {
                        dbResult = Math.Atan(dbValue);
                        break;
                    }
                case "sinh":
                    {
                        dbResult = Math.Sinh(dbValue);
                        break;
                    }
                case "cosh":
                    {
                        dbResult = Math.Cosh(dbValue);
                        break;
                    }
                case "tanh":
                    {
                        dbResult = Math.Tanh(dbValue);
                        break;
                    }
                case "sqrt":
                    {
                        dbResult = Math.Sqrt(dbValue);
                        break;
                    }
                case "exp":
                    {
                        dbResult = Math.Exp(dbValue);
                        break;
                    }
                case "ln":
                    {
                        dbResult = Math.Log(dbValue);
                        break;
                    }
                case "lg":
                    {
                        dbResult = Math.Log10(dbValue);
                        break;
                    }
                case "sin":
                    {
                        dbResult = Math.Sin(dbValue);
                        break;
                    }
                case "cos":
                    {
                        dbResult = Math.Cos(dbValue);
                        break;
                    }
                case "tan":
                    {
                        dbResult = Math.Tan(dbValue);
                        break;
                    }
                case "log":
                    {
                        dbResult = Math.Log10(dbValue) / Math.Log10(2);
                        break;
                    }
                // Adds every integer from the truncated magnitude down to 0 and then restores the
                // sign: sum(4) = 10, sum(-4) = -10 and sum(4.9) = 10.
                case "sum":
                    {
                        int ivalue;
                        bool bneg = false;
                        if (dbValue < 0)
                        {
                            dbValue = dbValue * (-1);
                            bneg = true;
                        }
                        for (ivalue = (int)dbValue; ivalue >= 0; ivalue--)
                        {
                            dbResult += ivalue;
                        }
                        if (bneg)
                        {
                            dbResult *= -1.0d;
                        }
                        break;
                    }
                // Math.Pow gives NaN for a negative base with exponent 1/3, so the root of the
                // magnitude is taken and negated: curt(-8) = -2.
                case "curt":
                    {
                        if (dbValue < 0)
                        {
                            dbResult = (-1) * Math.Pow(-dbValue, 1.0d / 3.0d);
                        }
                        else
                        {
                            dbResult = Math.Pow(dbValue, 1.0d / 3.0d);
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }//Switch block:

            // In degree mode the radian result of the inverse functions is turned back into
            // degrees, so arcsin(1) gives 90.
            if ((m_bIsDegree == true) &&
                strFunction.StartsWith("arc"))
            {
                dbResult = dbResult * 180.0d / Math.PI;
            }
            // The value is written after strPre with invariant-culture formatting, so a very large
            // or very small result may appear in exponent form for CheckDoubleFormat to expand
            // later.
            return strPre + dbResult.ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        #region public double CalculateFormula(string strFormula)
        /// <summary>
        /// Folds a bracket-free expression one operator at a time through CalculateTwo, in this
        /// order: '!', '^', then '*' and '/' together, '%', then '+' and '-' together. The outer
        /// loop repeats until HasOperator finds nothing left or an error code has been set.
        /// </summary>
        public double CalculateFormula(string strFormula)
        {
            while (HasOperator(strFormula))
            {
                // A double minus, as produced by substituting a negative value into "2-x", is read
                // as addition: "2--3" becomes "2+3".
                if (strFormula.IndexOf("--") >= 0)
                {
                    strFormula = strFormula.Replace("--", "+");
                }
                // Exponent notation is expanded first so the sign after 'E' is not taken as an
                // addition or subtraction.
                while (strFormula.IndexOf('E') > 0)
                {
                    strFormula = CheckDoubleFormat(strFormula);
                }
                while (HasOperatorThis(strFormula, '!') > 0)
                {
                    strFormula = CalculateTwo(strFormula, '!');
                }

                while (HasOperatorThis(strFormula, '^') > 0)
                {
                    strFormula = CalculateTwo(strFormula, '^');
                }

                while (HasOperatorThis(strFormula, '*') > 0)
                {
                    // Whichever of '*' and '/' comes first is folded first, giving left-to-right
                    // order: in "8/2*2" the '/' at index 1 precedes the '*' at index 3, so "4*2"
                    // follows and the result is 8.
                    if ((this.HasOperatorThis(strFormula, '*')
                        > this.HasOperatorThis(strFormula, '/'))
                        && (this.HasOperatorThis(strFormula, '/') > 0))
                    {
                        strFormula = CalculateTwo(strFormula, '/');
                    }
                    else
                    {
                        strFormula = CalculateTwo(strFormula, '*');
                    }
                }

                while (HasOperatorThis(strFormula, '/') > 0)
                {
                    strFormula = CalculateTwo(strFormula, '/');
                }

                while (HasOperatorThis(strFormula, '%') > 0)
                {
                    strFormula = CalculateTwo(strFormula, '%');
                }

                while (HasOperatorThis(strFormula, '+') > 0)
                {
                    // The same left-to-right rule for '+' and '-': "10-2+3" folds the '-' first to
                    // "8+3", giving 11.
                    if ((this.HasOperatorThis(strFormula, '+')
                                > this.HasOperatorThis(strFormula, '-'))
                                && (this.HasOperatorThis(strFormula, '-') > 0))
                    {
                        strFormula = CalculateTwo(strFormula, '-');
                    }
                    else
                    {
                        strFormula = CalculateTwo(strFormula, '+');
                    }
                }

                while (HasOperatorThis(strFormula, '-') > 0)
                {
                    strFormula = CalculateTwo(strFormula, '-');
                }

                // Once any step has set an error code the loop stops and shows it; the text left
                // over is still parsed below.
                if (m_eResult != eErrorResult.ResultOK)
                {
                    this.ShowResultError(m_eResult);
                    break;
                }

            }//End Of: While
            double dbResult = 0;
            try
            {
                // At this point the text should be a single number; if it is not, a message box is
                // shown, FormatError set, and the StringToDouble failure value returned.
                dbResult = Convert.ToDouble(strFormula, CultureInfo.InvariantCulture);
            }

            catch (InvalidCastException ipc)
            {
                MessageBox.Show("Invalid Data Error!!\n" + ipc.Message +
                       "\nPlease Check the Input Formula.", Tips.m_strAppTitle,
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                m_eResult = eErrorResult.FormatError;
                dbResult = -0.0123456789d;
            }
            catch (FormatException fe)
            {
                MessageBox.Show("Format Error!!\n" + fe.Message +
                       "\nPlease Check the Input Formula.", Tips.m_strAppTitle,
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                m_eResult = eErrorResult.FormatError;
                dbResult = -0.0123456789d;
            }

            return dbResult;
        }
        #endregion

        #region public void AddDetails(string strFormu, char cOperator, string strF)
        /// <summary>
        /// Appends one line to m_strDetails: 'R' entries show a rewritten formula under RESULT
        /// without a number, and other entries carry "Step n", the operator or 'f', and strF when
        /// it is not empty, then advance m_iStep. The first fold of "2+3" writes "\tStep 1 ( + ):
        /// 2+3".
        /// </summary>
        public void AddDetails(string strFormu, char cOperator, string strF)
        {
            if (cOperator == 'R')
            {
                m_strDetails = m_strDetails + "\t\tRESULT:  " + strFormu + "\r\n";
                return;
            }
            if (strF.Length > 0)
            {
                m_strDetails = m_strDetails + "\tStep " + m_iStep.ToString() + 
                                                " ( " + cOperator + ": " + strF
                            + " ): " + strFormu + "\r\n";
            }
            else
            {
                m_strDetails = m_strDetails + "\tStep " + m_iStep.ToString() + 
                        " ( " + cOperator + " ): " + strFormu + "\r\n";
            }

            m_iStep++;
        }
        #endregion

        //<summary>
        //Main process: Calcaulte two digital Number. <cSeperate.Operator>
        //<summary>
        #region  public string CalculateTwo(string strFormula, char cSeperate)
        public string CalculateTwo(string strFormula, char cSeperate)
        {
            // Folds the first cSeperate after index 0 and returns the rewritten formula: the
            // number just before it and the number just after it are parsed and combined, and the
            // text around them is kept. For "1+2*3" with '*' the result is "1+6".
            if (!this.HasOperator(strFormula))
            {
                return strFormula;
            }
            this.AddDetails(strFormula, cSeperate, "");

            while (strFormula.IndexOf('E') > 0)
            {
                strFormula = CheckDoubleFormat(strFormula);
            }

            string strFirst = "";
            string strSecond = "";
            string strFirstNum = "";
            string[] strb = { "" };
            string[] stra = { "" };
            double db1 = 0;
            double db2 = 0;
            double dbResult = 0;

            string[] strAllDigitals = strFormula.Split(cSeperate);
            int iSep = 0;
            // iSep stops at the first cSeperate past index 0, so a leading sign is not taken for
            // the operator.
            for (int i = 0; i < strFormula.Length; i++)
            {
                if (strFormula[i] == cSeperate && i > 0)
                {
                    break;
                }
                iSep++;
            }
            if (strAllDigitals.Length > 0)
            {
                // Calculate "db1": b ( - 3)
                strFirst = strFormula.Remove(iSep);
                strSecond = strFormula.Substring(iSep + 1);
                strb = strFirst.Split('+', '-', '*', '/', '%', '!', '^');
                stra = strSecond.Split('+', '-', '*', '/', '%', '!', '^');

                // A first part that is just a signed number, like "-3" in "-3*2", splits into an
                // empty piece and the digits and is parsed whole, sign included.
                if (strFirst[0] == '-' && strb.Length == 2)
                {
                    db1 = StringToDouble(strFirst);
                }
                else if (strb.Length > 1) //Modify . charactor support. 
                {
                    int iFirstEnd = strFirst.Length - 1;
                    int iBeginOp = 0;
                    // Otherwise the operand is the run of digits and dots at the end of strFirst,
                    // found by scanning back to the nearest operator.
                    for (int i = iFirstEnd; i >= 0; i--)
                    {
                        if (this.IsDigit(strFirst[i]) || strFirst[i] == '.')
                        {
                            strFirstNum = strFirst[i] + strFirstNum;
                            continue;
                        }
                        if (this.IsOperator(strFirst[i]))
                        {
                            iBeginOp = i;
                            break;
                        }
                    }
                    //2 * -3 ^ 3....
                    if (strFirst[iBeginOp] == '-' && iBeginOp >= 1 && IsOperator(strFirst[iBeginOp - 1]))
                    {
                        strFirstNum = "-" + strFirstNum;
                    }
                    db1 = StringToDouble(strFirstNum);
                }
                else if (strb.Length == 1)
                {
                    db1 = StringToDouble(strb[0]);
                }
                else
                {
                    db1 = -999;
                }

                // Calculation "b" end.  
                //"db2" second data.
                if (strSecond.Length > 0 && strSecond[0] == '-')
                {
                    string strFirst2 = "";
                    for (int i = 1; i < strSecond.Length; i++)
                    {
                        if (this.IsDigit(strSecond[i]) || strSecond[i] == '.')
                        {
                            strFirst2 += strSecond[i];
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    db2 = this.StringToDouble("-" + strFirst2);
                }
                else if (stra.Length >= 1 && cSeperate != '!')
                {
                    db2 = this.StringToDouble(stra[0]);
                }
                else
                {
                    db2 = -999;
                }
                //Calculation end.

            }


            switch (cSeperate)
            {
                case '+':
                    dbResult = db1 + db2;
                    break;
                case '-':
                    dbResult = db1 - db2;
                    break;
                case '*':
                    dbResult = db1 * db2;
                    break;
                case '/':
                    // Floating-point division: dividing by 0 gives infinity or NaN instead of an
                    // exception, and infinity is then flagged as out of range below.
                    dbResult = db1 / db2;
                    break;
                case '%':
                    // Both operands are truncated to int before the remainder is taken, so 7.9 % 3
                    // gives 1; a right operand that truncates to 0 throws DivideByZeroException,
                    // which CalculateAll catches.
                    dbResult = (int)(db1) % (int)(db2);
                    break;
                case '^':
                    dbResult = Math.Pow(db1, db2);
                    break;
                case '!':
                    // Factorial of the truncated operand; for a negative operand the factorial of
                    // its magnitude is negated, so 4 gives 24 and -3 gives -6.
                    int i2;
                    i2 = (int)db1;
                    dbResult = 1;
                    if (db1 > 0)
                    {
                        for (; i2 >= 1; i2--)
                        {
                            dbResult *= i2;
                        }
                    }
                    else
                    {
                        i2 = (-1) * i2;
                        for (; i2 >= 1; i2--)
                        {
                            dbResult *= i2;
                        }
                        dbResult = -1.00d * dbResult;
                    }
                    break;
                default:
                    dbResult = -999999.999999d;
                    break;
            }
            // Drops the consumed first operand from strFirst, keeping the text before it,
            // including the operator that preceded it.
            if (strFirst[0] == '-' && strb.Length == 2)
            {
                strFirst = "";
            }
            else if (strb.Length > 1)
            {
                strFirst = strFirst.Remove(strFirst.Length - strFirstNum.Length);
            }
            else
            {
                strFirst = "";
            }
            //
            // Handle strSecond
            //
            if (cSeperate != '!')
            {
                if (strSecond.Length > 0 && strSecond[0] == '-')
                {
                    if (stra.Length == 2)
                    {
                        strSecond = "";
                    }
                    else if (stra.Length > 2)
                    {
                        // A negative second operand consumes the '-' and its digit run; stra[1] is
                        // that digit run, so the cut is one past its length, leaving "+1" in the
                        // example above.
                        strSecond = strSecond.Substring(stra[1].Length + 1);
                    }
                }
                else if (stra.Length > 1)
                {
                    // Otherwise the first piece of strSecond is the consumed operand, and the text
                    // from the next operator onward is kept.
                    strSecond = strSecond.Substring(stra[0].Length);
                }
                else if (cSeperate != '!')
                {
                    strSecond = "";
                }
            }
            // Nonzero results within Double.Epsilon of zero, and results beyond 1.7E308 in either
            // direction, set a range code in m_eResult; CalculateFormula checks it after each
            // round.
            if (dbResult > -1.0d && dbResult < 1.0d)
            {
                if (dbResult > 0.0d && dbResult <= Double.Epsilon)
                {
                    m_eResult = eErrorResult.ResultMicroTooSmall;
                }
                else if (dbResult < 0.0d && dbResult >= -Double.Epsilon)
                {
                    m_eResult = eErrorResult.ResultMicroTooLarge;
                }
            }
            else
            {
                if (dbResult > 1.7E308)
                {
                    m_eResult = eErrorResult.ResultTooLarge;
                }
                else if (dbResult < -1.7E308)
                {
                    m_eResult = eErrorResult.ResultTooSmall;
                }
            }

            // The value may print in exponent form, such as "1E+20" for 1e20; the 'E' expansion in
            // CalculateFormula's next round turns it back into plain digits.
            return strFirst + dbResult.ToString(CultureInfo.InvariantCulture) + strSecond;
        }
        #endregion

        #endregion
    }
}//End of: Namespace
