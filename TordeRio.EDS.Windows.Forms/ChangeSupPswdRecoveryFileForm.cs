/*
 * Dialog that shows two path-and-state lists, one filled by AddErrorFile and one by AddRetryFile.
 * It closes after writing the user's OK or Cancel choice to m_MESSAGE.ACTION. On load, both lists
 * take their column headers from two hidden labels.
 */
using System;
using System.Windows.Forms;

namespace TordeRio.EDS.Windows.Forms
{
    public partial class ChangeSupPswdRecoveryFileForm : Dialog
    {
        public ChangeSupPswdRecoveryFileForm()
        {
            InitializeComponent();
        }

        private void lbCancel_Click(object sender, EventArgs e)
        {
            m_MESSAGE.ACTION = tagACTION.CANCEL;
            this.Close();
        }

        private void lbOK_Click(object sender, EventArgs e)
        {
            m_MESSAGE.ACTION = tagACTION.OK;
            this.Close();
        }

        public void AddErrorFile(string szFilePath, string szFileState)
        {
            ListViewItem Item = new ListViewItem(szFilePath);
            Item.SubItems.Add(szFileState);
            this.lstErrorFile.Items.Add(Item);

            // Processes pending window messages so each new row is drawn before the caller goes
            // on.
            Application.DoEvents();
        }

        public void AddRetryFile(string szFilePath, string szFileState)
        {
            ListViewItem Item = new ListViewItem(szFilePath);
            Item.SubItems.Add(szFileState);
            this.lstRetryFile.Items.Add(Item);

            Application.DoEvents();
        }

        private void ChangeSupPswdRecoveryFileForm_Load(object sender, EventArgs e)
        {
            // Both lists share the header text of the hidden labels lvcFileName and lvcStatus, so
            // editing those labels renames the columns in both.
            this.lstErrorFile.Columns[0].Text = lvcFileName.Text;
            this.lstErrorFile.Columns[1].Text = lvcStatus.Text;
            this.lstRetryFile.Columns[0].Text = lvcFileName.Text;
            this.lstRetryFile.Columns[1].Text = lvcStatus.Text;
        }

        private void ChangeSupPswdRecoveryFileForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OpenOnlineHelp("html\\eDSmanager.htm#ReUp");
            // Cancelling stops the default context-help mode once the help page is opened.
            e.Cancel = true;
        }

     }
}
