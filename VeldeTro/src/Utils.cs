/*
 * Collects static helpers for number and hex string parsing, grid and list layout, INI file access
 * through kernel32, and work with the transmitter through ModbusController and ModbusDriver.
 * IsNumeric decides whether ConvertToDouble parses a string, and ConvertToDouble in turn feeds
 * ConvertToFloat and the unit conversion in the CSV upload. On the transmitter side, a code is
 * built from a string read from the device and used to log in; the device can be committed and
 * reset and then logged in again, its clock can be set with a hand-built Modbus write frame, and
 * configuration lines can be uploaded from CSV files that may include other files. The grid
 * helpers pass exceptions to LorsaTro with the calling form, while the parsing helpers catch them
 * and return a fixed fallback. The static include_level carries the CSV include depth across
 * recursive calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;

namespace VeldeTro
{
    /// <summary>
    /// Static members only; include_level, excel_time_base and mdays are public static fields that
    /// every caller shares and can change.
    /// </summary>
    static class Utils
    {
        /// <summary>
        /// Win32 INI reader used by GetEntry; strings are marshalled as ANSI, and the return value
        /// is the number of characters copied into lpReturnedString, not counting the terminating
        /// null.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(String lpAppName,
        String lpKeyName,
        String lpDefault,
        StringBuilder lpReturnedString,
        int nSize,
        String lpFileName);

        /// <summary>
        /// Win32 INI writer used by SetEntry; it returns nonzero on success and zero on failure.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern int WritePrivateProfileString(String lpAppName,
        String lpKeyName,
        String lpString,
        String lpFileName);

        //****************************************************************** ConvertToBits
        /// <summary>
        ///  Wandelt einen uint32 Wert in einen String im 2er System um
        /// </summary>
        /// <param name="dwValue">Wert</param>
        /// <returns>String im 2er System</returns>
        //***********************************
        public static string ConvertToBits( UInt32 dwValue )
        {
            try
            {
                // The mask starts at bit 31, so bits are emitted most significant first; it moves
                // one place right after each step.
                uint dwMask = (uint)0x1 << 31;
                string strValue = "";

                for ( int iPos = 0; iPos < 32; iPos++ )
                {
                    if ( ( dwValue & dwMask ) != 0 )
                    {
                        strValue = strValue + "1";
                    }
                    else
                    {
                        strValue = strValue + "0";
                    }
                    dwMask = dwMask >> 1;
                    // A space follows every fourth bit (iPos 3, 7, ..., 31), giving eight groups
                    // of four with a trailing space, e.g. 5 becomes '0000 0000 0000 0000 0000 0000
                    // 0000 0101 '.
                    if ( ( iPos & 0x3 ) == 3 )
                    {
                        strValue = strValue + " ";
                    }
                }

                return strValue;
            }
            catch ( Exception er )
            {
                string strErrorMessage = er.Message;
            }
            // Only reached if the loop throws; the fallback is a fixed placeholder and not a bit
            // pattern.
            return "????????";
        }

        //****************************************************************** ConvertToDouble
        /// <summary>
        /// Wandelt einen String in double, anhand der im Betriebssystem eingestellten Komma- oder Punkt-Position 
        /// ('.' wird immer als Komma und ',' wird immer als Punkt interpretiert)
        /// </summary>
        /// <param name="strValue">String numerisch, der in double gewandelt werden soll</param>
        /// <returns></returns>
        //***********************************
        public static double ConvertToDouble( string strValue )
        {
            try
            {
                // Only strings that IsNumeric classes as TypeDouble or TypeInt are parsed; TypeHex
                // and TypeUnknown results, null and empty strings included, fall through to the 0
                // result.
                if ( ( IsNumeric( strValue ) == enStringType.TypeDouble ) || ( IsNumeric( strValue ) == enStringType.TypeInt ) )
                {
                    string cDecimalSep = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

                    if ( cDecimalSep.Equals( "," ) )
                    {
                        strValue = strValue.Replace( ".", cDecimalSep );
                    }
                    else if ( cDecimalSep.Equals( "." ) )
                    {
                        strValue = strValue.Replace( ",", cDecimalSep );
                    }
                    else
                    {
                        // For any other separator, both '.' and ',' are turned into that
                        // separator.
                        strValue = strValue.Replace( ",", cDecimalSep );
                        strValue = strValue.Replace( ".", cDecimalSep );
                    }
                    // Exponent forms that IsNumeric accepts, such as '1E5', parse here as 100000.
                    return Convert.ToDouble( strValue );
                }
            }
            catch ( Exception er )
            {
                string errorString = er.Message;
            }
            // Non-numeric input and parse failures both end here with 0, the same value the text
            // '0' gives.
            return 0.0f;
        }

        //****************************************************************** ConvertToFloat
        /// <summary>
        /// Wandelt einen String in float
        /// </summary>
        /// <param name="strValue">String numerisch, der in float gewandelt werden soll</param>
        /// <returns></returns>
        //***********************************
        public static float ConvertToFloat( string strValue )
        {
            try
            {
                // Goes through ConvertToDouble, so the separator handling and the 0 fallback apply
                // here too.
                double value = ConvertToDouble( strValue );
                // Values outside the float range are clamped to Single.MaxValue or
                // Single.MinValue, so the cast below never produces infinity from a finite double.
                if ( value > 3.402823466e+38 ) return Single.MaxValue;
                if ( value < -3.402823466e+38 ) return Single.MinValue;
                return ( float )value;
            }
            catch ( Exception er )
            {
                string errorString = er.Message;
            }
            return 0.0f;
        }

        //****************************************************************** DateISO
        /// <summary>
        /// Gibt Datum und Zeit im ISO Format zurück.
        /// </summary>
        /// <returns>YEAR-MONTH-DAY Hour:minutes:seconds</returns>
        //***********************************
        public static string DateISO( bool time_ms )
        {
            // Local time is used in both branches.
            DateTime now = DateTime.Now;
            string result;
            if ( time_ms )
            {
                // Ticks are 100 ns units, so dividing the difference by 10000 gives the whole
                // milliseconds elapsed since excel_time_base, with any fraction truncated.
                result = ( (now.Ticks - excel_time_base.Ticks) / 10000 ).ToString();
            }
            else
            {
                // Builds 'yyyy-MM-dd HH:mm:ss' by hand from zero-padded fields, e.g. 9:05:03 is
                // written '09:05:03'; TimeStampToStr produces the same layout.
                result = now.Year.ToString( "0000" ) + "-" + now.Month.ToString( "00" ) + "-" + now.Day.ToString( "00" ) + " "
                    + now.Hour.ToString( "00" ) + ":" + now.Minute.ToString( "00" ) + ":" + now.Second.ToString( "00" );
            }
            return result;
        }


        //****************************************************************** DataGridViewAdaptCols
        /// <summary>
        /// Passt DataGridView Spaltenbreiten an die Breite des GridCiews an
        /// </summary>
        /// <param name="grdGrid">DataGridView, das angepasst werden soll</param>
        //***********************************
        public static void DataGridViewAdaptCols( DataGridView grdGrid, Form frmCallingForm )
        {
            try
            {
                int iGridWidth = grdGrid.Width;
                int iColCalc = 0;
                int iColWidth = 0;
                int iCols = 0;
                int iColCount = grdGrid.Columns.Count;

                // Only visible columns are counted when working out each column's share of the
                // width.
                for ( int iCol = 0; iCol < iColCount; iCol++ )
                {
                    if ( grdGrid.Columns[iCol].Visible )
                    {
                        iCols++;
                    }
                }

                if ( iCols > 0 )
                {
                    // The share is an integer and the remainder goes to the last column, e.g.
                    // width 500 with 3 visible columns gives 166, 166 and 500 - 2*166 = 168.
                    iColCalc = iGridWidth / iCols;

                    // Every column except the last, hidden ones included, gets the share; the last
                    // column gets the width minus (iCols - 1) shares whether or not it is visible.
                    for ( int iCol = 0; iCol < iColCount - 1; iCol++ )
                    {
                        iColWidth += iColCalc;
                        grdGrid.Columns[iCol].Width = iColCalc;
                    }
                    // iColCount - 1 is a valid index here because at least one visible column
                    // exists.
                    grdGrid.Columns[iColCount - 1].Width = iGridWidth - ( ( iCols - 1 ) * iColCalc );
                }
            }
            catch ( Exception er )
            {
                // Exceptions from the arithmetic or from column access go to LorsaTro with the
                // calling form and the method returns normally; the other grid helpers below
                // handle errors the same way.
                new LorsaTro( er, frmCallingForm );
            }
        }

        //****************************************************************** DataGridViewAdaptHeight
        /// <summary>
        /// Passt die Höhe des DataGridViews anhand der übergebenen Anzahl an Zeilen an
        /// </summary>
        /// <param name="grdGrid">das angepasst werden soll</param>
        /// <param name="iNumRows">Anzahl an Zeilen</param>
        //***********************************
        public static void DataGridViewAdaptHeight( DataGridView grdGrid, int iNumRows, Form frmCallingForm )
        {
            try
            {
                Size szGrid = new Size();
                szGrid = grdGrid.Size;
                // The header height is used as the height of every row, plus one more for the
                // header itself, less two pixels; e.g. 5 rows with a 22-pixel header give 6*22-2 =
                // 130. Only the height changes and the width is kept.
                szGrid.Height = ( ( iNumRows + 1 ) * grdGrid.ColumnHeadersHeight ) - 2;
                grdGrid.Size = szGrid;
            }
            catch ( Exception er )
            {
                new LorsaTro( er, frmCallingForm );
            }
        }

        //****************************************************************** DataGridViewAdaptRows
        /// <summary>
        /// Passt die Zeilenhöhe des DataGridViews an die Größe des Grids an
        /// </summary>
        /// <param name="grdGrid">das angepasst werden soll</param>
        //***********************************
        public static void DataGridViewAdaptRows( DataGridView grdGrid, Form frmCallingForm )
        {
            try
            {
                int iGridHeight = grdGrid.Height;
                int iRowsCount = grdGrid.Rows.Count;
                for ( int iRow = 0; iRow < grdGrid.Rows.Count; iRow++ )
                {
                    // Integer division gives each row an equal share and drops the remainder, e.g.
                    // height 100 with 3 rows gives 33 each; with no rows the loop body never runs,
                    // so no division by zero occurs.
                    grdGrid.Rows[iRow].Height = iGridHeight / iRowsCount;
                }
            }
            catch ( Exception er )
            {
                new LorsaTro( er, frmCallingForm );
            }
        }

        //****************************************************************** DataGridViewClear
        /// <summary>
        /// Löscht DataGridView
        /// </summary>
        /// <param name="grdGrid">Grid, das geleert werden soll</param>
        /// <param name="bRemoveRows">True, dann werden alle Reihen gelöscht (Achtung, die Reihenanzahl ist danach 0), ansonsten werden die Inhalte der Zellen gelöscht</param>
        //***********************************
        public static void DataGridViewClear( DataGridView grdGrid, bool bRemoveRows, Form frmCallingForm )
        {
            try
            {
                if ( bRemoveRows )
                {
                    // Removes the rows themselves; the other branch keeps every row and sets each
                    // cell's Value to null.
                    grdGrid.Rows.Clear();
                }
                else
                {
                    for ( int iRow = 0; iRow < grdGrid.Rows.Count; iRow++ )
                    {
                        for ( int iCol = 0; iCol < grdGrid.Rows[iRow].Cells.Count; iCol++ )
                        {
                            grdGrid.Rows[iRow].Cells[iCol].Value = null;
                        }
                    }
                }
            }
            catch ( Exception er )
            {
                new LorsaTro( er, frmCallingForm );
            }
        }

        //****************************************************************** DataGridViewClearColumn
        public static void DataGridViewClearColumn( DataGridView grdGrid, int iColumn, Form frmCallingForm )
        {
            try
            {
                for ( int iRow = 0; iRow < grdGrid.Rows.Count; iRow++ )
                {
                    // Writes an empty string, where DataGridViewClear writes null; an iColumn
                    // outside the row's cells throws and is passed to LorsaTro.
                    grdGrid.Rows[iRow].Cells[iColumn].Value = "";
                }
            }
            catch ( Exception er )
            {
                new LorsaTro( er, frmCallingForm );
            }
        }

        //****************************************************************** DataGridViewGetRowString
        /// <summary>
        /// Liefert die Zeile als String zurück
        /// </summary>
        /// <param name="grdGrid">GridView</param>
        /// <param name="iRow">Zeile</param>
        /// <param name="strSeparator">Trennzeichen</param>
        /// <returns>String mit Zeile</returns>
        //***********************************
        public static string DataGridViewGetRowString( DataGridView grdGrid, int iRow, string strSeparator, Form frmCallingForm )
        {
            try
            {
                String strRowString = "";
                // Only cells whose exact runtime type is DataGridViewTextBoxCell or
                // DataGridViewComboBoxCell are joined, so other cell types and subclasses of these
                // two add nothing. Fields are always joined with ';', and a null value gives an
                // empty field.
                foreach ( DataGridViewCell tempCell in grdGrid.Rows[iRow].Cells )
                {
                    if ( tempCell.GetType() == typeof( DataGridViewTextBoxCell ) || ( tempCell.GetType() == typeof( DataGridViewComboBoxCell ) ) )
                    {
                        if ( tempCell.Value == null )
                        {
                            strRowString = strRowString + ";";
                        }
                        else
                        {
                            strRowString = strRowString + tempCell.Value.ToString() + ";";
                        }
                    }
                }

                // Drops the trailing ';', e.g. cells 'a', null and 'b' give 'a;;b'. If no cell
                // matched, the string is empty, Substring gets a length of -1 and throws, the
                // catch reports it, and the method returns an empty string.
                return strRowString.Substring( 0, strRowString.Length - 1 );
            }
            catch ( Exception er )
            {
                new LorsaTro( er, frmCallingForm );
            }
            return "";
        }

        //****************************************************************** DataGridViewSetHeadline
        /// <summary>
        /// setzt die Spaltenköpfe des DatagridViews (Spaltenanzahl muss aber schon stimmen)
        /// </summary>
        /// <param name="grdGrid">GridView</param>
        /// <param name="strHeadline">Kopfzeile in Form "Spaltenkopf_1;Spaltenkopf_2;...;Spaltenkopf_n"</param>
        //***********************************
        public static void DataGridViewSetHeadline( DataGridView grdGrid, string strHeadline, Form frmCallingForm )
        {
            try
            {
                String[] strarHeadline = strHeadline.Split( ';' );
                // A headline with more entries than the grid has columns leaves the grid unchanged
                // and returns; fewer entries update only the leading columns.
                if ( strarHeadline.Length > grdGrid.Columns.Count )
                {
                    String tag = grdGrid.Tag.ToString();
                    return;
                }
                for ( int i = 0; i < strarHeadline.Length; i++ )
                {
                    // The entry '#' hides its column and leaves its header text as it was, so
                    // 'Time;#;Value' shows two headers over three columns.
                    if ( !strarHeadline[i].Equals( "#" ) )
                    {
                        grdGrid.Columns[i].HeaderText = strarHeadline[i];
                    }
                    else
                    {
                        grdGrid.Columns[i].Visible = false;
                    }

                    // Each listed column is unfrozen and set to size by its cells; afterwards
                    // DataGridViewAdaptCols spreads the grid width over the visible columns.
                    grdGrid.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    grdGrid.Columns[i].Frozen = false;
                }
                DataGridViewAdaptCols( grdGrid, frmCallingForm );
            }
            catch ( Exception er )
            {
                new LorsaTro( er, frmCallingForm );
            }
        }

        //******************************************************************
        public static void DataGridViewUncheckAll( DataGridView grdGrid, Form frmCallingForm )
        {
            try
            {
                for ( int iRow = 0; iRow < grdGrid.Rows.Count; iRow++ )
                {
                    for ( int iCol = 0; iCol < grdGrid.Rows[iRow].Cells.Count; iCol++ )
                    {
                        if ( grdGrid.Rows[iRow].Cells[iCol].GetType() == typeof( DataGridViewCheckBoxCell ) )
                        {
                            // The cast requires every check box cell to hold a bool; an exception
                            // ends the loop and is passed to LorsaTro.
                            if ( (bool)grdGrid.Rows[iRow].Cells[iCol].Value )
                            {
                                grdGrid.Rows[iRow].Cells[iCol].Value = false;
                            }
                        }
                    }
                }
            }
            catch ( Exception er )
            {
                new LorsaTro( er, frmCallingForm );
            }
        }

        //******************************************************************
        public static void DataGridViewCheckAll( DataGridView grdGrid, Form frmCallingForm )
        {
            try
            {
                for ( int iRow = 0; iRow < grdGrid.Rows.Count; iRow++ )
                {
                    for ( int iCol = 0; iCol < grdGrid.Rows[iRow].Cells.Count; iCol++ )
                    {
                        if ( grdGrid.Rows[iRow].Cells[iCol].GetType() == typeof( DataGridViewCheckBoxCell ) )
                        {
                            // A cell is written only when it is not already true; the value is
                            // read back and set a second time if it still reads false. As in
                            // DataGridViewUncheckAll, a value that is not a bool throws and ends
                            // the loop.
                            if ( !(bool)grdGrid.Rows[iRow].Cells[iCol].Value )
                            {
                                grdGrid.Rows[iRow].Cells[iCol].Value = true;
                                if ( !(bool)grdGrid.Rows[iRow].Cells[iCol].Value )
                                {
                                    grdGrid.Rows[iRow].Cells[iCol].Value = true;
                                }
                            }
                        }
                    }
                }

            }
            catch ( Exception er )
            {
                new LorsaTro( er, frmCallingForm );
            }
        }

        //****************************************************************** ComboBoxFill
        /// <summary>
        /// Füllt die ComboBox mit den durch ';' getrennten Einträgen aus strContent und wählt den ersten Eintrag aus.
        /// </summary>
        /// <param name="cboCombo">Die Combobox, bei der die Items aktualisiert werden sollen</param>
        //***********************************
        public static void ComboBoxFill( ComboBox cboCombo, string strContent, Form frmCallingForm )
        {
            try
            {
                cboCombo.Items.Clear();
                // Split always yields at least one entry, so an empty strContent adds one empty
                // item, and the check below always selects index 0.
                string[] Tags = strContent.Split( ';' );
                for ( int I = 0; I < Tags.Length; I++ )
                {
                    cboCombo.Items.Add( Tags[I] );
                }
                if ( Tags.Length > 0 )
                {
                    cboCombo.SelectedIndex = 0;
                }
            }
            catch ( Exception er )
            {
                new LorsaTro( er, frmCallingForm );
            }
        }

        //******************************************************************
        public static void ListViewSetHeadline( ListView lvwList, string strHeadline, Form frmCallingForm )
        {
            try
            {
                // Clears the items but not the existing columns, so a second call appends a second
                // set of headers.
                lvwList.Items.Clear();
                String[] strarHeadline = strHeadline.Split( ';' );
                for ( int i = 0; i < strarHeadline.Length; i++ )
                {
                    lvwList.Columns.Add( strarHeadline[i] );
                }
            }
            catch ( Exception er )
            {
                new LorsaTro( er, frmCallingForm );
            }
        }

        //****************************************************************** IsHexString
        /// <summary>
        /// Prüft, ob der Sring Hexadezimal ist
        /// </summary>
        /// <param name="strString">Wert</param>
        /// <returns>Gibt true zurück, wenn der String hexadezimal ist</returns>
        //***********************************
        public static bool IsHexString( string strString )
        {
            bool bisHexType = true;
            // 'X' is accepted anywhere in the string, not only as part of a '0x' prefix, so '0x1F'
            // and 'FX1' both pass; signs, spaces and '.' fail.
            string strHexRange = "0123456789ABCDEFX";

            try
            {
                // A null string makes Equals throw and the catch returns false; an empty string
                // returns false directly.
                if ( strString.Equals( null ) || strString.Equals( "" ) ) return false;

                // Upper-casing lets the lowercase letters a-f and x match the range.
                strString = strString.ToUpper();

                foreach ( char c in strString )
                {
                    // Stops at the first character outside the range, so the result stays true
                    // only if every character is in it.
                    if ( !strHexRange.Contains( c.ToString() ) )
                    {
                        bisHexType = false;
                        break;
                    }
                }
            }
            catch ( Exception er )
            {
                string strErrorMessage = er.Message;
                return false;
            }
            return bisHexType;
        }

        //****************************************************************** ConvertHexStringToUint32
        /// <summary>
        /// Konvertiert eine Hex-String in numerischen wert
        /// </summary>
        /// <param name="str">String</param>
        /// <param name="result">Wert in Zielformat</param>
        /// <returns>true, wenn OK</returns>
        //***********************************
        public static bool ConvertHexStringToUint32( string str, out UInt32 result )
        {
            // Hexadezimale Prefix-Kennung abschneiden
            result = 0;
            try
            {
                // The prefix check ignores case, so '0x1A' and '0X1A' both reach the parser as
                // '1A'.
                if ( str.ToUpper().StartsWith( "0X" ) )
                {
                    str = str.Substring( 2 );
                }

                // Parses base 16 into a UInt32; text that is not hex, is above 0xFFFFFFFF or is
                // null throws, and the catch returns false with result left at 0.
                result = Convert.ToUInt32( str, 16 );
                return true;
            }
            catch
            {
                return false;
            }
        }


        //****************************************************************** IsNumeric
        /// <summary>
        /// Prüft, ob string numeric ist, sprich ob es aus Ziffern, '-', '+', '.', 'E' (für expontenieller Ausdruck) zusammengesetzt ist
        /// </summary>
        /// <param name="strString">String, der geprüft werden soll ob er numeric ist</param>
        /// <returns>Gibt das erkannte Format zurück</returns>
        //***********************************
        public static enStringType IsNumeric( string strString )
        {
            // Classifies the string one character at a time; the type moves from TypeUnknown to
            // TypeInt and then to TypeDouble or TypeHex, and any character outside the three sets
            // ends the scan with TypeUnknown.
            enStringType StringType = enStringType.TypeUnknown;
            string strHexRange = "ABCDEFX";
            string strIntRange = "0123456789+-";
            // The sets are tested in the order int, double, hex, so 'E' always counts as an
            // exponent marker and never as a hex digit; the hex set in effect holds A-D, F and X.
            string strDoubleRange = ".E";

            // Set by '+', '-' or '.'; once it is set, a hex letter that follows a double gives
            // TypeUnknown instead of TypeHex.
            bool bRangeSwitched = false;
            try
            {
                // Wenn der String eine Null-Reference oder leer ist, dann wird TypeUnknown zurückgegeben
                if ( strString.Equals( null ) || strString.Equals( "" ) ) return StringType;

                // Wert dessen Kommaposition je nach durch das Betriebsystem eingestellter Komma oder Punkt abgeändert werden sollen
                strString = strString.ToUpper();

                // Commas count as decimal points and spaces are dropped before the scan, so '1,5'
                // is classed like '1.5' and '1 000' like '1000'.
                strString = strString.Replace( ",", "." );
                strString = strString.Replace( " ", "" );
                foreach ( char c in strString )
                {
                    if ( strIntRange.Contains( c.ToString() ) )
                    {
                        if ( ( c == '+' ) || ( c == '-' ) )
                        {
                            bRangeSwitched = true;
                        }

                        // Digits and signs never change an earlier Hex or Double result; they only
                        // set TypeInt when the type is still TypeUnknown or TypeInt.
                        switch ( StringType )
                        {
                            case enStringType.TypeHex:
                            case enStringType.TypeDouble:
                                break;
                            default:
                                StringType = enStringType.TypeInt;
                                break;
                        }
                    }
                    else
                    {
                        if ( strDoubleRange.Contains( c.ToString() ) )
                        {
                            // After a hex letter, 'E' ends the scan with TypeHex (e.g. 'AE'),
                            // while '.' ends it with TypeUnknown.
                            if ( StringType == enStringType.TypeHex )
                            {
                                if ( c == 'E' ) break;
                                StringType = enStringType.TypeUnknown;
                                bRangeSwitched = true;
                                break;
                            }
                            else
                            {
                                if ( c == '.' )
                                {
                                    bRangeSwitched = true;
                                }
                                // 'E' or '.' after digits gives TypeDouble, and later digits keep
                                // it, e.g. '1E5' and '3.14' are both TypeDouble.
                                StringType = enStringType.TypeDouble;
                            }
                        }
                        else
                        {
                            if ( strHexRange.Contains( c.ToString() ) )
                            {
                                // A hex letter after a double gives TypeUnknown if a sign or '.'
                                // was seen, e.g. '-1EA'; otherwise, e.g. '1EA', the 'E' is taken
                                // as part of a hex number and the result is TypeHex. Both cases
                                // stop the scan.
                                if ( StringType == enStringType.TypeDouble )
                                {
                                    if ( bRangeSwitched )
                                    {
                                        StringType = enStringType.TypeUnknown;
                                        break;
                                    }
                                    else
                                    {
                                        StringType = enStringType.TypeHex;
                                        break;
                                    }
                                }
                                else
                                {
                                    // A hex letter after TypeUnknown, TypeInt or TypeHex gives
                                    // TypeHex, e.g. '0X1A' is read as Int, Hex, Hex, Hex.
                                    StringType = enStringType.TypeHex;
                                }
                            }
                            else
                            {
                                // Any other character, such as 'G' or '/', ends the scan with
                                // TypeUnknown.
                                StringType = enStringType.TypeUnknown;
                                break;
                            }
                        }
                    }
                }
                if ( strString.StartsWith( "0X" ) )
                {
                    strString = strString.Substring( 2 );
                }
                return StringType;
            }
            catch ( Exception er )
            {
                string strErrorMessage = er.Message;
            }
            return enStringType.TypeUnknown;
        }

        //****************************************************************** Buf2HexStr
        /// <summary>
        /// Macht aus einem Byte-Array einen Hex-String
        /// </summary>
        /// <param name="bBuffer">Byte Array</param>
        /// <returns>String</returns>
        //***********************************
        public static String Buf2HexStr( byte[] bBuffer )
        {
            try
            {
                string strRetVal = "";
                // BitConverter gives uppercase pairs joined by '-', e.g. {0x01, 0xAB} gives
                // '01-AB', which becomes '01 AB' here; an empty array gives an empty string.
                strRetVal = BitConverter.ToString( bBuffer );
                strRetVal = strRetVal.Replace( '-', ' ' );
                return strRetVal;
            }
            catch ( Exception er )
            {
                // A null buffer makes BitConverter throw, which leads to the empty-string result.
                string strErrorMessage = er.Message;
            }
            return "";
        }

        //****************************************************************** Buf2HexStr
        /// <summary>
        /// Macht aus einem Byte-Array mit spezifischer Länge einen Hex-String
        /// </summary>
        /// <param name="bBuffer">Byte Array</param>
        /// <param name="buflen">Länge des Byte Arrays</param>
        /// <returns>String</returns>
        //***********************************
        public static String Buf2HexStr( byte[] bBuffer, int buflen )
        {
            try
            {
                string strRetVal = "";
                StringBuilder strBuilder = new StringBuilder();
                // Stops at the shorter of the array and buflen, so a buflen past the end does not
                // throw and a zero or negative buflen gives an empty string. Unlike the other
                // overload, every byte is followed by a space, e.g. '01 AB '.
                for ( int i = 0; ( i < bBuffer.Length ) && ( i < buflen ); i++ )
                {
                    strBuilder.Append( bBuffer[i].ToString( "X2" ) + " " );
                }
                strRetVal = strBuilder.ToString();
                return strRetVal;
            }
            catch ( Exception er )
            {
                string strErrorMessage = er.Message;
            }
            return "";
        }

        //****************************************************************** SearchControls
        /// <summary>
        /// Sucht gezielt nach bestimmten Controls in der Form
        /// </summary>
        /// <param name="oControl"></param>
        /// <param name="strSearchForControl">Name des Control, das gesucht werden soll, z.B. Label</param>
        /// <param name="cFound">Liste der Gefundene Objekte als Controls</param>
        //***********************************
        public static void SearchControls( Control oControl, string strSearchForControl, List<Control> cFound, Form frmCallingForm )
        {
            try
            {
                // Walks the control tree depth first and adds a match before searching inside it,
                // so results come in parent-then-child order and are appended to the caller's
                // list. The test is an exact match on the runtime type's short name, so 'Label'
                // does not find types derived from Label.
                for ( int iCounter = 0; iCounter < oControl.Controls.Count; iCounter++ )
                {
                    String strType = oControl.Controls[iCounter].GetType().Name;
                    if ( strType.Equals( strSearchForControl ) )
                    {
                        cFound.Add( oControl.Controls[iCounter] );
                    }
                    // Recurses into every child, matched or not, so controls nested inside
                    // containers are found too.
                    SearchControls( oControl.Controls[iCounter], strSearchForControl, cFound, frmCallingForm );
                }
            }
            catch ( Exception er )
            {
                new LorsaTro( er, frmCallingForm );
            }
        }

        //****************************************************************** GetEntry
        /// <summary>
        /// Liest den Wert aus einer INI-Datei aus
        /// </summary>
        /// <param name="strFileName">INI-File</param>
        /// <param name="strSection">INI-Section</param>
        /// <param name="strSectionEntry">INI-Entry</param>
        /// <returns>Wert als String</returns>
        //***********************************
        public static string GetEntry( string strFileName, string strSection, string strSectionEntry )
        {
            try
            {
                // A 32000-character buffer is passed with its capacity as the size limit, so
                // longer values are cut to fit.
                StringBuilder strBuilder = new StringBuilder( 32000 );
                string strDefault = "";
                int iBytes = GetPrivateProfileString( strSection, strSectionEntry, strDefault, strBuilder, strBuilder.Capacity, strFileName );
                // The call returns the number of characters copied, so a missing key (which falls
                // back to the empty default) and a key with an empty value both give ''.
                if ( iBytes > 0 )
                {
                    return strBuilder.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch ( Exception er )
            {
                string strErrorMessage = er.Message;
            }
            return "";
        }

        //****************************************************************** SetEntry
        /// <summary>
        /// Setzt einen Wert in einer INI-Datei
        /// </summary>
        /// <param name="strFileName">INI-Datei</param>
        /// <param name="strSection">INI-Section</param>
        /// <param name="strSectionEntry">INI-Entry</param>
        /// <param name="strValue">Wert</param>
        //***********************************
        public static void SetEntry( string strFileName, string strSection, string strSectionEntry, string strValue )
        {
            try
            {
                // Writes through to the named file at once; the Win32 result is not read.
                WritePrivateProfileString( strSection, strSectionEntry, strValue, strFileName );
            }
            catch ( Exception er )
            {
                string strErrorMessage = er.Message;
            }
        }
        //**************************************************
        // Log in to the transmitter with a code derived from its serial number,
        // depending on the role of the current user
        //**************************************************
        public static bool doLORVILIALogin()
        {
            try
            {
                enComState enCom;
                string strLORVILIACode = "";
                String strSerNo = "";
                UInt32 dw;
                // Both retry loops below allow four attempts in total: the first counts down with
                // --retries >= 0, the second with retries-- > 0, and each stops after the fourth
                // failure.
                int retries = 3;

                // The role picks the register the code is written to; roles 0 and below need no
                // login and succeed at once.
                if ( MainWindow.roleId == 4 )
                {
                    dw = 0x6002;
                }
                else if ( MainWindow.roleId >= 2 )
                {
                    dw = 0x6000;
                }
                else if ( MainWindow.roleId == 1 )
                {
                    dw = 0x6004;
                }
                else
                {
                    return true;
                }

                // with some failing reads
                do
                {
                    // Reads the string that becomes strSerNo; each failed read waits 100 ms and
                    // advances the progress animation by the same amount. If all four reads fail,
                    // the method returns false without writing anything.
                    enCom = ModbusController.SendGetValue( 0x606C, 32, "1", "STRING", "", out strSerNo, null );

                    if ( enCom != enComState.ComOK )
                    {
                        System.Threading.Thread.Sleep( 100 );
                        csfProgressAnimation.progressIncrement( 100 );
                    }
                } while ( ( enCom != enComState.ComOK ) && ( --retries >= 0 ) );

                if ( enCom != enComState.ComOK )
                {
                    return false;
                }

                // The code is computed for the same role that chose dw, so the address and the
                // code always belong to the same role.
                strLORVILIACode = LORVILIALoginCode( strSerNo, MainWindow.roleId );

                retries = 3;
                do
                {
                    // Writes the code to the role's address, waiting 25 ms between failed
                    // attempts; only the result of the last attempt decides the return value.
                    enCom = ModbusController.SendSetString( ( ushort )dw, strLORVILIACode, 4, false );

                    if ( enCom != enComState.ComOK )
                    {
                        System.Threading.Thread.Sleep( 25 );
                        csfProgressAnimation.progressIncrement( 25 );
                    }
                } while ( ( enCom != enComState.ComOK ) && ( retries-- > 0 ) );

                if ( enCom == enComState.ComOK )
                {
                    return true;
                }
                return false;
            }
            catch ( Exception er )
            {
                // Any exception counts as a failed login; the message is neither shown nor logged.
                string er_text = er.Message;
                return false;
            }
        }

        //**************************************************
        // The login code of a role for a serial number: up to four of its digits
        // times the role's multiplier (also shown by the passcode calculator)
        //**************************************************
        public static string LORVILIALoginCode( string strSerNo, int roleId )
        {
            int iLen;
            UInt32 time_sec, per_sec, user_key;

            // The multiplier stays 1 for role 0 and below; roles 2, 3 and above 4 share one
            // multiplier, matching the address choice in doLORVILIALogin.
            user_key = 0x00000001;
            if ( roleId == 4 )
            {
                user_key = 0xDEAD;
            }
            else if ( roleId >= 2 )
            {
                user_key = 0xFFF1;
            }
            else if ( roleId == 1 )
            {
                user_key = 0x26F5;
            }

            // Characters outside printable ASCII 0x20-0x7F are first turned into '?', and then
            // every '?' (including ones already in the input) and every space is removed.
            for ( int i = 0; i < strSerNo.Length; i++ )
            {
                if ( ( strSerNo[i] < 0x20 ) || ( strSerNo[i] > 0x7F ) )
                {
                    // Strings are immutable, so the text is rebuilt for each replaced character;
                    // its length does not change, so the loop index stays valid.
                    char[] chars = strSerNo.ToCharArray();
                    chars[i] = '?';
                    strSerNo = new string( chars );
                }
            }
            strSerNo = strSerNo.Replace( "?", "" );
            strSerNo = strSerNo.Replace( " ", "" );

            iLen = 0;
            time_sec = 0;
            per_sec = 1;
            // Scans from the right, skips non-digits, and builds a number from up to four digits
            // with their place values; e.g. 'AB1234500' drops the two trailing zeros and takes 5,
            // 4, 3, 2, giving 2345, while '12A34' gives 1234. A serial with no usable digit gives
            // 0.
            for ( int i = strSerNo.Length - 1; i >= 0; i-- )
            {
                if ( strSerNo[i] >= '0' && strSerNo[i] <= '9' )
                {
                    // A '0' is skipped only before the first counted digit; later zeros count,
                    // e.g. '1020' gives 102.
                    if ( ( iLen == 0 ) && ( strSerNo[i] == '0' ) )
                    {
                    }
                    else
                    {
                        time_sec += ( ( uint )strSerNo[i] - '0' ) * per_sec;
                        iLen++;
                        per_sec *= 10;
                        if ( iLen >= 4 )
                        {
                            break;
                        }
                    }
                }
            }
            // At most four digits keep time_sec below 10000, so the product with any of these
            // multipliers stays within UInt32.
            time_sec *= user_key;

            // Role 1 gets the last four decimal digits, zero padded; other roles get the low 16
            // bits as four uppercase hex digits, e.g. role 0 with 2345 gives '0929'.
            if ( roleId == 1 )
            {
                time_sec = time_sec % 10000;
                return time_sec.ToString( "D4" );
            }
            else
            {
                time_sec = time_sec & 0xFFFF;
                return time_sec.ToString( "X4" );
            }
        }

        //**************************************************
        // send commit and reset to the transmitter, then reconnect, log in again
        // and reload the firmware dependent settings
        //**************************************************
        public static bool CommitAndReset()
        {
            // ModbusController.in_Reset is set here and cleared just before the final return; the
            // progress animation starts with a total of 2000.
            ModbusController.in_Reset = true;
            csfProgressAnimation.progressStart( Language.textReset, 2000, false );
            // Writes 0 to address 0x6006, waits 15 x 200 ms = 3 s while stepping the progress bar,
            // then writes 0 to 0x6008; the results of both writes are not checked.
            ModbusController.SendSetValue( 0x6006, 0x00000000, true );
            for ( int i = 0; i < 15; i++ )
            {
                System.Threading.Thread.Sleep( 200 );
                csfProgressAnimation.progressIncrement( 200 );
            }
            ModbusController.SendSetValue( 0x6008, 0x00000000, true );
            // Over a network link the socket is reopened with a timeout argument of 6000; if that
            // fails, a warning is shown, the animation stops, the driver disconnects and the
            // method still returns true. Without a network link, a further 3 x 200 ms wait
            // follows.
            if ( frmConnection.network_connection )
            {
                if ( frmConnection.ReConnectSocket( true, 6000 ) != enComState.ComOK )
                {
                    MessageBox.Show( "Could not reconnect network connection to transmitter.\n\rPlease reconnect manually.", "Connection failed", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    csfProgressAnimation.progressStop();
                    ModbusDriver.Disconnect( false );
                    return true;
                }
            }
            else
            {
                for ( int i = 15; i < 18; i++ )
                {
                    System.Threading.Thread.Sleep( 200 );
                    csfProgressAnimation.progressIncrement( 200 );
                }
            }

            // Logs in again after the restart and then rereads the firmware revision, unit
            // conversion and min/max registers, so later code sees the values of the restarted
            // device; the login result is not checked.
            doLORVILIALogin();

            ModbusController.LookupFWRevision( null );
            Units.ReadFWUnitConversionRegs( null );
            Units.ReadFWMinMaxRegs( null );

            // MainAdaptToRHE runs only when Program.command is zero.
            if ( Program.command == 0x000 )
            {
                // reload LORVILIA configuration - set flags
                MainWindow.main_instance.MainAdaptToRHE();
            }

            csfProgressAnimation.progressStop();
            ModbusController.in_Reset = false;
            return true;
        }

        //**************************************************
        // conversion utils 
        //**************************************************
        public struct tm
        {
            /// <summary>
            /// Broken-down time filled by __localtime_from_sec: tm_mon runs 1-12, tm_mday 1-31,
            /// tm_year holds the full year, and tm_wday counts modulo 7 with day 0 of the count set
            /// to 2.
            /// </summary>
            public byte tm_sec;   /* seconds */
            public byte tm_min;   /* minutes */
            public byte tm_hour;  /* hours */
            public byte tm_mday;  /* day of the month */
            public byte tm_mon;   /* month */
            public ushort tm_year;  /* year */
            public byte tm_wday;  /* day of the week */
        }

        /// <summary>
        /// Base point for the millisecond count in DateISO.
        /// </summary>
        public static DateTime excel_time_base = new DateTime( 1899, 12, 30, 0, 0, 0 );

        /// <summary>
        /// Splits a second count into the time of day and then counts whole days forward from the
        /// start of year 1980; e.g. 0 gives year 1980, month 1, day 1, 00:00:00 with tm_wday 2, and
        /// 2678400 (31 days) gives year 1980, month 2, day 1.
        /// </summary>
        public static void __localtime_from_sec( out tm lt_out, UInt32 sec )
        {
            tm lt = new tm();
            lt.tm_sec = ( byte )( sec % 60 );
            sec /= 60;
            lt.tm_min = ( byte )( sec % 60 );
            sec /= 60;
            lt.tm_hour = ( byte )( sec % 24 );
            sec /= 24;
            // The weekday comes from the day count with an offset of 2, so day 0 has tm_wday 2.
            lt.tm_wday = ( byte )( (sec + 2) % 7 );
            // Turning the 0-based day count into a 1-based day number lets the loops below stop
            // with sec as the day of the year and then as the day of the month.
            sec += 1;

            lt.tm_year = ( ushort )0;
            for (; ; )
            {
                // Every year whose offset from 1980 is divisible by 4 is given 366 days; offset 0,
                // year 1980 itself, is one of them.
                if ( ( lt.tm_year & 3 ) == 0 )
                {
                    if ( sec <= 366 )
                        break;
                    sec -= 366;
                    lt.tm_year++;
                }
                else
                {
                    if ( sec <= 365 )
                        break;
                    sec -= 365;
                    lt.tm_year++;
                }
            }
            lt.tm_year += 1980;

            lt.tm_mon = 0;
            for (; ; )
            {
                // n is the month's length from mdays, plus one for February when the full year is
                // divisible by 4; the loop stops once the remaining days fit in the month.
                byte n = mdays[lt.tm_mon];
                if ( ( lt.tm_mon == 1 ) && ( ( lt.tm_year & 3 ) == 0 ) )
                    n++;
                if ( sec <= n )
                    break;
                sec -= n;
                lt.tm_mon++;
            }
            // tm_mon is 0-based inside the loop and is made 1-based here.
            lt.tm_mon++;

            lt.tm_mday = ( byte )sec;

            lt_out = lt;
        }

        /// <summary>
        /// Days per month in a common year, indexed by 0-based month; __localtime_from_sec adds the
        /// leap day itself.
        /// </summary>
        public static byte[] mdays = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        /// <summary>
        /// Formats a second count through __localtime_from_sec in the same 'yyyy-MM-dd HH:mm:ss'
        /// layout as DateISO.
        /// </summary>
        public static void TimeStampToStr( UInt32 time, out string timeStr )
        {
            string timeString;
            tm lt = new tm();
            __localtime_from_sec( out lt, time );

            // Every field is zero padded, e.g. hour 9 and minute 5 give '09:05'.
            timeString = lt.tm_year.ToString( "0000" ) + "-" + lt.tm_mon.ToString( "00" ) + "-" + lt.tm_mday.ToString( "00" ) + " "
                + lt.tm_hour.ToString( "00" ) + ":" + lt.tm_min.ToString( "00" ) + ":" + lt.tm_sec.ToString( "00" );

            timeStr = timeString;
        }

        //**************************************************
        // set the date and time in the transmitter
        //**************************************************
        public static enComState SetDateTime()
        {
            try
            {
                enComState enCom = enComState.ComFail;
                // Seven 32-bit values are written, which makes count*2 = 14 16-bit registers and
                // count*4 = 28 data bytes in the header below.
                UInt16 count = 7;
                int retries = 4;
                // 37 bytes hold the 7-byte header, the 28 data bytes and two trailing bytes that
                // are set to zero.
                byte[] buf = new byte[37];
                int len = 8;

                // The driver stays locked for the whole exchange, including the reply check, and
                // is unlocked before the normal return.
                ModbusDriver.Lock();
                while ( retries > 0 )
                {
                    // The frame is rebuilt on every attempt from a fresh reading of the clock, so
                    // a retry sends the time of that attempt.
                    DateTime now = System.DateTime.Now;

                    // Header: device address, function code 0x10 (write multiple registers), start
                    // address 0x60B0 as high and low byte, register count as high and low byte,
                    // then the data byte count.
                    buf[0] = ModbusController.Address;
                    buf[1] = 0x10;
                    buf[2] = 0x60;
                    buf[3] = 0xB0;
                    buf[4] = 0x00;
                    buf[5] = ( byte )( count * 2 );
                    buf[6] = ( byte )( count * 4 );

                    UInt32 val;
                    // Each value goes out as four bytes, most significant first, in the order
                    // hour, minute, second, daylight saving flag, year, month, day; e.g. minute 45
                    // becomes 00 00 00 2D.
                    val = ( UInt32 )now.Hour;
                    buf[7] = ( byte )( ( val >> 24 ) & 0xFF );
                    buf[8] = ( byte )( ( val >> 16 ) & 0xFF );
                    buf[9] = ( byte )( ( val >> 8 ) & 0xFF );
                    buf[10] = ( byte )( ( val >> 0 ) & 0xFF );

                    val = ( UInt32 )now.Minute;
                    buf[11] = ( byte )( ( val >> 24 ) & 0xFF );
                    buf[12] = ( byte )( ( val >> 16 ) & 0xFF );
                    buf[13] = ( byte )( ( val >> 8 ) & 0xFF );
                    buf[14] = ( byte )( ( val >> 0 ) & 0xFF );

                    val = ( UInt32 )now.Second;
                    buf[15] = ( byte )( ( val >> 24 ) & 0xFF );
                    buf[16] = ( byte )( ( val >> 16 ) & 0xFF );
                    buf[17] = ( byte )( ( val >> 8 ) & 0xFF );
                    buf[18] = ( byte )( ( val >> 0 ) & 0xFF );

                    // The flag is 1 while local time is in daylight saving time and 0 otherwise.
                    if ( now.IsDaylightSavingTime() )
                    {
                        val = 1;
                    }
                    else
                    {
                        val = 0;
                    }
                    buf[19] = ( byte )( ( val >> 24 ) & 0xFF );
                    buf[20] = ( byte )( ( val >> 16 ) & 0xFF );
                    buf[21] = ( byte )( ( val >> 8 ) & 0xFF );
                    buf[22] = ( byte )( ( val >> 0 ) & 0xFF );

                    val = ( UInt32 )now.Year;
                    buf[23] = ( byte )( ( val >> 24 ) & 0xFF );
                    buf[24] = ( byte )( ( val >> 16 ) & 0xFF );
                    buf[25] = ( byte )( ( val >> 8 ) & 0xFF );
                    buf[26] = ( byte )( ( val >> 0 ) & 0xFF );

                    val = ( UInt32 )now.Month;
                    buf[27] = ( byte )( ( val >> 24 ) & 0xFF );
                    buf[28] = ( byte )( ( val >> 16 ) & 0xFF );
                    buf[29] = ( byte )( ( val >> 8 ) & 0xFF );
                    buf[30] = ( byte )( ( val >> 0 ) & 0xFF );

                    val = ( UInt32 )now.Day;
                    buf[31] = ( byte )( ( val >> 24 ) & 0xFF );
                    buf[32] = ( byte )( ( val >> 16 ) & 0xFF );
                    buf[33] = ( byte )( ( val >> 8 ) & 0xFF );
                    buf[34] = ( byte )( ( val >> 0 ) & 0xFF );

                    buf[35] = 0x00;
                    buf[36] = 0x00;

                    // Up to four sends; ComOK or ComFailError ends the loop at once, and any other
                    // result leads to another attempt.
                    enCom = ModbusDriver.Send( buf, len, true );
                    retries--;
                    if ( ( enCom == enComState.ComOK ) || ( enCom == enComState.ComFailError ) )
                    {
                        retries = 0;
                    }
                }
                // A send reported as OK counts only if the reply CRC was good and the reply's
                // first six bytes echo the address, function, start address and register count; on
                // a mismatch Statistic_CRC is incremented and ComFail is returned.
                if ( enCom == enComState.ComOK )
                {
                    enCom = enComState.ComFail;

                    byte[] rx_buf = ModbusDriver.com_rx_buf;
                    if ( ( ModbusDriver.com_crc_ok == true ) &&
                        ( rx_buf[0] == buf[0] ) && ( rx_buf[1] == buf[1] ) &&
                        ( rx_buf[2] == buf[2] ) && ( rx_buf[3] == buf[3] ) &&
                        ( rx_buf[4] == buf[4] ) && ( rx_buf[5] == buf[5] ) )
                    {
                        enCom = enComState.ComOK;
                    }
                    else
                    {
                        ModbusDriver.Statistic_CRC++;
                    }
                }

                ModbusDriver.Unlock();
                return enCom;
            }
            catch ( Exception er )
            {
                new LorsaTro( er, null );
                return enComState.ComFail;
            }
        }

        //**************************************************
        // load configuration from a CSV file and upload it to the transmitter
        //**************************************************
        public static int include_level = 0;
        /// <summary>
        /// Reads a ';'-separated file line by line and uploads each accepted key and value through
        /// frmConfigureData.UploadItem; include lines recurse into other files. include_level,
        /// shared by every call, limits the nesting and lets only the outermost call log the
        /// summary. The returned counts cover the file and everything it includes, and the first
        /// non-OK result stops the loop and is returned.
        /// </summary>
        public static enComState LoadCSVDirectly( string strFile, bool forced, out int items_found, out int items_missing )
        {
            enComState enCom = enComState.ComOK;
            bool com_fail = false;
            bool switch_state = false;
            bool show_switch_error = false;
            bool sim_alarm_set = false;
            items_found = 0;
            items_missing = 0;

            try
            {
                // The file is decoded with code page 1252.
                using ( StreamReader sr = new StreamReader( strFile, Encoding.GetEncoding( 1252 ) ) )
                {
                    String line;
                    String[] strValues;
                    int unit_convert_failed = 0;
                    bool not_forced = false;
                    // Every call, nested ones included, logs in first; the result of the login is
                    // not checked.
                    doLORVILIALogin();

                    Logger.WriteDebug( "Begin Upload CSV File" );
                    while ( ( line = sr.ReadLine() ) != null )
                    {
                        // Lines are split on ';' with no quoting, so every ';' starts a new field.
                        strValues = line.Split( ';' );
                        if ( strValues.Length > 0 )
                        {
                            // 'force' and 'noforce' lines switch not_forced on and off for the
                            // lines after them in this file only; an included file starts with it
                            // off. While it is on, identity items and R/WF items are uploaded too.
                            if ( strValues[0].ToLower().Equals( "force" ) )
                            {
                                not_forced = true;
                                continue;
                            }
                            else if ( strValues[0].ToLower().Equals( "noforce" ) )
                            {
                                not_forced = false;
                                continue;
                            }
                            else if ( strValues.Length > 1 )
                            {
                                if ( strValues[0].ToLower().Equals( "include" ) )
                                {
                                    if ( strValues.Length >= 2 )
                                    {
                                        string new_file;
                                        // include_level rises before the depth check and falls
                                        // again after the nested call returns, so it counts the
                                        // files open above the current one.
                                        include_level++;
                                        // More than 5 nested includes skip the include line with a
                                        // message. The level is then decremented again before the
                                        // line is skipped.
                                        if ( include_level > 5 )
                                        {
                                            // This include line is skipped after the message, and
                                            // reading continues with the next line.
                                            MessageBox.Show( "Include level exceeded during configuration merge!", "Merge of Configurations", MessageBoxButtons.OK, MessageBoxIcon.Information );
                                            include_level--;
                                            continue;
                                        }
                                        // A name starting with '\' or with ':' as its second
                                        // character is used as it stands; any other name is joined
                                        // to strFile's directory up to its last backslash. Without
                                        // a backslash idx becomes 1, so the first two characters
                                        // of strFile are kept, e.g. 'C:a.csv' gives 'C:' plus the
                                        // name. A name shorter than two characters makes this
                                        // check throw, which ends the load through the catch.
                                        if ( strValues[1][0] == '\\' || strValues[1][1] == ':' )
                                        {
                                            new_file = strValues[1];
                                        }
                                        else
                                        {
                                            int idx = strFile.LastIndexOf( '\\' );
                                            if ( idx < 0 )
                                            {
                                                idx = 1;
                                            }
                                            new_file = strFile.Substring( 0, idx + 1 ) + strValues[1];
                                        }
                                        int include_found;
                                        int include_missing;
                                        // The nested call gets this call's forced argument; its
                                        // counts are added only when it returns ComOK, and any
                                        // other result stops this loop.
                                        enCom = LoadCSVDirectly( new_file, forced, out include_found, out include_missing );
                                        include_level--;
                                        if ( enCom != enComState.ComOK )
                                        {
                                            break;
                                        }
                                        items_found += include_found;
                                        items_missing += include_missing;
                                    }
                                    continue;
                                }

                                // old file format without this column
                                if ( ( strValues.Length > 9 ) && ( strValues[9].ToUpper().Equals( "LORVILIA4X" ) ) && ( !ModbusController.is_RHE4X ) )
                                {
                                    // not valid for this transmitter type
                                    continue;
                                }
                                // Column 9 can restrict a line: 'LORVILIA4X' lines apply only when
                                // is_RHE4X is set, and 'LORVILIA2X' lines only when is_RHE2X is
                                // set and is_RHE4X is not; lines without that column pass.
                                if ( ( strValues.Length > 9 ) && ( strValues[9].ToUpper().Equals( "LORVILIA2X" ) ) && ( !ModbusController.is_RHE2X || ModbusController.is_RHE4X ) )
                                {
                                    // not valid for this transmitter type
                                    continue;
                                }
                                // A line needs at least nine fields, although only the first three
                                // are read from the file.
                                if ( strValues.Length < 9 )
                                {
                                    // not valid item
                                    continue;
                                }

                                string lorvilia_key, lorvilia_name, lorvilia_value;
                                // Field 0 is the key, field 1 the name that the skip checks test,
                                // and field 2 the value that is uploaded.
                                lorvilia_name = strValues[1];
                                lorvilia_value = strValues[2];
                                lorvilia_key = strValues[0];

                                // don't upload those items - they are considered read-only
                                if ( lorvilia_name.Equals( "ServicePassword" ) )
                                    continue;
                                if ( lorvilia_name.Equals( "FactoryPassword" ) )
                                    continue;
                                if ( lorvilia_name.Equals( "TotalRun Time" ) )
                                    continue;
                                if ( lorvilia_name.Equals( "Service Time" ) )
                                    continue;

                                // Unless a 'force' line is in effect, identity and presence items
                                // are skipped and keep their current values in the device.
                                if ( !not_forced )
                                {
                                    if ( lorvilia_name.Equals( "Electronic Serial Number" ) ||
                                         lorvilia_name.Equals( "Electronic Serial Number" ) ||
                                         lorvilia_name.Equals( "Electronic Part Number + Revision" ) ||
                                         lorvilia_name.Equals( "VolDensPresent" ) ||
                                         lorvilia_name.Equals( "CurrOutPresent" ) ||
                                         lorvilia_name.Equals( "DigOutPresent" ) ||
                                         lorvilia_name.Equals( "PressurePresent" ) ||
                                         lorvilia_name.Equals( "RS485Present" ) ||
                                         lorvilia_name.Equals( "AssurancePresent" ) ||
                                         lorvilia_name.Equals( "HARTPresent" ) ||
                                         lorvilia_name.Equals( "Mac_Address_0_3" ) ||
                                         lorvilia_name.Equals( "Mac_Address_4_5" ) ||
                                         lorvilia_name.Equals( "APIDnsPresent" ) )
                                    {
                                        continue;
                                    }
                                }

                                // 'Name' lines are never uploaded, whatever 'force' says.
                                if ( lorvilia_name.Equals( "Name" ) )
                                    continue;

                                // upload 2x registers only to a 2X transmitter
                                if ( !( ModbusController.is_RHE2X && !ModbusController.is_RHE4X ) && ( lorvilia_key.StartsWith( "LORVILIA2X" ) ) )
                                    continue;

                                // upload 4x registers only to a 4X transmitter
                                if ( ( !ModbusController.is_RHE4X ) && ( lorvilia_key.StartsWith( "LORVILIA4X" ) ) )
                                    continue;

                                // Keys with either prefix lose their first six characters before
                                // the prefix is set below.
                                if ( lorvilia_key.StartsWith( "LORVILIA4X" ) || lorvilia_key.StartsWith( "LORVILIA2X" ) )
                                {
                                    if ( lorvilia_key.Length > 6 )
                                    {
                                        lorvilia_key = lorvilia_key.Substring( 6 );
                                    }
                                }

                                // The key is given a lowercase '0x' prefix, e.g. '1A2B' and
                                // '0X1A2B' both become '0x1A2B', and is then looked up in
                                // Settings.ModbusMap in that form.
                                if ( !lorvilia_key.ToLower().StartsWith( "0x" ) )
                                {
                                    lorvilia_key = "0x" + lorvilia_key;
                                }
                                else
                                {
                                    lorvilia_key = "0x" + lorvilia_key.Substring( 2 );
                                }

                                String map_line;
                                Settings.ModbusMap.TryGetValue( lorvilia_key, out map_line );
                                // Keys not found in the map count as missing and are not uploaded;
                                // the summary then mentions them with a hint about the role.
                                if ( map_line == null )
                                {
                                    items_missing++;
                                    continue;
                                }
                                String[] map_values;
                                map_values = map_line.Split( ';' );

                                // Map column 16 equal to 'R/WF' skips the item unless the forced
                                // argument or a 'force' line allows it.
                                if ( !forced && !not_forced )
                                {
                                    // don't upload IDNT-protected items 
                                    if ( map_values[16].Equals( "R/WF" ) )
                                        continue;
                                }

                                String type;
                                // Map column 8 gives the data type and column 5 the unit code;
                                // both are upper-cased for the comparisons below.
                                type = map_values[8].ToUpper();
                                String unit;
                                unit = map_values[5].ToUpper();

                                // the following is done for the LORVILIA4x and the LORVILIA2x transmitters, since the concentration flow units could change
                                if ( type.Equals( "FLOAT" ) || type.Equals( "FLOAT32" ) )
                                {
                                    // For float items whose map unit column is a hex code, the
                                    // file value is taken as a standard-unit value and converted
                                    // to the unit the firmware currently uses, found through
                                    // Units.ActualFWUnitVals. A code missing there leaves to_unit
                                    // at 0, which counts in unit_convert_failed just as a failed
                                    // conversion does, and the value is then uploaded unconverted.
                                    if ( !unit.Equals( "" ) && IsHexString( unit ) )
                                    {
                                        double val_to_send, new_val;
                                        ushort cam_unit, to_unit;
                                        uint uint32;

                                        ConvertHexStringToUint32( unit, out uint32 );
                                        // Convert.ToUInt16 throws for codes above 0xFFFF, which
                                        // ends the whole load through the catch.
                                        cam_unit = Convert.ToUInt16( uint32 );

                                        val_to_send = ConvertToDouble( lorvilia_value );
                                        Units.ActualFWUnitVals.TryGetValue( cam_unit, out to_unit );
                                        if ( ( to_unit == 0 ) || !Units.unitConvertFromStandard( val_to_send, to_unit, out new_val ) )
                                        {
                                            unit_convert_failed++;
                                        }
                                        else
                                        {
                                            if ( val_to_send != new_val )
                                            {
                                                // The converted value is written with seven
                                                // significant digits in the current culture's
                                                // format, and replaces the text only when it differs
                                                // from the parsed value.
                                                lorvilia_value = new_val.ToString( "G7" );
                                            }
                                        }
                                    }
                                }

                                items_found++;

                                // items_found counts every item handed to UploadItem, even when
                                // that upload then fails. Map column 12 equal to 'Unit Conversion'
                                // sets the first argument, and the ref flags carry state from one
                                // item to the next within this file.
                                enCom = frmConfigureData.UploadItem( ( map_values[12].Equals( "Unit Conversion" ) ), true, lorvilia_key, map_values[8], map_values[6], lorvilia_value, map_values[7], map_values[14], map_values[13], ref switch_state, ref show_switch_error, ref com_fail, ref sim_alarm_set );
                                if ( enCom != enComState.ComOK )
                                {
                                    // The first failed upload stops this file; the summary and the
                                    // return still run, with the failing result.
                                    break;
                                }
                            }
                        }
                    }

                    sr.Close();
                    Logger.WriteDebug( "End Upload Configuration" );
                    // Only the outermost call, at include_level 0, builds the summary; each text
                    // comes from Language.LanguageGetText with the English text as default, and
                    // the result goes only to the debug log.
                    if ( include_level == 0 )
                    {
                        string msg = "{0} parameters found, values modified.";
                        Language.LanguageGetText( "textLoaded", ref msg );
                        String strMsg = String.Format( msg, items_found.ToString() );
                        if ( items_missing > 0 )
                        {
                            string msg2 = "{0} parameters could not be assigned - role issue?";
                            Language.LanguageGetText( "textNotassigned", ref msg2 );
                            strMsg += " " + String.Format( msg2, items_missing.ToString() );
                        }
                        if ( unit_convert_failed > 0 )
                        {
                            string msg3 = "{0} parameters could not be unit converted.";
                            Language.LanguageGetText( "textUnitConvFailed", ref msg3 );
                            strMsg += Environment.NewLine + String.Format( msg3, unit_convert_failed.ToString() );
                        }
                        Logger.WriteDebug( strMsg );
                    }
                }
                return enCom;
            }
            catch ( System.Exception xcp )
            {
                // An exception here, from a malformed line or a failed read, shows one error box
                // and returns ComFail; a nested file's failure reaches the outer loop as a ComFail
                // result after that file has shown its own box.
                MessageBox.Show( Language.textMergeFailed + Environment.NewLine + xcp.Message, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return enComState.ComFail;
            }
        }

        //**************************************************
        public static void gen_filter_filename( double min_freq, double max_freq, out string filename )
        {
            // limits to full mHz, round down
            UInt32 round_min = ( UInt32 )( min_freq );
            // Truncation to whole numbers, then a margin of 2 on each side, e.g. 100.7 and 120.2
            // become 98 and 122.
            UInt32 round_max = ( UInt32 )( max_freq );
            round_min -= 2;
            round_max += 2;
            // Rounds the span up to a multiple of 5 by moving round_max: a span of 24 (98 to 122)
            // becomes 25 with round_max 123, while a span of 20 stays 20.
            round_max = ( ( round_max - round_min + 4 ) / 5 ) * 5 + round_min;
            UInt32 size = round_max - round_min;

            // Spans under 25 are widened to 25, with the smaller half of the extra going to the
            // max side: 98 and 108 (span 10) become 90 and 115.
            if ( size < 25 )
            {
                size = 25 - size;
                UInt32 add_max = size / 2;
                round_max += add_max;
                round_min -= ( size - add_max );
            }

            // Uses FILE_NORVEFEN_DEFAULT_FILTER_DIR when that directory exists and
            // FILE_NORVEFEN_DEFAULT_FILTER_DIR2 otherwise, giving a name like
            // 'LORVILIA4X_Filter_90_115.csv'; neither the second directory nor the file itself is
            // checked.
            if ( System.IO.Directory.Exists( Constants.FILE_NORVEFEN_DEFAULT_FILTER_DIR ) == true )
            {
                filename = Constants.FILE_NORVEFEN_DEFAULT_FILTER_DIR + "\\LORVILIA4X_Filter_" + round_min.ToString() + "_" + round_max.ToString() + ".csv";
            }
            else
            {
                filename = Constants.FILE_NORVEFEN_DEFAULT_FILTER_DIR2 + "\\LORVILIA4X_Filter_" + round_min.ToString() + "_" + round_max.ToString() + ".csv";
            }
        }

        //**************************************************
        public static void NormalizeFreq( ref Double normalized_air_frequency, Double U10, Double U01, Double temp )
        {
            // U10 and U01 are scaled by the same temperature difference from 20, so only their sum
            // matters; at temp 20 the compensation is 1 and the frequency is unchanged.
            Double compensation = 1 + ( U10 * ( temp - 20 ) ) + ( U01 * ( temp - 20 ) );

            // Divides by the square root of the compensation, e.g. U10 = 0.001, U01 = 0 and temp
            // 30 give 1.01 and a factor of about 1/1.005; a compensation below zero makes the
            // result NaN.
            normalized_air_frequency = normalized_air_frequency / Math.Sqrt( compensation );
        }

    }
}
