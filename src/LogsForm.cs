/*
 * Shows a read-only log in a dialog; setting Log clears the text box and replaces its content.
 */
using System.Windows.Forms;

namespace ZalviRa
{
    public partial class LogsForm : Form
    {
        public LogsForm()
        {
            InitializeComponent();
        }

        public string Log
        {
            set
            {
                _log.Clear();
                _log.AppendText(value);
            }
        }
    }
}
