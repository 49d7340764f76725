/*
 * Dialog that lets the player pick six card numbers on sliders, each bound through its DataContext
 * to a BingoNumber with defaults 2 to 7, with each label bound to its slider. OK copies the six
 * values and accepts them into CustomArray one by one while none repeats. It closes the dialog
 * with a true result only when all six are distinct; otherwise it warns and stays open.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ICA
{
    public partial class Window2 : Window
    {
        private BingoNumber customone = new BingoNumber();
        private BingoNumber customtwo = new BingoNumber();
        private BingoNumber customthree = new BingoNumber();
        private BingoNumber customfour = new BingoNumber();
        private BingoNumber customfive = new BingoNumber();
        private BingoNumber customsix = new BingoNumber();

        /// <summary>
        /// Filled by OK; zeros mark empty slots, and after a rejected attempt it keeps only the
        /// values accepted before the duplicate.
        /// </summary>
        private int[] customArray = new int[6]; //member of window2, like the window1 int list.

        int[] checkArray = new int[6];      //checkArray is used for checking values

        public int[] CustomArray
        {
            get { return customArray; }
            set { customArray = value; }
        }

        public Window2()
        {
            InitializeComponent();  //default values from 2 to 7 just to be sure
            customone.Value = 2;
            customtwo.Value = 3;
            customthree.Value = 4;
            customfour.Value = 5;
            customfive.Value = 6;
            customsix.Value = 7;

            sliderone.DataContext = customone;
            slidertwo.DataContext = customtwo;
            sliderthree.DataContext = customthree;
            sliderfour.DataContext = customfour;
            sliderfive.DataContext = customfive;
            slidersix.DataContext = customsix;

            labelone.DataContext = sliderone;
            labeltwo.DataContext = slidertwo;
            labelthree.DataContext = sliderthree;
            labelfour.DataContext = sliderfour;
            labelfive.DataContext = sliderfive;
            labelsix.DataContext = slidersix;
        }

        private void okbutton_Click(object sender, RoutedEventArgs e)
        {
            checkArray[0] = customone.Value;        //initialising checker
            checkArray[1] = customtwo.Value;
            checkArray[2] = customthree.Value;
            checkArray[3] = customfour.Value;
            checkArray[4] = customfive.Value;
            checkArray[5] = customsix.Value;

            //check for duplicates in checkArray
            for (int i = 0; i < customArray.Length; i++) 
            {
                // Clearing first stops values from an earlier attempt counting as duplicates;
                // duplicateCheck compares against the slots filled so far.
                customArray[i] = 0;
            }

            int count = 0;

            for (int i = 0; i < checkArray.Length; i++)
            {
                // E.g. values 3, 5, 3: slots 0 and 1 take 3 and 5, the third value matches slot 0,
                // so the loop stops with count 2.
                if (duplicateCheck(checkArray[i]) == false)
                {
                    customArray[i] = checkArray[i];
                    count = count + 1;
                }
                else
                {
                    MessageBox.Show("At least two of your number values are identical. Please re-select your numbers with six different values.", "Duplicate Numbers!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    break;  //if there are duplicates, break
                }
            }

            if (count == 6) //only successful if there are no duplicates - all values are different
            {
                // Setting DialogResult closes a window opened with ShowDialog and makes that call
                // return true.
                DialogResult = true;
            }
        }

        private void cancelbutton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Cleared slots hold zero, so a value of zero would be reported as a duplicate.
        /// </summary>
        public bool duplicateCheck(int x)
        {
            foreach (int n in customArray)
            {
                if (n == x)
                    return true;
            }
            return false;
        }

    }
}
