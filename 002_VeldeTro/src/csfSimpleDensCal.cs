using System;
using System.Windows.Forms;

namespace VeldeTro
{
    public class csfSimpleDensCal : Form
    {
        public Label tbTitle = new Label();
        public csfSimpleDensCal(bool factory, bool rhe_type_six) { }
    }
}
