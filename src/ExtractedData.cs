using System.Collections.Generic;
using System.Windows.Forms;

namespace SFAAdmin
{
    /// <summary>
    /// Shows the result of unprotecting each file, one line a file.
    /// </summary>
    public partial class ExtractedData : Form
    {
        public ExtractedData()
        {
            InitializeComponent();
        }

        public void SetExtractedInfo(List<string> extractedInfo)
        {
            resultsListBox.Items.Clear();

            foreach (string line in extractedInfo)
            {
                resultsListBox.Items.Add(line);
            }
        }
    }
}
