/*
 * Drives the bingo window by keeping one RollaBingoGame and showing the player's card as six
 * buttons and the computer's card as six labels, redrawn from the game after each change. Rolling
 * calls a number, shows it and then checks for a computer win before a player row. Clicking a
 * player button marks its number only if that number has been called. The new, custom, low and
 * high buttons reset the game through startGame, change the player's card if needed, then redraw.
 * Predict, save and load hand off to dialogs and the game, and rolling is disabled once a side has
 * won or a prediction has ended the game.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;

namespace ICA
{
    public partial class Window1 : Window
    {
        /// <summary>
        /// Replaced by a new instance on load, so every handler reads the game through this field
        /// rather than keeping an earlier reference.
        /// </summary>
        private RollaBingoGame game = new RollaBingoGame();

        private Button[] playerButtons;     //in BingonumArray order: 0-2 first row, 3-5 second
        /// <summary>
        /// Uses the same index order as playerButtons, so index i of each array shows cell i of its
        /// own card.
        /// </summary>
        private Label[] comLabels;

        public Window1()
        {
            InitializeComponent();
            // Built after InitializeComponent, because the named controls exist only once it has
            // run, and before showCards, which indexes these arrays.
            playerButtons = new Button[] { playeronebutton, playertwobutton, playerthreebutton, playerfourbutton, playerfivebutton, playersixbutton };
            comLabels = new Label[] { comonelabel, comtwolabel, comthreelabel, comfourlabel, comfivelabel, comsixlabel };
            showCards();
        }

        /// <summary>
        /// Redraws both cards: a player number the player has marked (Check) and a computer number
        /// that has been called show green.
        /// </summary>
        private void showCards()
        {
            for (int i = 0; i < playerButtons.Length; i++)
            {
                BingoNumber n = game.PlayerCard.NumberCell.BingonumArray[i];
                playerButtons[i].Content = n.Value;
                // White is set explicitly so that a cell marked in an earlier game loses its green
                // once the cards are redrawn.
                playerButtons[i].Background = n.Check ? Brushes.LightGreen : Brushes.White;

                int value = game.ComCard.NumberCell.BingonumArray[i].Value;
                comLabels[i].Content = value;
                // The computer's colour comes from asking the game about the value, not from
                // reading the cell's own flags.
                comLabels[i].Background = game.comnumberCall(value) ? Brushes.LightGreen : Brushes.White;
            }
        }

        private void startGame()    //the caller changes the new cards if it needs to, then calls showCards
        {
            game.reset();
            // Clears the number shown from the last roll of the previous game.
            calledlabel.Content = "";
            // Re-enables rolling after a win or a prediction has disabled it.
            rollbutton.IsEnabled = true;
        }

        private void rollbutton_Click(object sender, RoutedEventArgs e)
        {
            game.callNumber();
            calledlabel.Content = game.NumCall.RollVal;
            showCards();

            // The computer is checked first, so if both sides complete a row on the same roll,
            // only the computer's win is reported.
            if (game.checkforcomWin())
            {
                MessageBox.Show("The computer has a full row and wins. Start a new game to play again.", "Computer wins!", MessageBoxButton.OK, MessageBoxImage.Information);
                rollbutton.IsEnabled = false;
            }
            else if (game.autocheckforplayerWin())
            {
                // Only reports a player row whose numbers have been called; the player still has
                // to click them to win, so rolling stays enabled.
                MessageBox.Show("A row of your card has been called. Mark your numbers to win!", "Bingo!", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void playerbutton_Click(object sender, RoutedEventArgs e)
        {
            // showCards stored the number as an int in Content, so this cast unboxes it back.
            int value = (int)((Button)sender).Content;

            // Stops the player marking a number that has not been called yet, because checkNumber
            // marks a cell whether or not it has been called.
            if (game.playernumberCall(value))
            {
                game.checkNumber(value);
                showCards();

                // A win is checked only after a successful mark, since an unsuccessful click
                // changes nothing.
                if (game.checkforplayerWin())
                {
                    MessageBox.Show("You have a full row and win! Start a new game to play again.", "You win!", MessageBoxButton.OK, MessageBoxImage.Information);
                    rollbutton.IsEnabled = false;
                }
            }
            else
            {
                MessageBox.Show("This number has not been called yet.", "Not called", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private void newbutton_Click(object sender, RoutedEventArgs e)
        {
            startGame();
            // startGame does not redraw, so the cards are refreshed here.
            showCards();
        }

        private void custombutton_Click(object sender, RoutedEventArgs e)
        {
            Window2 window = new Window2();

            if (window.ShowDialog() == true)
            {
                startGame();
                // Overwrites the freshly dealt player cells in index order with the values entered
                // in the dialog.
                for (int i = 0; i < window.CustomArray.Length; i++)
                {
                    game.PlayerCard.NumberCell.BingonumArray[i].Value = window.CustomArray[i];
                }
                showCards();
            }
        }

        private void lowbutton_Click(object sender, RoutedEventArgs e)
        {
            startGame();
            // The new layout is applied after the reset, so the reset's fresh deal does not
            // overwrite it.
            game.PlayerCard.lowprobGen();
            showCards();
        }

        private void highbutton_Click(object sender, RoutedEventArgs e)
        {
            startGame();
            game.PlayerCard.highprobGen();
            showCards();
        }

        /// <summary>
        /// Ends the game by the odds of the cards (calculateWinner) and tells whether the
        /// prediction was right.
        /// </summary>
        private void predictbutton_Click(object sender, RoutedEventArgs e)
        {
            Window3 window = new Window3();

            // Cancelling the dialog leaves the game and the roll button as they were.
            if (window.ShowDialog() != true)
            {
                return;
            }

            if (window.compredictoption.IsChecked == true)
            {
                game.predict("comwinbutton");
            }
            else if (window.playerpredictoption.IsChecked == true)
            {
                game.predict("playerwinbutton");
            }
            else
            {
                // With neither option chosen, predict("") still records that a prediction was made
                // but favours neither card.
                game.predict("");
            }

            // Returns "draw", "comCard" or "playCard".
            string winner = game.calculateWinner();

            if (winner.Equals("draw"))
            {
                MessageBox.Show("By the odds of the cards, the game is a draw.", "Draw", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                // Any result other than "comCard" is treated as a player win.
                BingoCard card = game.PlayerCard;
                string message = "By the odds of the cards, you win.";

                if (winner.Equals("comCard"))
                {
                    card = game.ComCard;
                    message = "By the odds of the cards, the computer wins.";
                }

                // ToWin on the winning card is true only when the prediction named that side.
                message = message + (card.ToWin ? " Your prediction was right." : " Your prediction was wrong.");
                MessageBox.Show(message, "Prediction", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            // Any confirmed prediction ends the game, including a draw.
            rollbutton.IsEnabled = false;
        }

        private void savebutton_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "XML files (*.xml)|*.xml";

            if (dialog.ShowDialog() == true)
            {
                game.save(dialog.FileName);
            }
        }

        private void loadbutton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "XML files (*.xml)|*.xml";

            if (dialog.ShowDialog() == true)
            {
                game = RollaBingoGame.load(dialog.FileName);
                // Clears the called number left over from the game before the load.
                calledlabel.Content = "";
                // Rolling stays enabled only if neither side has already won; for the player this
                // means a marked full row, not just a called one.
                rollbutton.IsEnabled = !(game.checkforcomWin() || game.checkforplayerWin());
                showCards();
            }
        }
    }
}
