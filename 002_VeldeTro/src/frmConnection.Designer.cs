namespace VeldeTro
{
    partial class frmConnection
    {
        public System.Windows.Forms.Label lblMenuHierachy = new System.Windows.Forms.Label();
        public System.Windows.Forms.ComboBox cboAddress = new System.Windows.Forms.ComboBox();
    }
}
