/*
 * Keeps the user-defined functions in a semicolon-separated text file and mirrors its rows in the
 * sEachFunction array. The file has a title line, an "Entries: N" count line and a column header.
 * LoadFile finds or creates the file and calls BufferAllFunctions, which reads the count through
 * GetEntry and then parses each row with ReadOneLine. AddNewFunction, UpdateFunction and
 * DeleteFunction rewrite the file through OpenForWrite and then rebuffer, so the array is
 * refreshed from the file after each change. Reads and writes share the one m_fStream, which
 * OpenForRead and OpenForWrite close before reopening, while CheckInput and its helpers validate a
 * definition against the buffered rows.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace X_Calculator
{
    public class FileFunctions
    {
        /// <summary>
        /// One function row held in memory, with the same six fields as a file line: ID, name,
        /// parameter count, comma-separated parameter names, formula and comment.
        /// </summary>
        public struct OneFunction
        {
            public int iID;
            public string strFName;
            public string strFFormula;
            public string strParaNames;
            public string strComment;
            public int iParameter;
        }
        /// <summary>
        /// Scratch values that ReadOneLine fills from the current line and BufferAllFunctions
        /// copies into the array; they keep the last parsed row's values between calls.
        /// </summary>
        public string m_strFName, m_strFFormula, m_strParaNames, m_strComment;
        public int m_iParameter, m_iID;

        // common
        public StreamReader fRead;
        /// <summary>
        /// fRead and fWrite wrap m_fStream; only one of them is live at a time, because OpenForRead
        /// and OpenForWrite close m_fStream before creating a new stream.
        /// </summary>
        public StreamWriter fWrite;
        public FileStream m_fStream;
        /// <summary>
        /// Row count taken from the "Entries:" line by GetEntry; it is -1 until a count has been
        /// read, and UpdateFunction and DeleteFunction refuse to run while it is zero or less.
        /// </summary>
        public int iEntries;
        /// <summary>
        /// Static, so every instance shares the same file path; a bare name resolves against the
        /// current working directory, and LoadFile may replace it with the full path picked in the
        /// open dialog.
        /// </summary>
        public static string m_strPath = "xFunction.csv";
        /// <summary>
        /// Expected first line of the file; IsFunctionFile also accepts m_strTitle2, built the same
        /// way from Tips.m_strAppTitleOld.
        /// </summary>
        public static string m_strTitle = Tips.m_strAppTitle + ". User-define Functions";
        public static string m_strTitle2 = Tips.m_strAppTitleOld + ". User-define Functions";
        /// <summary>
        /// Column header written as the third line; it has five ';' like a data row, but its first
        /// field "ID" does not parse as a number, so the row readers skip it.
        /// </summary>
        public static string m_strTableTitle = "ID;Name;NumberOfPara;Parameters;Function;Comment";
        // errors:
        public enum eSynErLocation
        {
            NoError,
            FunctionName,
            FunctionID,
            NumberOfPa,
            PaNames,
            FFormula,
            Comment
        };
        /// <summary>
        /// Records which input field CheckInput rejected first; m_strError carries the matching
        /// message.
        /// </summary>
        public eSynErLocation m_eSynErLocation;
        /// <summary>
        /// After BufferAllFunctions its length equals the header count; the lookup methods search
        /// only the first iEntries slots.
        /// </summary>
        public OneFunction[] sEachFunction;
        /// <summary>
        /// Error text set by the instance methods, while the static strError below serves the
        /// static checks IsFunctionFile and ToInt.
        /// </summary>
        public string m_strError;
        public static string strError = "No Error";


        /// <summary>
        /// constructor
        /// </summary>
        public FileFunctions()
        {
            // Starting at -1 makes UpdateFunction and DeleteFunction return false until a file has
            // been buffered; m_fStream is left null, so LoadFile must run before OpenForRead,
            // OpenForWrite or any edit method, since they all use it.
            iEntries = -1;
            m_iParameter = 0;
            m_iID = -1;
            m_strFFormula = "";
            m_strFName = "";
            m_strParaNames = "";
            m_strError = "NoError";
            m_eSynErLocation = eSynErLocation.NoError;
            // One default slot, so the array is not null before the first buffering.
            sEachFunction = new OneFunction[1];   
        }

        /// <summary>
        /// check if the given file exists.
        /// </summary>
        /// <returns></returns>
        public bool HasThisFile(string strFPath)
        {
            // File.Exists returns false instead of throwing for a missing path, an invalid path or
            // a permission problem, so all of these give false; the handlers record a message only
            // if something else throws.
            try
            {
                if (File.Exists(strFPath))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.IO.FileNotFoundException FNFException)
            {
                m_strError = FNFException.Message;
                return false;
            }
            catch (System.IO.IOException IOException)
            {
                m_strError = IOException.Message;
                return false;
            }
            catch (System.Exception ex)
            {
                m_strError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// open the csv file
        /// </summary>
        /// <returns></returns>
        public bool LoadFile()
        {
            System.Windows.Forms.DialogResult _msgBoxResult;
            OpenFileDialog openFileDialog;

            // Three outcomes lead to a buffered file: the configured path exists, the user picks a
            // file whose full name contains m_strPath, or the user agrees to create a new file.
            // Only a No answer or an exception gives false, with the message in m_strError.
            try
            {
                if (File.Exists(m_strPath))
                {
                    //open a file. openOrCreate, ReadWrite .  to write, need to close the filestream
                    m_fStream = new FileStream(m_strPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    // The result of BufferAllFunctions is not used here, so a file with a zero
                    // count still makes LoadFile return true.
                    BufferAllFunctions();
                    return true;

                }
                else
                {
                    openFileDialog = new OpenFileDialog();
                    openFileDialog.Filter = "Excel file|*.csv";
                    openFileDialog.Title = Tips.m_strAppTitle + ": Openning file for self-defined function";
                    openFileDialog.ShowDialog();
                    // Substring test: with m_strPath "xFunction.csv", a picked file of that name
                    // in any folder contains it and is adopted, while any other name falls through
                    // to the create prompt; cancelling leaves FileName empty, which also falls
                    // through.
                    if (openFileDialog.FileName.IndexOf(m_strPath) >= 0)
                    {
                        m_strPath = openFileDialog.FileName;
                        m_fStream = new FileStream(m_strPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        BufferAllFunctions();
                        return true;
                    }
                    else
                    {
                        _msgBoxResult = MessageBox.Show(m_strPath + " file not found. Do you wish to create it?", Tips.m_strAppTitle,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (_msgBoxResult == DialogResult.No)
                        {
                            return false;
                        }
                        else // create new file
                        {
                            //create the new file
                            fWrite = File.CreateText(m_strPath);
                            // A new file gets the three header lines and a zero count; the
                            // BufferAllFunctions call that follows then returns false without
                            // touching the array, but LoadFile still reports success.
                            fWrite.WriteLine(m_strTitle);
                            fWrite.WriteLine("Entries: 0");
                            fWrite.WriteLine(m_strTableTitle);
                            fWrite.Close();

                            m_fStream = new FileStream(m_strPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                            BufferAllFunctions();
                            return true;

                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException ex)
            {
                m_strError = ex.Message;
                return false;
            }
            catch (System.IO.IOException ex)
            {
                m_strError = ex.Message;
                return false;
            }
            catch (System.Exception ex)
            {
                m_strError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// buffer all the function in the CSV file, and stored in the array.
        /// </summary>
        /// <returns></returns>
        public bool BufferAllFunctions()
        {
            // The local iEntries hides the field, but GetEntry has already stored the same count
            // in the field, so both agree after this call.
            int iEntries;
            int i;
            bool ret;
            bool bFirst;

            iEntries = GetEntry();
            // A count of 0 or an unreadable header returns false before the array is resized, so
            // sEachFunction keeps its previous contents.
            if (iEntries <=0 )
            {
                return false;
            }

            // Sized from the header, not from the rows: if the file holds fewer rows than the
            // count, the trailing slots keep default values (ID 0, null strings).
            sEachFunction = new OneFunction[iEntries];
            i = 0;

            try
            {
                OpenForRead();
                bFirst = true;
                // Reset so that the title and "Entries" lines, which contain no ';' and so leave
                // m_iID untouched in ReadOneLine, count as non-rows; the column header parses "ID"
                // to -1 and is skipped the same way.
                m_iID = -1;
                while (ReadOneLine(bFirst))
                {
                    bFirst = false;
                    // Only lines that leave m_iID positive are stored; continue also skips i++, so
                    // rows are packed from slot 0.
                    if (m_iID <= 0)
                    {
                        continue;
                    }
                    else
                    {
                        sEachFunction[i].iID = m_iID;
                        sEachFunction[i].strFName = m_strFName;
                        sEachFunction[i].iParameter = m_iParameter;
                        sEachFunction[i].strParaNames = m_strParaNames;
                        sEachFunction[i].strFFormula = m_strFFormula;
                        sEachFunction[i].strComment = m_strComment;
                    }
                    // Stops once the last slot is filled, so rows beyond the header count are
                    // never read; for example, a count of 2 with three rows stores only the first
                    // two.
                    if (i == iEntries - 1)
                    {
                        break;
                    }
                    i++;
                }
                // Closing fRead also closes the m_fStream it wraps, releasing the file before any
                // later OpenForWrite.
                fRead.Close();
                ret = true;
            }
            catch (System.IO.FileNotFoundException ex)
            {
                m_strError = ex.Message;
                ret = false;
            }
            catch (System.IO.IOException ex)
            {
                m_strError = ex.Message;
                ret = false;
            }
            catch (System.Exception ex)
            {
                m_strError = ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// read one line, call after eralier calls  OpenForRead() 
        /// </summary>
        /// <param name="bFirst"></param>
        /// <returns></returns>
        public bool ReadOneLine(bool bFirst)
        {
            // EndOfStream is tested before reading, so false means no line was consumed; true does
            // not mean the line was a data row, so callers must check m_iID.
            if (fRead.EndOfStream)
            {
                return false;
            }

            // On the first call the reader is rewound and its buffer discarded, so reading
            // restarts at the first line even if fRead was used before.
            if (bFirst)
            {
                fRead.BaseStream.Seek(0, SeekOrigin.Begin);
                fRead.DiscardBufferedData();
            }

            string buffer = "";
            string line = "";
            string strNuOfPa = "";
            string strID = "";
            string strPa = "";
            string strFormu = "";
            string strComm = "";
            string strFName = "";

            buffer = fRead.ReadLine();
            line = buffer;
            // Lines that are empty, have no ';' or start with ';' leave every m_ field unchanged.
            if (buffer != "" && line.IndexOf(";") > 0)
            {
                // read id
                strID = line.Remove(line.IndexOf(";"));
                // Worked example: "3;area;2;a,b;a*b;rect" gives ID 3 here, then name "area", count
                // 2, names "a,b", formula "a*b" and comment "rect"; each step cuts off the text
                // before the next ';' and keeps the remainder.
                m_iID = StringToInt(strID);
                // A non-numeric first field sets m_iID to -1 through StringToInt, and the other
                // fields keep the previous row's values.
                if (m_iID > 0)
                {
                    // read function name
                    strPa = line.Substring(line.IndexOf(";") + 1);
                    // A positive ID with fewer than five ';' makes Remove receive -1 and throw
                    // ArgumentOutOfRangeException, which the caller's general catch handles.
                    strFName = strPa.Remove(strPa.IndexOf(";"));
                    m_strFName = strFName;

                    // read para numbers
                    strPa = strPa.Substring(strPa.IndexOf(";") + 1);
                    strNuOfPa = strPa.Remove(strPa.IndexOf(";"));
                    m_iParameter = StringToInt(strNuOfPa);
                    // read para names
                    strPa = strPa.Substring(strPa.IndexOf(";") + 1);
                    m_strParaNames = strPa.Remove(strPa.IndexOf(";"));
                    // read formula
                    strPa = strPa.Substring(strPa.IndexOf(";") + 1);
                    strFormu = strPa.Remove(strPa.IndexOf(";"));
                    m_strFFormula = strFormu;
                    // read Comment
                    strComm = strPa.Substring(strPa.IndexOf(";") + 1);
                    // The comment is everything after the fifth ';', so any further ';' stay
                    // inside it here, although IsFunctionFileLine would reject such a line.
                    m_strComment = strComm;
                }
            }
            return true;
        }

        /// <summary>
        /// update one line function
        /// </summary>
        /// <param name="iFunctionID"></param>
        /// <param name="strFunctionName"></param>
        /// <param name="iPara"></param>
        /// <param name="strParaNames"></param>
        /// <param name="strFunFormula"></param>
        /// <param name="strComment"></param>
        /// <returns></returns>
        public bool UpdateFunction(int iFunctionID, string strFunctionName,
            int iPara, string strParaNames, string strFunFormula, string strComment)
        {
            // Needs a buffered file, because the array and iEntries from the last
            // BufferAllFunctions are what get written back.
            if (iEntries <= 0)
            {
                return false;
            }

            int i;
            string aLine = "";
            bool ret;

            // Spaces and line breaks are stripped so the names and the formula stay on one line;
            // the comment is not stripped, and CheckInputComment keeps it free of ';' and line
            // breaks.
            strParaNames = DeleteChar(strParaNames);
            strFunFormula = DeleteChar(strFunFormula);

            // An empty comment is stored as "No Comment", so the last field is never empty.
            if (strComment == "") strComment = "No Comment";
            try
            {
                // update the sEachFunction first,then rewrite the CSV file
                for (i = 0; i < iEntries; i++)
                {
                    // Only the first row with the ID changes; if no row matches, the file is still
                    // rewritten with the old rows.
                    if (sEachFunction[i].iID == iFunctionID)
                    {
                        sEachFunction[i].strFName = strFunctionName;
                        sEachFunction[i].iParameter = iPara;
                        sEachFunction[i].strParaNames = strParaNames;
                        sEachFunction[i].strFFormula = strFunFormula;
                        sEachFunction[i].strComment = strComment;
                        break;
                    }
                }
                // The file is deleted before writing because OpenForWrite uses OpenOrCreate, which
                // does not truncate; writing a shorter text over the existing file would leave old
                // bytes at its end.
                if (HasThisFile(m_strPath))
                {
                    // A closed FileStream reports false for both CanRead and CanWrite, so Close
                    // runs only on an open stream.
                    if (m_fStream.CanRead || m_fStream.CanWrite)
                    {
                        m_fStream.Close();
                    }
                    File.Delete(m_strPath);
                }

                OpenForWrite();
                fWrite.WriteLine(m_strTitle);
                // The count is written back unchanged, because an update never adds or removes
                // rows.
                fWrite.WriteLine("Entries: " + iEntries.ToString());
                fWrite.WriteLine(m_strTableTitle);
                for (i = 0; i < iEntries; i++)
                {
                    aLine = sEachFunction[i].iID.ToString() + ";" + sEachFunction[i].strFName + ";" +
                        sEachFunction[i].iParameter.ToString() + ";" + sEachFunction[i].strParaNames + ";" +
                        sEachFunction[i].strFFormula + ";" + sEachFunction[i].strComment;
                    fWrite.WriteLine(aLine);
                }
                fWrite.Close();

                // Rebuffering re-reads the count and all rows, so the array matches exactly what
                // was written.
                if (BufferAllFunctions())
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch (System.IO.FileNotFoundException ex)
            {
                m_strError = ex.Message;
                ret = false;
            }
            catch (System.IO.IOException ex)
            {
                m_strError = ex.Message;
                ret = false;
            }
            catch (System.Exception ex)
            {
                m_strError = ex.Message;
                ret = false;
            }
            return ret;

        }

        /// <summary>
        /// get the number of entries from the CSV File
        /// </summary>
        /// <returns></returns>
        public int GetEntry()
        {
            // Returns -1 on any failure; on success it also stores the count in the iEntries
            // field.
            int iFunEntry = -1;
            string strEntry;
            string buffer;

            try
            {
                OpenForRead();
                buffer = "";
                // Reads forward until a line contains "Entries:"; a blank line also ends the loop,
                // and its empty text then fails to parse below. If the file ends first, ReadLine
                // returns null, the IndexOf call throws and the general catch returns -1.
                while ((buffer = fRead.ReadLine()) != "")
                {
                    //get the first non title line
                    if (buffer.IndexOf("Entries:") >= 0)
                    {
                        break;
                    }
                }
                // Worked example: "Entries: 3" leaves " 3", and Int16 parsing accepts the leading
                // space, so the count is 3.
                strEntry = buffer.Substring(buffer.IndexOf(":") + 1);
                iFunEntry = StringToInt(strEntry);
                fRead.Close();
            }
            catch (System.IO.FileNotFoundException FNFException)
            {
                m_strError = FNFException.Message;
                return -1;
            }
            catch (System.IO.IOException IOException)
            {
                m_strError = IOException.Message;
                return -1;
            }
            catch (System.Exception ex)
            {
                m_strError = ex.Message;
                return -1;
            }
            // Only a parse failure reaches here, with StringToInt having returned -1 and set
            // m_strError; the warning box shows that message, whereas the exception paths above
            // return -1 without a box.
            if (iFunEntry == -1)
            {
                MessageBox.Show(m_strError, Tips.m_strAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                return -1;
            }
            iEntries = iFunEntry;
            return iFunEntry;
        }

        /// <summary>
        ///  string to integer, -1 when the string is not a number
        /// </summary>
        /// <param name="strInt"></param>
        /// <returns></returns>
        public int StringToInt(string strInt)
        {
            // Parsing goes through Convert.ToInt16, so only -32768 to 32767 fit; "40000" overflows
            // and gives -1 just like "abc". A null string converts to 0 rather than failing.
            // Because -1 is also the error value, callers such as CheckInputID treat any value at
            // or below 0 as invalid.
            int iInt;
            iInt = 0;
            try
            {
                iInt = Convert.ToInt16(strInt);
            }
            catch (System.InvalidCastException ex)
            {
                iInt = -1;
                m_strError = "Format Error: '" + strInt + "'.\n" + ex.Message;
            }
            catch (System.FormatException ex)
            {
                iInt = -1;
                m_strError = "Format Error: '" + strInt + "'.\n" + ex.Message;
            }
            catch (System.OverflowException ex)
            {
                iInt = -1;
                m_strError = "Format Error: '" + strInt + "'.\n" + ex.Message;
            }
            return iInt;
        }

        /// <summary>
        /// add one line in the CSV file
        /// </summary>
        /// <returns></returns>
        public bool AddOneEntry()
        {
            // Rewrites the file with its count raised by one and the existing rows copied, but
            // does not add the new row; AddNewFunction appends it right after, so the two run in
            // that order.
            int iFunEntry = GetEntry();

            // A failed count read is treated as an empty file, giving a new count of 1.
            if (iFunEntry < 0)
            {
                iFunEntry = 0;
            }
            iFunEntry++;
            try
            {

                // Closed only if still open, since the copy and delete below need the file
                // released by this stream.
                if (m_fStream.CanRead || m_fStream.CanWrite)
                {
                    m_fStream.Close();
                }

                // The copy goes to a fixed name in the working directory; File.Copy does not
                // overwrite, so a leftover copy makes it throw IOException and the method returns
                // false before the original is deleted.
                File.Copy(m_strPath, "xFunctionsTemp.csv");
                // delete the original one
                File.Delete(m_strPath);
                OpenForWrite();
                StreamReader sr = File.OpenText("xFunctionsTemp.csv");

                fWrite.WriteLine(m_strTitle);
                fWrite.WriteLine("Entries: " + iFunEntry.ToString());
                fWrite.WriteLine(m_strTableTitle);
                // With a new count of 1 the old file has no rows to keep, so the copy loop is
                // skipped.
                if (iFunEntry > 1)
                {

                    string buffer = "";
                    while ((buffer = sr.ReadLine()) != "")
                    {
                        // Only lines whose first field parses to a positive ID are copied, which
                        // drops the old title, count and column header already rewritten above.
                        if (buffer.IndexOf(";") >= 0)
                        {
                            string strTemp = buffer.Remove(buffer.IndexOf(";"));
                            if (StringToInt(strTemp) > 0)
                            {
                                fWrite.WriteLine(buffer);
                            }
                        }
                        // EndOfStream ends the loop after the last line has been handled; a blank
                        // line ends it earlier through the loop condition.
                        if (sr.EndOfStream)
                        {
                            break;
                        }
                    }

                }
                fWrite.Close();
                sr.Close();
                //delete the tempprary file
                File.Delete("xFunctionsTemp.csv");
                return true;
            }
            catch (System.IO.FileNotFoundException ex)
            {
                m_strError = ex.Message;
                return false;
            }
            catch (System.IO.IOException ex)
            {
                m_strError = ex.Message;
                return false;
            }
            catch (System.Exception ex)
            {
                m_strError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// add new funcion
        /// </summary>
        /// <param name="iFunctionID"></param>
        /// <param name="strFunctionName"></param>
        /// <param name="iPara"></param>
        /// <param name="strParaNames"></param>
        /// <param name="strFunFormula"></param>
        /// <param name="strComment"></param>
        /// <returns></returns>
        public bool AddNewFunction(int iFunctionID, string strFunctionName,
            int iPara, string strParaNames, string strFunFormula, string strComment)
        {
            bool ret;
            // AddOneEntry must succeed first, since it raises the header count that
            // BufferAllFunctions later uses to size the array; the ID and name are not checked
            // here.
            if (!AddOneEntry())
            {
                return false;
            }

            strParaNames = DeleteChar(strParaNames);
            strFunFormula = DeleteChar(strFunFormula);

            if (strComment == "") strComment = "No Comment";
            // Builds one row in column order; for example, ID 4, "area", 2, "a,b", "a*b" and an
            // empty comment give "4;area;2;a,b;a*b;No Comment".
            string strTemp = iFunctionID.ToString() + ";" + strFunctionName + ";" +
                iPara.ToString() + ";" + strParaNames + ";" + strFunFormula + ";" + strComment;

            try
            {
                // The writer starts at byte 0 of the existing file, so seeking to the end is what
                // makes this an append instead of overwriting the header.
                OpenForWrite();
                fWrite.BaseStream.Seek(0, SeekOrigin.End);

                fWrite.WriteLine(strTemp);
                fWrite.Close();
                // Rebuffering reads the raised count and the new last row, so the array then
                // includes the new function.
                if (BufferAllFunctions())
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch (System.IO.FileNotFoundException ex)
            {
                m_strError = ex.Message;
                ret = false;
            }
            catch (System.IO.IOException ex)
            {
                m_strError = ex.Message;
                ret = false;
            }
            catch (System.Exception ex)
            {
                m_strError = ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// delete one function
        /// </summary>
        /// <param name="iFunctionID"></param>
        /// <returns></returns>
        public bool DeleteFunction(int iFunctionID)
        {
            // Works from the buffered array, not from the file, so it needs a prior
            // BufferAllFunctions.
            if (iEntries <= 0)
            {
                return false;
            }

            int i;
            string aLine;
            bool ret;

            try
            {

                // Deleted before rewriting for the same reason as in UpdateFunction: OpenForWrite
                // does not truncate an existing file.
                if (HasThisFile(m_strPath))
                {
                    if (m_fStream.CanWrite || m_fStream.CanRead)
                    {
                        m_fStream.Close();
                    }
                    File.Delete(m_strPath);
                }
                OpenForWrite();
                fWrite.WriteLine(m_strTitle);
                // The count assumes exactly one row matches; every row carrying that ID is left
                // out of the rewrite.
                fWrite.WriteLine("Entries: " + (iEntries - 1).ToString());
                fWrite.WriteLine(m_strTableTitle);
                for (i = 0; i < iEntries; i++)
                {
                    if (sEachFunction[i].iID != iFunctionID)
                    {
                        aLine = sEachFunction[i].iID.ToString() + ";" + sEachFunction[i].strFName + ";" +
                            sEachFunction[i].iParameter.ToString() + ";" + sEachFunction[i].strParaNames + ";" + sEachFunction[i].strFFormula
                            + ";" + sEachFunction[i].strComment;
                        fWrite.WriteLine(aLine);
                    }
                }
                fWrite.Close();
                // The result of rebuffering is not used, so the method returns true even when it
                // fails. Worked example: deleting the only function writes "Entries: 0"; GetEntry
                // sets iEntries to 0 and BufferAllFunctions returns false without resizing, so the
                // old array stays but lookups bounded by iEntries see no rows.
                BufferAllFunctions();
                ret = true;
            }
            catch (System.IO.FileNotFoundException ex)
            {
                m_strError = ex.Message;
                ret = false;
            }
            catch (System.IO.IOException ex)
            {
                m_strError = ex.Message;
                ret = false;
            }
            catch (System.Exception ex)
            {
                m_strError = ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// check the legal file format
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public static bool IsFunctionFile(string strFileName)
        {
            // bDataLine starts true, so a file with only header lines passes; it turns false at
            // the first line that is neither a title, the column header, a valid row nor a valid
            // count line.
            bool bFileName, bTableTitle, bDataLine;
            bFileName = bTableTitle = false;
            bDataLine = true;
            FileStream fStream;
            StreamReader frRead;

            string strLine;

            try
            {
                // Opens its own read-only stream, separate from m_fStream, so it checks any file
                // without touching an instance's state.
                fStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read);
                frRead = new StreamReader(fStream);
                strLine = frRead.ReadLine();
                // Reading stops at the end of the file or at the first blank line; lines after a
                // blank line are not examined.
                while (strLine != null && strLine != "")
                {
                    // title:
                    if (strLine == m_strTitle || strLine == m_strTitle2)
                    {
                        // Either title form is accepted; matching is exact, so a title line with
                        // extra spaces is judged as a data line and fails.
                        bFileName = true;
                        strLine = frRead.ReadLine();
                        continue;
                    }
                    if (strLine == m_strTableTitle)
                    {
                        bTableTitle = true;
                        strLine = frRead.ReadLine();
                        continue;
                    }
                    if (IsFunctionFileLine(strLine) == false)
                    {
                        bDataLine = false;
                        break;
                    }
                    // EndOfStream after a valid line ends the loop without another ReadLine.
                    if (frRead.EndOfStream) break;
                    strLine = frRead.ReadLine();
                }

                frRead.Close();
                fStream.Close();
                // All three conditions must hold: the title was seen, the column header was seen,
                // and no line was rejected; the error text is set only when this test fails.
                if (bFileName)
                {
                    if (bTableTitle)
                    {
                        if (bDataLine)
                        {
                            return true;
                        }
                    }
                }
                strError = "'" + strFileName + "' is not a file of self-defined functions.";
                return false;
            }
            catch (System.IO.FileNotFoundException ex)
            {
                strError = ex.Message;
                return false;
            }
            catch (System.IO.IOException ex)
            {
                strError = ex.Message;
                return false;
            }
            catch (System.Exception ex)
            {
                strError = ex.Message;
                return false;
            }
        }

        /// <summary>
        ///  string to integer
        /// </summary>
        /// <param name="strInt"></param>
        /// <returns></returns>
        public static int ToInt(string strInt)
        {
            // Same conversion as StringToInt, but static and writing its message to the static
            // strError, which IsFunctionFile and its helpers report through.
            int iInt;
            iInt = 0;
            try
            {
                iInt = Convert.ToInt16(strInt);
            }
            catch (System.InvalidCastException ex)
            {
                iInt = -1;
                strError = "Format Error: '" + strInt + "'.\n" + ex.Message;
            }
            catch (System.FormatException ex)
            {
                iInt = -1;
                strError = "Format Error: '" + strInt + "'.\n" + ex.Message;
            }
            catch (System.OverflowException ex)
            {
                iInt = -1;
                strError = "Format Error: '" + strInt + "'.\n" + ex.Message;
            }
            return iInt;

        }

        /// <summary>
        /// check if the file id legal
        /// </summary>
        /// <param name="strLine"></param>
        /// <returns></returns>
        public static bool IsFunctionFileEntry(string strLine)
        {
            string strEntry;
            int iEntry;

            // Worked example: "Entries: 4" leaves " 4", which parses to 4 and passes; "Entries: x"
            // or a line without ':' fails. Zero is accepted here, unlike for a row ID.
            if (strLine.IndexOf(":") >= 0)
            {
                strEntry = strLine.Substring(strLine.IndexOf(":") + 1);
            }
            else
            {
                return false;
            }
            iEntry = ToInt(strEntry);
            if (iEntry < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// check if the line in the file is legal
        /// </summary>
        /// <param name="strLine"></param>
        /// <returns></returns>
        public static bool IsFunctionFileLine(string strLine)
        {
            // Any line containing "Entries" is judged only by the count rule, even a data row
            // whose name or comment holds that word.
            if (strLine.IndexOf("Entries") >= 0)
            {
                return IsFunctionFileEntry(strLine);
            }
            string strSplit;

            if (strLine.IndexOf(";") < 0)
            {
                return false;
            }

            int i;
            int iCount;

            iCount = 0;
            // Counts every ';', and a row must have exactly five; "3;area;2;a,b;a*b;rect" passes,
            // while a comment containing a ';' makes six and fails.
            for (i = 0; i < strLine.Length; i++)
            {
                if (strLine[i] == ';')
                {
                    iCount++;
                }
            }
            if (iCount != 5)
            {
                return false;
            }

            // "ID;Name;NumberOfPara;Parameters;Function;Comment";
            strSplit = strLine.Substring(0, strLine.IndexOf(";"));
            int iFunID;
            iFunID = ToInt(strSplit);
            // The ID must be a positive Int16, so "0", "-2" or "ID" fail.
            if (iFunID <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// open file for read
        /// </summary>
        /// <returns></returns>
        public bool OpenForRead()
        {
            try
            {
                // m_fStream must already be assigned, as LoadFile does; a null stream makes this
                // access throw and the general catch returns false. A closed stream reports false
                // for both properties, so Close runs only when it is open.
                if (m_fStream.CanWrite || m_fStream.CanRead)
                {
                    m_fStream.Close();
                }
                // OpenOrCreate means a missing file is created empty rather than reported, and
                // reads then find no lines.
                m_fStream = new FileStream(m_strPath, FileMode.OpenOrCreate, FileAccess.Read);
                fRead = new StreamReader(m_fStream);
                return true;
            }
            catch (System.IO.FileNotFoundException ex)
            {
                m_strError = ex.Message;
                return false;
            }
            catch (System.IO.IOException ex)
            {
                m_strError = ex.Message;
                return false;
            }
            catch (System.Exception ex)
            {
                m_strError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// check if all inputs are legal,
        /// setup the caculator to see if the formula is caculable
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strName"></param>
        /// <param name="strNuOfPar"></param>
        /// <param name="strPaNames"></param>
        /// <param name="strFormu"></param>
        /// <param name="strComment"></param>
        /// <returns></returns>
        public bool CheckInput(string strID, string strName, string strNuOfPar, string strPaNames,
            string strFormu, string strComment, bool isUpdate)
        {
            // The ID is checked only when adding, since an update keeps its ID, and the name check
            // relaxes its reserved and already-used tests on update. Checks run in field order and
            // stop at the first failure, whose message is left in m_strError.
            if (!isUpdate && !CheckInputID(strID))
            {
                m_eSynErLocation = eSynErLocation.FunctionID;
                return false;
            }

            // check Function Name
            if (!CheckInputName(strName, isUpdate))
            {
                m_eSynErLocation = eSynErLocation.FunctionName;
                return false;
            }

            if (!CheckInputNuOfPa(strNuOfPar))
            {
                m_eSynErLocation = eSynErLocation.NumberOfPa;
                return false;
            }

            // strID is passed so the name-clash test can skip the function being edited.
            // CheckInputNuOfPa has already rejected a non-positive count, so the early return in
            // CheckInputPaNames for that case, which sets no message, is not reached from here.
            if (!CheckInputPaNames(strNuOfPar, strPaNames, strID))
            {
                m_eSynErLocation = eSynErLocation.PaNames;
                return false;
            }

            // Runs after the name check, so the names placed into regex patterns contain only
            // letters.
            if (!CheckInputFormula(strPaNames, strFormu))
            {
                m_eSynErLocation = eSynErLocation.FFormula;
                return false;
            }

            if (!CheckInputComment(strComment))
            {
                m_eSynErLocation = eSynErLocation.Comment;
                return false;
            }

            return true;
        }

        /// <summary>
        /// check Function ID:
        /// must be a number, must be unique
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public bool CheckInputID(string strInput)
        {
            int iID;

            // For example, "0", "-3", "x" and values above 32767 all come back as -1 or 0 and are
            // rejected as not positive.
            iID = StringToInt(strInput);
            if (iID <= 0)
            {
                m_strError = "The function ID must be a positive intege.";
                return false;
            }

            // Uniqueness is checked against the buffered array, so the file must have been loaded
            // for existing IDs to be found.
            if (HasThisFunctionID(strInput))
            {
                m_strError = "The function ID has been used.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// check the Function name:
        ///  cannot be empty
        ///  cannot be reserved
        ///  must be unique
        /// </summary>
        /// <param name="strInput"></param>
        /// <param name="IsUpdate"></param>
        /// <returns></returns>
        public bool CheckInputName(string strInput, bool IsUpdate)
        {
            if (strInput == "")
            {
                m_strError = "The name of function can not be empty.";
                return false;
            }


            // On update the reserved and already-used tests are skipped, so keeping the current
            // name passes; the letter and "Pi" rules apply in both cases.
            if (IsReservedFun(strInput) && !IsUpdate)
            {
                m_strError = "The name of function is reserved.";
                return false;
            }

            if (HasThisFunction(strInput) && !IsUpdate)
            {
                m_strError = "The name of function has been used.";
                return false;
            }

            // Only ASCII letters pass, so digits, '_' and accented letters are rejected.
            if (HasNonLetter(strInput))
            {
                m_strError = "Only letters are allowed to be used for a function name.";
                return false;
            }

            // cannot contain “Pi”
            if (strInput.IndexOf("Pi") >= 0)
            {
                // The test is case-sensitive: "Pipe" is rejected while "pipe" or "PI" pass.
                m_strError = "Function name can not ccontain 'Pi'. ";
                return false;
            }

            return true;
        }

        /// <summary>
        ///  check paremeter numbers:
        ///  a positive intege
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public bool CheckInputNuOfPa(string strInput)
        {
            if (strInput == "")
            {
                m_strError = "The number of parameters can not be empty.";
                return false;
            }
            // Any text that StringToInt cannot turn into a positive Int16 fails, for example "0",
            // "2.5" or "40000".
            int iNuOfPa = StringToInt(strInput);
            if (iNuOfPa <= 0)
            {
                m_strError = "The number of parameters must be a positive intege.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// check parameter names:
        ///   number of ","
        ///   chars must be leters or ","
        ///   Pa names can not be empty
        ///   Pa names must be unique
        ///   Pa names cannot confict the function name
        ///   legal number of ','
        /// </summary>
        /// <param name="strNuOfPa"></param>
        /// <param name="strNames"></param>
        /// <returns></returns>
        public bool CheckInputPaNames(string strNuOfPa, string strNames, string strID)
        {
            // Spaces and line breaks are removed first, so in the later steps only ',' separates
            // names, and "a, b" is treated as "a,b".
            strNames = DeleteChar(strNames);

            char[] delimiterChars = { ',', ' ', '\n', '\r' };

            int iNuOfPa;
            int i;
            int iCount;
            char cTemp;
            iNuOfPa = StringToInt(strNuOfPa);
            if (iNuOfPa < 1)
            {
                return false;
            }
            iCount = 0;
            for (i = 0; i < strNames.Length; i++)
            {
                if (strNames[i] == ',')
                {
                    iCount++;
                }
            }
            // Worked example: a count of 3 needs exactly two commas; "a,b,c" passes, "a,b" reports
            // "Missing 1 parameter names." and "a,b,c,d" reports too many.
            if (iCount > iNuOfPa - 1)
            {
                m_strError = "Too many ',' in the parameter names.";
                return false;
            }
            if (iCount < iNuOfPa - 1)
            {
                m_strError = "Missing " + (iNuOfPa - 1 - iCount).ToString() + " parameter names.";
                return false;
            }
            for (i = 0; i < strNames.Length; i++)
            {
                cTemp = strNames[i];
                if (IsLetter(cTemp) == false && cTemp != ',' && cTemp != ' ' && cTemp != '\r' && cTemp != '\n')
                {
                    m_strError = "Illegal charactor found in the names of paremeters.";
                    return false;
                }
            }

            // With the comma count already matched, an empty piece means a name is missing, as in
            // "a,,b" for three parameters.
            string[] split = strNames.Split(delimiterChars);
            for (i = 0; i < split.Length; i++)
            {
                if (split[i] == "")
                {
                    m_strError = "Missing content for parameter names.";
                    return false;
                }
            }

            // Compares every pair; the comparison is case-sensitive, so "a" and "A" count as
            // different names.
            for (i = 0; i < split.Length - 1; i++)
            {
                for (int k = i + 1; k < split.Length; k++)
                {
                    if (split[i] == split[k])
                    {
                        m_strError = "Parameter name: '" + split[i] + "' has been used.";
                        return false;
                    }
                }
            }

            string strPaName;
            for (i = 0; i < split.Length; i++)
            {
                strPaName = split[i];
                // No name may appear inside any other buffered function's name; for example, "ar"
                // is rejected while a function "area" exists under another ID. The row whose ID
                // equals strID is skipped, so an edited function may use parameters contained in
                // its own name.
                for (int j = 0; j < iEntries; j++)
                {
                    if (sEachFunction[j].iID != StringToInt(strID) && sEachFunction[j].strFName.IndexOf(strPaName) >= 0)
                    {
                        m_strError = "Parameter name: '" + strPaName + "' is found in the name of function: '" + sEachFunction[j].strFName +
                            ". \nPlease use another word for this parameter.";
                        return false;
                    }
                }

            }
            if (split.Length < iNuOfPa)
            {
                m_strError = "Not enough parameter names.";
                return false;
            }

            if (split.Length > iNuOfPa)
            {
                m_strError = "Too many parameter names.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// check if the input is a leter
        /// </summary>
        /// <param name="cTemp"></param>
        /// <returns></returns>
        public bool IsLetter(char cTemp)
        {
            // Only ASCII letters count; 'é' or '1' return false.
            if ((cTemp <= 'z' && cTemp >= 'a') || (cTemp <= 'Z' && cTemp >= 'A'))
            {
                return true;   // Yes, it is a letter.
            }
            else
            {
                return false;  // No, it is not a letter.
            }
        }

        /// <summary>
        /// check the syntax of the formula, after replacing the parameters with 1,
        /// to see if the formula is calcuable.
        /// </summary>
        /// <param name="strNames"></param>
        /// <param name="strFormu"></param>
        /// <returns></returns>
        public bool CheckInputFormula(string strNames, string strFormu)
        {
            if (strFormu == "")
            {
                m_strError = "Formula can not be empty.";
                return false;
            }
            // Whitespace is removed from both texts in the same way as before saving, so the check
            // sees the stored form.
            strNames = DeleteChar(strNames);
            strFormu = DeleteChar(strFormu);

            char[] delimiterChars = { ',', ' ', '\n', '\r' };

            string[] split = strNames.Split(delimiterChars);

            // replace all the parameters with 1
            string strTest = strFormu;
            // Each parameter must occur as a whole word and is then replaced by "1"; for example,
            // names "a,b" with formula "a*b+2" become "1*1+2", while a formula using only "ab"
            // fails for "a" because \b does not match inside "ab".
            for (int i = 0; i < split.Length; i++)
            {
                // An empty piece, which comes from empty names, is skipped rather than turned into
                // a pattern.
                if (split[i] == "") continue;
                if (!Regex.IsMatch(strFormu, @"\b" + split[i] + @"\b"))
                {
                    m_strError = "Error in Formula.\nParameter: '" + split[i] + "' not in used.";
                    return false;
                }
                else
                {
                    strTest = Regex.Replace(strTest, @"\b" + split[i] + @"\b", "1");
                }
            }

            // The substituted text, with 1 in place of every parameter, goes to XCalculator's
            // syntax check, and its m_strErrorSyn message is copied on failure.
            XCalculator cfTemp = new XCalculator(strTest);
            strTest = cfTemp.IgnoreSpaceEnter(strTest);
            if (!cfTemp.NoSyntaxError(strTest))
            {
                m_strError = cfTemp.m_strErrorSyn;
                return false;
            }
            return true;
        }

        /// <summary>
        /// the comment is the last field of its line in the CSV file:
        ///  cannot contain ';' or a line break
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public bool CheckInputComment(string strInput)
        {
            // A ';' would add a sixth separator that IsFunctionFileLine rejects, and a line break
            // would split the row across lines; an empty comment passes and is saved as "No
            // Comment".
            if (strInput.IndexOfAny(new char[] { ';', '\r', '\n' }) >= 0)
            {
                m_strError = "The comment can not contain ';' or line breaks.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// check if input has non letter
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public bool HasNonLetter(string strInput)
        {
            bool ret;
            int i;
            char cByte;

            ret = false;
            for (i = 0; i < strInput.Length; i++)
            {
                cByte = strInput[i];
                // Uses the same ASCII ranges as IsLetter; an empty string returns false, and
                // CheckInputName rejects empty names before calling this.
                if (cByte < 'A' || (cByte > 'Z' && cByte < 'a') || cByte > 'z')
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// open file for write
        /// </summary>
        /// <returns></returns>
        public bool OpenForWrite()
        {
            try
            {
                if (m_fStream.CanWrite || m_fStream.CanRead)
                {
                    m_fStream.Close();
                }
                // OpenOrCreate with write access keeps the existing bytes and starts writing at
                // the beginning, so callers either delete the file first (UpdateFunction,
                // DeleteFunction, AddOneEntry) or seek to the end (AddNewFunction).
                m_fStream = new FileStream(m_strPath, FileMode.OpenOrCreate, FileAccess.Write);
                fWrite = new StreamWriter(m_fStream);
                return true;
            }
            catch (System.IO.FileNotFoundException ex)
            {
                m_strError = ex.Message;
                return false;
            }
            catch (System.IO.IOException ex)
            {
                m_strError = ex.Message;
                return false;
            }
            catch (System.Exception ex)
            {
                m_strError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// delete “enter”,"space" in the string
        /// </summary>
        /// <param name="strTemp"></param>
        /// <returns></returns>
        public string DeleteChar(string strTemp)
        {
            string strResult = "";
            int i;

            // Removes only '\r', '\n' and ' ', so tabs and other whitespace stay; for example, "a,
            // b\r\n" becomes "a,b".
            for (i = 0; i < strTemp.Length; i++)
            {
                if (strTemp[i] == '\r' || strTemp[i] == '\n' || strTemp[i] == ' ')
                {
                    continue;
                }
                strResult += strTemp[i];
            }
            return strResult;
        }

        /// <summary>
        /// check if the function ID is used,
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public bool HasThisFunctionID(string strID)
        {
            bool ret;
            ret = false;
            for (int i = 0; i < iEntries; i++)
            {
                // strID is parsed again on every pass; text that does not parse gives -1, which
                // matches no stored ID, since buffered rows hold positive IDs or the default 0.
                if (sEachFunction[i].iID == StringToInt(strID))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// check if reserved
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public bool IsReservedFun(string strName)
        {
            bool ret;
            ret = false;
            for (int i = 0; i < XCalculator.m_strReserved.Length; i++)
            {
                // Exact, case-sensitive match against XCalculator.m_strReserved, so a differently
                // cased spelling is not treated as reserved here.
                if (strName == XCalculator.m_strReserved[i])
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// check if the function name is used,
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public bool HasThisFunction(string strName)
        {
            bool ret;
            ret = false;
            for (int i = 0; i < iEntries; i++)
            {
                // Exact, case-sensitive comparison over the first iEntries buffered rows, so
                // "Area" and "area" count as different names.
                if (sEachFunction[i].strFName == strName)
                {
                    ret = true;
                    break;
                }
            }
            return ret;

        }
    }
}
