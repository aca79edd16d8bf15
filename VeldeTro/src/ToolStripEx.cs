using System.Linq;
using System.Windows.Forms;

namespace VeldeTro
{
  /// <summary>
  /// A custom toolstrip class whose purpose is to override the issue where the toolstrip loses focus when it is clicked.
  /// This will allow the user to use the tooltrip in a more standard manner, i.e. click one of the tooltrip items.
  /// </summary>
  public class ToolStripEx : ToolStrip
  {

    /// <summary>
    /// 0x0021 is WM_MOUSEACTIVATE, sent when a click lands on a window that is not active.
    /// </summary>
    private const int WM_MOUSEACTIVE = 0x0021;

    public ToolStripEx()
      : base()
    {
    }


    protected override void WndProc(ref Message m)
    {
      // Taking focus before default handling lets the first click act on the item instead of only
      // activating the strip.
      if ((m.Msg == WM_MOUSEACTIVE))
      {
        // If we get to this point this means that the process has recieved a WM_MOUSEACTIVATE event
        // Because we know that WM_MOUSEACTIVATE is sent when focus is lost from one window and moved to another, we take this
        // to mean "lost focus".  Therefore, we want to reestablish focus back to ourselves immediatley.
        if (this.CanFocus && !this.Focused)
          this.Focus();
      }

      base.WndProc(ref m);
    }

  }
}
