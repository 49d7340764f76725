/*
 * Fills a card's six cells with two-dice sums from the shared DoubleDice singleton, which rerolls
 * any sum already recorded since its last reset. Each fill method resets the dice before and after
 * filling, so a card's values are distinct and the next user of the dice starts with an empty
 * record.
 */
using System;

namespace ICA
{
    [Serializable]
    public class BingoCard
    {
        private BingoCell numberCell;
        private DoubleDice numberGen;
        /// <summary>
        /// Prediction target flag: predict sets it on one card, and generate and
        /// RollaBingoGame.reset clear it.
        /// </summary>
        private bool toWin;

        public BingoCell NumberCell
        {
            get { return numberCell; }
            set { numberCell = value; }
        }

        public DoubleDice NumberGen
        {
            get { return numberGen; }
            set { numberGen = value; }
        }

        public bool ToWin
        {
            get { return toWin; }
            set { toWin = value; }
        }

        public BingoCard()
        {
            numberCell = new BingoCell();
            numberGen = DoubleDice.getInstance();

            ToWin = false;
        }   

        public void generate()  //no repeats of dice
        {
            ToWin = false;

            numberGen = DoubleDice.getInstance();

            numberGen.reset();

            for (int i = 0; i < NumberCell.BingonumArray.Length; i++)
            {
                NumberCell.BingonumArray[i].Value = numberGen.roll();
            }

            numberGen.reset();
        }

        public void lowprobGen()
        {
            numberGen.reset();

            for (int i = 0; i < NumberCell.BingonumArray.Length; i++)
            {
                numberGen.roll();

                // Keeps only 2, 3, 4, 10, 11 or 12; these are exactly six sums, so a card built
                // here holds all six, in roll order.
                while (numberGen.RollVal > 4 && numberGen.RollVal < 10)     //check if dice is NOT within common
                {
                    numberGen.roll();
                }
                NumberCell.BingonumArray[i].Value = numberGen.RollVal;
            }
            numberGen.reset();
        }

        public void highprobGen()
        {
            numberGen.reset();

            for (int i = 0; i < NumberCell.BingonumArray.Length; i++)
            {
                numberGen.roll();

                // Keeps only sums 4 to 10, which is seven values for six cells, so exactly one of
                // them is left off the card.
                while (numberGen.RollVal < 4 || numberGen.RollVal > 10) //check if dice is within common
                {
                    numberGen.roll();
                }
                NumberCell.BingonumArray[i].Value = numberGen.RollVal;
            }
            numberGen.reset();
        }

        
    }
}
