using System;
using System.Windows.Forms;

namespace VeldeTro
{
    public class csfPasscode : Form
    {
    }
}
