using System.Collections.Generic;
using System.Windows.Forms;

namespace SFAAdmin
{
    /// <summary>
    /// Asks for a file mask to be skipped in protected data and its description.
    /// </summary>
    public partial class AddExceptionForm : Form
    {
        public AddExceptionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The file mask as the key and its description as the value.
        /// </summary>
        public KeyValuePair<string, string> GetExceptionInformation()
        {
            return new KeyValuePair<string, string>(fileMaskTextBox.Text, descriptionTextBox.Text);
        }
    }
}
