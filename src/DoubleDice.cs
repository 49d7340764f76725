/*
 * Rolls two six-sided dice and records each sum, rerolling whenever the sum is already in the
 * record, so values returned between resets never repeat. One static instance is shared through
 * getInstance by both bingo cards and the game's number caller, so a reset by any of them clears
 * the record for all.
 */
using System;

namespace ICA
{
    [Serializable]
    public class DoubleDice
    {
        int rollVal;
        Random dice = new Random();
        int rollCount = 0;
        /// <summary>
        /// Record of sums since the last reset; sums run from 2 to 12, so a zero slot never matches
        /// in duplicateCheck and marks an unused entry.
        /// </summary>
        int[] rollArray = new int[12];

        static DoubleDice instance = new DoubleDice();  //to ensure instance only 1 instance created and only can be accessed through method

        public int[] RollArray
        {
            get { return rollArray; }
            set { rollArray = value; }
        }

        DoubleDice()
        {
            RollVal = 0;
            rollCount = 0;
        }

        public int RollVal
        {
            get { return rollVal; }
            set { rollVal = value; }
        }

        public Random Dice
        {
            get { return dice; }
            set { dice = value; }
        }

        public int RollCount
        {
            get { return rollCount; }
            set { rollCount = value; }
        }

        public static DoubleDice getInstance()          //method to return the only instance
        {
            return instance;
        }
        
        public  int roll()
        {
            
            // Next(1, 7) gives 1 to 6, so the sum is 2 to 12, e.g. 3 + 4 = 7.
            RollVal = dice.Next(1, 7);
            RollVal = RollVal + dice.Next(1, 7);

            if (duplicateCheck(RollVal) == true)
            {
                while (duplicateCheck(RollVal) == true)
                {
                    RollVal = dice.Next(1, 7);
                    RollVal = RollVal + dice.Next(1, 7);
                }
                rollArray[rollCount] = RollVal;
            }
            rollArray[rollCount] = RollVal;
            rollCount++;

            return RollVal;
        }

        public bool duplicateCheck(int x)
        {
            foreach (int n in rollArray)
            {
                if (n == x)
                    return true;
            }
            return false;
        }

        public void reset()
        {
            for (int i = 0; i < rollArray.Length; i++)
            {
                rollArray[i] = 0;
            }
            rollCount = 0;
        }
        
    }
}
