/*
 * Holds one card's six numbers in an array whose slots the constructor fills with six separate
 * BingoNumber objects; RollaBingoGame treats slots 0 to 2 and 3 to 5 as the two rows.
 */
using System;

namespace ICA
{
    [Serializable]
    public class BingoCell
    {
        /// <summary>
        /// Replacing the array through the setter breaks its link to the numberOne to numberSix
        /// fields.
        /// </summary>
        BingoNumber[] bingonumArray = new BingoNumber[6];

        public BingoNumber[] BingonumArray
        {
            get { return bingonumArray; }
            set { bingonumArray = value; }
        }
        
        BingoNumber numberOne = new BingoNumber();
        BingoNumber numberTwo = new BingoNumber();
        BingoNumber numberThree = new BingoNumber();
        BingoNumber numberFour = new BingoNumber();
        BingoNumber numberFive = new BingoNumber();
        BingoNumber numberSix = new BingoNumber();

        public BingoCell()
        {
            bingonumArray[0] = numberOne;
            bingonumArray[1] = numberTwo;
            bingonumArray[2] = numberThree;
            bingonumArray[3] = numberFour;
            bingonumArray[4] = numberFive;
            bingonumArray[5] = numberSix;
        }
    }
}
