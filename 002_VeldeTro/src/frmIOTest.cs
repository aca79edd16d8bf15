using System;
using System.Windows.Forms;

namespace VeldeTro
{
    public class frmIOTest : Form
    {
        public Label tbTitle = new Label();
    }
}
