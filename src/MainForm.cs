/*
 * Main window, whose constructor builds the designer layout hosting the chord creator control.
 */
using System.Windows.Forms;
using ChordCreator.ViewServices;

namespace ChordCreator
{
    public partial class MainForm : System.Windows.Forms.Form
    {

        public MainForm()
        {
            InitializeComponent();
            
        }



    }
}
