/*
 * Plain confirmation dialog with OK and Cancel.
 */
using System.Windows;
using System.Windows.Controls;

namespace ICA
{
    public partial class Window3 : Window
    {
        public Window3()
        {
            InitializeComponent();
        }

        private void okbutton_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog and makes ShowDialog return true; Cancel's Close leaves it false.
            this.DialogResult = true;
        }

        private void cancelbutton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
