using System;
using System.Windows.Forms;

namespace IOLCfgTool
{
    public partial class VersionInfoDlg : Form
    {
        public VersionInfoDlg()
        {
            InitializeComponent();
        }

        void VersionInfoForm_Load(object sender, EventArgs e)
        {
            string strProductName = System.Windows.Forms.Application.ProductName;
            string strCompanyName = System.Windows.Forms.Application.CompanyName;
            // The version is a literal here and is not read from the assembly attributes.
            string strVersion = "0015";
            // Indexing [0] requires the entry assembly to declare an AssemblyCopyrightAttribute.
            System.Reflection.AssemblyCopyrightAttribute[] copyrightAttributes = (System.Reflection.AssemblyCopyrightAttribute[])System.Reflection.Assembly.GetEntryAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
            string strCopyright = copyrightAttributes[0].Copyright;
            string strVersionInfoCopyrightMessage = Resource.IDS_VERSION_INFO_COPYRIGHT_MESSAGE;


            // Cleared first so the lines below replace any text the box already held.
            this.versionInfoTextBox.Text = "";
            this.versionInfoTextBox.Text += (strProductName + "\r\n");
            this.versionInfoTextBox.Text += (strCompanyName + "\r\n");
            this.versionInfoTextBox.Text += ("Version " + strVersion + "\r\n\r\n");
            this.versionInfoTextBox.Text += (strCopyright + "\r\n\r\n" + strVersionInfoCopyrightMessage + "\r\n");
        }
    }
}
