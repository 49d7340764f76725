/*
 * Tests RollaBingoGame through its public members: dealing and reset, calling numbers, marking,
 * row wins for both sides, the odds-based card layouts, prediction and scoring, and save and load.
 * Most tests set card values and Called flags directly to build an exact position instead of
 * relying on rolls. A card is six cells in two rows of three, at indexes 0 to 2 and 3 to 5.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace ICA.Tests
{
    // One class, so the tests never share the DoubleDice instance at the same time.
    public class RollaBingoGameTests
    {
        /// <summary>
        /// Writes the values in index order from cell 0; any cells beyond the values given keep
        /// their current numbers.
        /// </summary>
        private static void setValues(BingoCard card, params int[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                card.NumberCell.BingonumArray[i].Value = values[i];
            }
        }

        [Fact]
        public void newGameDealsSixDifferentTotalsAndResetClearsMarks()
        {
            RollaBingoGame game = new RollaBingoGame();
            // Set before the reset, so the test can show that reset clears the prediction flags.
            game.predict("comwinbutton");
            foreach (BingoNumber n in game.PlayerCard.NumberCell.BingonumArray.Concat(game.ComCard.NumberCell.BingonumArray))
            {
                // Every cell on both cards is flagged as called so that reset has to clear every
                // one of them.
                n.Called = true;
            }
            game.checkNumber(game.PlayerCard.NumberCell.BingonumArray[0].Value);

            game.reset();

            foreach (BingoCard card in new[] { game.PlayerCard, game.ComCard })
            {
                int[] values = card.NumberCell.BingonumArray.Select(n => n.Value).ToArray();
                // Each card must hold six different totals.
                Assert.Equal(6, values.Distinct().Count());
                Assert.All(values, v => Assert.InRange(v, 2, 12));
                // Reset must leave no cell called or marked, on either card.
                Assert.All(card.NumberCell.BingonumArray, n => Assert.False(n.Called || n.Check));
            }
            Assert.False(game.Prediction);
            Assert.False(game.ComCard.ToWin);
        }

        [Fact]
        public void callNumberNeverRepeatsAndMarksBothCards()
        {
            RollaBingoGame game = new RollaBingoGame();
            int[] calls = new int[6];
            for (int i = 0; i < calls.Length; i++)
            {
                // Six calls in a row.
                game.callNumber();
                calls[i] = game.NumCall.RollVal;
            }

            // Six calls give six different numbers.
            Assert.Equal(6, calls.Distinct().Count());
            foreach (BingoNumber n in game.PlayerCard.NumberCell.BingonumArray.Concat(game.ComCard.NumberCell.BingonumArray))
            {
                // On both cards a cell is called exactly when its value was one of the six calls.
                Assert.Equal(calls.Contains(n.Value), n.Called);
                // Calling a number never marks it; only checkNumber does.
                Assert.False(n.Check);
            }
        }

        [Fact]
        public void playerMarksOnlyCalledNumbersAndWinsOnlyWithAFullRow()
        {
            RollaBingoGame game = new RollaBingoGame();
            setValues(game.PlayerCard, 2, 3, 4, 5, 6, 7);
            // Skip(1) leaves the cell holding 2 uncalled.
            foreach (BingoNumber n in game.PlayerCard.NumberCell.BingonumArray.Skip(1))
            {
                n.Called = true;
            }

            // 2 is on the card but not called, and 8 is not on the card at all, so both are
            // refused.
            Assert.False(game.playernumberCall(2));
            Assert.True(game.playernumberCall(5));
            Assert.False(game.playernumberCall(8));

            // These marks land on indexes 2, 3 and 4.
            game.checkNumber(4);
            game.checkNumber(5);
            game.checkNumber(6);
            Assert.False(game.checkforplayerWin());     // three marks, but split over both rows

            // 7 at index 5 completes the bottom row, indexes 3 to 5.
            game.checkNumber(7);
            Assert.True(game.checkforplayerWin());

            game.reset();
            setValues(game.PlayerCard, 2, 3, 4, 5, 6, 7);
            // No number is called after the reset, yet checkNumber still marks these cells and the
            // top row wins, so the called check is left to playernumberCall.
            game.checkNumber(2);
            game.checkNumber(3);
            game.checkNumber(4);
            Assert.True(game.checkforplayerWin());
        }

        [Fact]
        public void computerWinsOnACalledRowAndPlayerRowIsReportedUnmarked()
        {
            RollaBingoGame game = new RollaBingoGame();
            BingoNumber[] com = game.ComCard.NumberCell.BingonumArray;
            BingoNumber[] player = game.PlayerCard.NumberCell.BingonumArray;

            // Computer cells 2, 3 and 4 span both rows, and player cells 0, 1 and 3 fill neither
            // row.
            com[2].Called = com[3].Called = com[4].Called = true;
            player[0].Called = player[1].Called = player[3].Called = true;
            Assert.False(game.checkforcomWin());
            Assert.False(game.autocheckforplayerWin());

            // These complete the computer's bottom row (3 to 5) and the player's top row (0 to 2).
            com[5].Called = true;
            player[2].Called = true;
            Assert.True(game.checkforcomWin());
            Assert.True(game.autocheckforplayerWin());
            // The player's row is called but nothing is marked, so the marked-row check stays
            // false.
            Assert.False(game.checkforplayerWin());

            // Computer row 0 to 2 is now complete and its bottom row is broken; player row 3 to 5
            // is complete and its top row is broken.
            com[5].Called = com[3].Called = false;
            com[0].Called = com[1].Called = true;
            player[0].Called = false;
            player[4].Called = player[5].Called = true;
            Assert.True(game.checkforcomWin());
            Assert.True(game.autocheckforplayerWin());
        }

        [Fact]
        public void oddsCardsHoldOnlyTheirTotals()
        {
            RollaBingoGame game = new RollaBingoGame();
            // Runs twenty times, with each pass regenerating both layouts.
            for (int i = 0; i < 20; i++)
            {
                game.PlayerCard.lowprobGen();
                // The low layout holds exactly these six totals, in any order.
                Assert.Equal(new[] { 2, 3, 4, 10, 11, 12 }, game.PlayerCard.NumberCell.BingonumArray.Select(n => n.Value).OrderBy(v => v));

                game.PlayerCard.highprobGen();
                int[] values = game.PlayerCard.NumberCell.BingonumArray.Select(n => n.Value).ToArray();
                Assert.Equal(6, values.Distinct().Count());
                // The high layout holds six different totals from 4 to 10.
                Assert.All(values, v => Assert.InRange(v, 4, 10));
            }
        }

        [Fact]
        public void predictSetsTheFlagsAndTheOddsJudgeTheWinner()
        {
            RollaBingoGame game = new RollaBingoGame();
            // An empty choice marks that a prediction was made but sets neither card to win.
            game.predict("");
            Assert.True(game.Prediction);
            Assert.False(game.ComCard.ToWin || game.PlayerCard.ToWin);

            game.predict("comwinbutton");
            // Each call sets its own side and clears the other.
            Assert.True(game.ComCard.ToWin && !game.PlayerCard.ToWin);
            game.predict("playerwinbutton");
            Assert.True(game.PlayerCard.ToWin && !game.ComCard.ToWin);

            // 2 to 7 score 1 to 6, and 12 down to 8 score 1 to 5: both cards score 21, either
            // way round.
            setValues(game.ComCard, 2, 3, 4, 5, 6, 7);
            setValues(game.PlayerCard, 12, 11, 10, 9, 8, 7);
            Assert.Equal("draw", game.calculateWinner());
            setValues(game.ComCard, 12, 11, 10, 9, 8, 7);
            setValues(game.PlayerCard, 2, 3, 4, 5, 6, 7);
            Assert.Equal("draw", game.calculateWinner());

            // Swapping 7 for 8 drops the player to 1+2+3+4+5+5 = 20 against the computer's 21, so
            // the computer wins.
            setValues(game.PlayerCard, 2, 3, 4, 5, 6, 8);
            Assert.Equal("comCard", game.calculateWinner());

            // The computer now scores 1+2+3+4+5+1 = 16 against the player's 20, so the player
            // wins.
            setValues(game.ComCard, 2, 3, 4, 5, 6, 12);
            Assert.Equal("playCard", game.calculateWinner());
        }

        [Fact]
        public void saveAndLoadKeepTheGameAndItsCalledTotals()
        {
            RollaBingoGame game = new RollaBingoGame();
            int[] calls = new int[3];
            for (int i = 0; i < calls.Length; i++)
            {
                game.callNumber();
                calls[i] = game.NumCall.RollVal;
                // Each called number is also marked, so the save must keep Value, Called and
                // Check.
                game.checkNumber(calls[i]);
            }
            // A fresh temporary file, deleted in the finally block even if an assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                game.save(path);
                RollaBingoGame loaded = RollaBingoGame.load(path);

                foreach (BingoCard[] cards in new[] { new[] { game.PlayerCard, loaded.PlayerCard }, new[] { game.ComCard, loaded.ComCard } })
                {
                    for (int i = 0; i < 6; i++)
                    {
                        BingoNumber before = cards[0].NumberCell.BingonumArray[i];
                        BingoNumber after = cards[1].NumberCell.BingonumArray[i];
                        Assert.Equal(before.Value, after.Value);
                        Assert.Equal(before.Called, after.Called);
                        Assert.Equal(before.Check, after.Check);
                    }
                }
                // After loading, the game and both cards share one number generator object.
                Assert.Same(loaded.NumCall, loaded.PlayerCard.NumberGen);
                Assert.Same(loaded.NumCall, loaded.ComCard.NumberGen);

                // Three saved calls plus eight more use up all eleven totals from 2 to 12, so none
                // of the new calls may repeat a saved one.
                for (int i = 0; i < 8; i++)
                {
                    loaded.callNumber();
                    Assert.DoesNotContain(loaded.NumCall.RollVal, calls);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
