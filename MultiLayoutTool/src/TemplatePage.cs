/*
 * Lets the user pick where a template comes from: a local default option, or a shared XML file.
 * Checking the shared option enables the path box and browse button, while the local option
 * disables them again. Browsing stores the chosen file name in the public filepath field and shows
 * it in the path box.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace MultiLayoutTool
{
    public partial class TemplatePage : UserControl
    {
        /// <summary>
        /// Set only by the browse handler; text typed into tboxPath does not update it.
        /// </summary>
        public string filepath;

        public TemplatePage()
        {
            InitializeComponent();
        }

        private void saveFileDialog1_FileOk( object sender, CancelEventArgs e )
        {
        }

        // Browse available files for user selection
        private void btnBrowse_Click( object sender, EventArgs e )
        {
            OpenFileDialog od = new OpenFileDialog();

            od.Filter = "XML Files (*.xml)|*.xml";
            od.Title  = "Browse XML file";


            // Don't do anything if the user cancelled
            if ( od.ShowDialog() == DialogResult.Cancel )
            {
                // Cancelling keeps any earlier filepath and path text.
                return;
            }

            try
            {
                filepath     = od.FileName;
                tboxPath.Text = filepath;
            }
            catch ( Exception )
            {
                MessageBox.Show( "Error opening file", "Multipoint Layout Applicaton Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            }
        }

        // Enable for File Share mode
        private void rbtnFileShare_CheckedChanged( object sender, EventArgs e )
        {
            btnBrowse.Enabled = true;
            tboxPath.Enabled  = true;
            // Moves focus to the path so the user can type a path right away.
            tboxPath.Focus();
        }

        // Disable for File Local mode
        private void rbtnFileLocal_CheckedChanged( object sender, EventArgs e )
        {
            // The path text and filepath are kept, only disabled.
            btnBrowse.Enabled = false;
            tboxPath.Enabled  = false;
        }
    }
}
