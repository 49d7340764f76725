/*
 * Runs a two-card bingo round in which a computer card and a player card each hold six distinct
 * dice sums, and called numbers come from the same DoubleDice singleton that filled them.
 * Generating the cards leaves the dice record empty, so each later callNumber draws a sum not
 * called before. callNumber sets Called on matching cells of both cards, while checkNumber sets
 * the player's Check; the win checks test one three-cell row of either flag. Games are saved to
 * and loaded from files with DataContractSerializer.
 */
using System;
using System.Windows;

using System.Runtime.Serialization;
using System.IO;

namespace ICA
{
    /// <summary>
    /// RollaBingoGame class is the main backbone class for this solution. It creates two BingoCard objects, player and the computer's respectively, and creates 
    /// a DoubleDice object for calling the numbers.
    /// </summary>
       
    [Serializable]
    public class RollaBingoGame
    {
        private BingoCard comCard;
        private BingoCard playerCard;
        private DoubleDice numCall;
        
        private bool prediction;    //toggles if it player makes a prediction

        public BingoCard ComCard
        {
            get { return comCard; }
            set { comCard = value; }
        }

        public BingoCard PlayerCard
        {
            get { return playerCard; }
            set { playerCard = value; }
        }

        public DoubleDice NumCall
        {
            get { return numCall; }
            set { numCall = value; }
        }

        public bool Prediction
        {
            get { return prediction; }
            set { prediction = value; }
        }

        public RollaBingoGame() // Constructor that creates the necessary objects required for the game
        {

            comCard = new BingoCard();
            comCard.generate();

            playerCard = new BingoCard();
            playerCard.generate();

            // Same object the cards were filled from; their generate calls reset it, so no number
            // is rejected as already called.
            numCall = DoubleDice.getInstance();

            prediction = false;
        }

        public void callNumber()
        {
            // Draws a sum not called since the last reset; the loop below reads it back through
            // RollVal.
            numCall.roll();

            // Both cards have six cells, so one index walks both; card values are distinct, so
            // each card marks at most one cell per call.
            for (int i = 0; i < playerCard.NumberCell.BingonumArray.Length; i++)
            {
                if (playerCard.NumberCell.BingonumArray[i].Value == numCall.RollVal)
                {
                    playerCard.NumberCell.BingonumArray[i].Called = true;
                }

                if (comCard.NumberCell.BingonumArray[i].Value == numCall.RollVal)
                {
                    comCard.NumberCell.BingonumArray[i].Called = true;
                }
            }
        }

        /// <summary>
        /// True only if the player card holds num and that cell has been called; a number not on
        /// the card gives false.
        /// </summary>
        public bool playernumberCall(int num)
        {
            foreach (BingoNumber n in playerCard.NumberCell.BingonumArray)
            {
                if (n.Value == num && n.Called == true)
                    return true;
            }

            return false;
        }

        public bool comnumberCall(int num)
        {
            foreach (BingoNumber n in comCard.NumberCell.BingonumArray)
            {
                if (n.Value == num && n.Called == true)
                    return true;
            }

            return false;
        }

        public bool checkforcomWin()        //all numbers for a row needs to be called ergo winning condition
        {
            int count = 0;

            // Row one is slots 0 to 2 and row two is slots 3 to 5; a win needs all three Called in
            // either row, e.g. slots 3, 4 and 5 called with 0 and 2 uncalled still wins.
            for (int i = 0; i < 3; i++)
            {
                if (comCard.NumberCell.BingonumArray[i].Called == true)
                {
                    count = count + 1;
                }
            }

            if (count == 3)
            {
                return true;
            }
            else
            {
                count = 0;

                for (int i = 3; i < 6; i++)
                {
                    if (comCard.NumberCell.BingonumArray[i].Called == true)
                    {
                        count = count + 1;
                    }
                }

                if (count == 3)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        
        /// <summary>
        /// Same row test as checkforcomWin but on Check, the flag set by checkNumber, so it
        /// reflects what the player marked rather than what was called.
        /// </summary>
        public bool checkforplayerWin()
        {
            int count = 0;

            for (int i = 0; i < 3; i++)
            {
                if (playerCard.NumberCell.BingonumArray[i].Check == true)
                {
                    count = count + 1;
                }
            }

            if (count == 3)
            {
                return true;
            }
            else
            {
                count = 0;

                for (int i = 3; i < 6; i++)
                {
                    if (playerCard.NumberCell.BingonumArray[i].Check == true)
                    {
                        count = count + 1;
                    }
                }

                if (count == 3)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Marks every player cell equal to val as Check without looking at Called; with distinct
        /// card values at most one cell matches, and an unmatched val changes nothing.
        /// </summary>
        public void checkNumber(int val)
        {
            for (int i = 0; i < playerCard.NumberCell.BingonumArray.Length; i++)
            {
                if (val == playerCard.NumberCell.BingonumArray[i].Value) 
                {
                    playerCard.NumberCell.BingonumArray[i].Check = true;
                }
            }
        }

        public void reset() //for when we want to re-execute the program
        {
            prediction = false;

            ComCard.ToWin = false;
            playerCard.ToWin = false;

            // After load, NumCall is a deserialized object separate from the static instance, so
            // both are reset.
            DoubleDice.getInstance().reset();
            NumCall.reset();

            // generate points each card's dice back at the static instance and rerolls the values,
            // but it leaves Called and Check alone, so the loops below clear them.
            ComCard.generate();
            PlayerCard.generate();

            foreach (BingoNumber n in playerCard.NumberCell.BingonumArray)
            {
                n.Called = false;
                n.Check = false;
            }

            // Only Called is cleared here, because checkNumber never sets Check on the computer
            // card.
            foreach (BingoNumber n in comCard.NumberCell.BingonumArray)
            {
                n.Called = false;
            }
        }

        public void save(string s)
        {
            FileStream writerFileStream = new FileStream(s, FileMode.Create);

            // preserveObjectReferences is true, so the dice object reached from both cards and
            // from NumCall is written once and restored as a single shared object.
            DataContractSerializer serializer = new DataContractSerializer(typeof(RollaBingoGame), null, int.MaxValue, false, true, null);

            serializer.WriteObject(writerFileStream, this);
            writerFileStream.Close();
        }

        public static RollaBingoGame load(string s)
        {
            using (FileStream readerFileStream = new FileStream(s, FileMode.Open, FileAccess.Read))
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(RollaBingoGame), null, int.MaxValue, false, true, null);

                // Returns a new game; the static DoubleDice instance is not replaced by the loaded
                // one.
                return (RollaBingoGame)serializer.ReadObject(readerFileStream);
            }
        }

        public void predict(string predict) //sets the "player predicted" value to true, the prediction mode, and whaever the player prediction also to true
        {
            prediction = true;
            

            // Any other string leaves both ToWin flags as they were, though prediction is still
            // set to true.
            if (predict.Equals("comwinbutton"))
            {
                ComCard.ToWin = true;
                PlayerCard.ToWin = false;
            }
            else if (predict.Equals("playerwinbutton"))
            {
                 ComCard.ToWin = false;
                 PlayerCard.ToWin = true;
            }
                
        }

        /// <summary>
        /// Row test on Called for the player card, like checkforcomWin, so it reports a win from
        /// called numbers whether or not the player marked them.
        /// </summary>
        public bool autocheckforplayerWin()       
        {
            int count = 0;

            for (int i = 0; i < 3; i++)
            {
                if (playerCard.NumberCell.BingonumArray[i].Called == true)
                {
                    count = count + 1;
                }
            }

            if (count == 3)
            {
                return true;
            }
            else
            {
                count = 0;

                for (int i = 3; i < 6; i++)
                {
                    if (playerCard.NumberCell.BingonumArray[i].Called == true)
                    {
                        count = count + 1;
                    }
                }

                if (count == 3)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Scores each card by how many of the 36 two-dice outcomes give each of its numbers and
        /// returns the card with the higher total, so a higher score means numbers likelier to come
        /// up.
        /// </summary>
        public string calculateWinner()
        {
            int comcheckScore = 0;
            int playcheckScore = 0;
            
            //who would win if the game was terminated right now
            for (int i = 0; i < comCard.NumberCell.BingonumArray.Length; i++) 
            {
                int value;
                if (comCard.NumberCell.BingonumArray[i].Value <= 7)
                {
                    comcheckScore = comcheckScore + (comCard.NumberCell.BingonumArray[i].Value - 1);            //eg if number = 2, add 2 - 1 = 1 to the int
                }
                else
                {
                    // Values above 7 score 13 minus the value: 9 gives 9 - 7 = 2, then 6 - 2 = 4,
                    // matching the four ways to roll 9; 12 scores 1.
                    value = comCard.NumberCell.BingonumArray[i].Value - 7;
                    comcheckScore = comcheckScore + (6 - value);
                }
            }

            for (int i = 0; i < playerCard.NumberCell.BingonumArray.Length; i++)
            {
                int value;
                if (playerCard.NumberCell.BingonumArray[i].Value <= 7)
                {
                    playcheckScore = playcheckScore + (playerCard.NumberCell.BingonumArray[i].Value - 1);
                }
                else
                {
                    value = playerCard.NumberCell.BingonumArray[i].Value - 7;
                    playcheckScore = playcheckScore + (6 - value);
                }
            }

            // E.g. a card of 2, 3, 4, 10, 11, 12 scores 1+2+3+3+2+1 = 12 and a card of 4 to 9
            // scores 3+4+5+6+5+4 = 27, so the second card wins.
            if (comcheckScore > playcheckScore)
            {
                return "comCard";
            }
            else if (playcheckScore > comcheckScore)
            {
                return "playCard";
            }

            else
            {
                return "draw";  //edge case
            }
        }
    }
}
