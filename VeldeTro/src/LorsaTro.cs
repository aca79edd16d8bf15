/*
 * Turns a caught exception into a report for the user, and constructing it ends the program. The
 * constructor reads the exception's stack trace with file information and takes its last frame. It
 * formats the message, calling form name, method name, bare file name and line number through a
 * language template. It writes that text to the log, closes the log, shows it in a message box and
 * then exits the application.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace VeldeTro
{
  class LorsaTro : Exception
  {
    public LorsaTro(Exception ex, Form frmCallingForm)
    {
      StackTrace _stackTrace = new System.Diagnostics.StackTrace(ex, true);
      string _stackTrace2 = ex.StackTrace;
      int _frameCount = _stackTrace.FrameCount;
      int _lastframe_index = _frameCount - 1;     // frames are zero based
      System.Diagnostics.StackFrame _whereError = _stackTrace.GetFrame(_lastframe_index);

      string _callingFormName = "";
      if (frmCallingForm != null)
        _callingFormName = frmCallingForm.Name;

      string _methodFileName = _whereError.GetFileName();
      if (_methodFileName != null)
        _methodFileName = _methodFileName.Substring(_methodFileName.LastIndexOf(@"\") + 1);
      else
        _methodFileName = "";

      string _methodName = _whereError.GetMethod().Name;
      if (_methodName == null)
        _methodName = "";

      // This reads 0 when no debug symbols are available for the frame.
      int _methodErrorLine = _whereError.GetFileLineNumber();
        
      string _errorMessage = String.Format(Language.errTextExceptionParams, ex.Message, _callingFormName, _methodName, _methodFileName, _methodErrorLine.ToString());

      // Logging is activated - writes the error in the log file 
      Logger.Write(_errorMessage, frmCallingForm);
      Logger.Close(frmCallingForm);

      MessageBox.Show(_errorMessage, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      
      Application.Exit();
    }
  }
}
