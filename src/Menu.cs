namespace Molly_the_Were_Zompire_RPG
{
    /// <summary>
    /// A list of up to five options with a cursor, or in visual mode a pick of one monster or one
    /// ally. myChoice holds what the player gave: an option's name, "A" for a target, "Cancel",
    /// "X" or "Y"; "" while nothing is given.
    /// </summary>
    class Menu
    {
        public string[] option;
        public string[] description;
        public int numOptions;
        public int[] current;
        public string myChoice;
        public bool visual;
        public int who;

        public Menu()
        {
            Reset();
        }

        public void Reset()
        {
            option = new string[5];
            description = new string[5];
            for (int i = 0; i < 5; i++)
            {
                option[i] = "";
                description[i] = "";
            }
            numOptions = 0;
            current = new int[1];
            myChoice = "";
            visual = false;
            who = 0;
        }

        /// <summary>
        /// Each overload lists its options from the top, in order.
        /// </summary>
        public void UpDown(string optionA)
        {
            option[0] = optionA;
            numOptions = 1;
        }

        public void UpDown(string optionA, string optionB)
        {
            option[0] = optionA;
            option[1] = optionB;
            numOptions = 2;
        }

        public void UpDown(string optionA, string optionB, string optionC)
        {
            option[0] = optionA;
            option[1] = optionB;
            option[2] = optionC;
            numOptions = 3;
        }

        public void UpDown(string optionA, string optionB, string optionC, string optionD)
        {
            option[0] = optionA;
            option[1] = optionB;
            option[2] = optionC;
            option[3] = optionD;
            numOptions = 4;
        }

        public void UpDown(string optionA, string optionB, string optionC, string optionD, string optionE)
        {
            option[0] = optionA;
            option[1] = optionB;
            option[2] = optionC;
            option[3] = optionD;
            option[4] = optionE;
            numOptions = 5;
        }

        /// <summary>
        /// (0, n, 0) picks one of the first n monsters and (1, 0, n) one of the first n allies.
        /// The cursor starts at 0 and myChoice is cleared, so the pick is waited for.
        /// </summary>
        public void VisualMode(int whichSide, int monsters, int allies)
        {
            who = whichSide;
            numOptions = monsters + allies;
            visual = true;
            current[0] = 0;
            myChoice = "";
        }
    }
}
