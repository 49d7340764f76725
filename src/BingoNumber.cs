/*
 * Holds one bingo card cell: its number, whether that number has been called, and whether it has
 * been marked; the class is marked serializable.
 */
using System;

namespace ICA
{
    [Serializable]
    public class BingoNumber
    {
        private int value;
        private bool called;
        private bool check;

        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public bool Called
        {
            get { return called; }
            set { called = value; }
        }

        public bool Check
        {
            get { return check; }
            set { check = value; }
        }
    }
}
