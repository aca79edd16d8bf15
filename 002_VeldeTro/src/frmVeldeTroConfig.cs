using System;
using System.Windows.Forms;

namespace VeldeTro
{
    public class frmVeldeTroConfig : Form
    {
        public Label lblMenuHierachy = new Label();
    }
}
