using System;
using System.Windows.Forms;

namespace VeldeTro
{
    public class csfBatch : Form
    {
        public Label tbTitle = new Label();
    }
}
