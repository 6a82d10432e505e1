/*
 * Describes one battle as up to five monster names plus a reward code and a completed flag. The
 * constructor and every AddMonsters overload go through Reset, which rebuilds the five-slot array
 * with empty strings and clears completed before new monsters are placed. RewardDesc turns a
 * reward code into display text prefixed with "Power-Up: ".
 */
namespace Molly_the_Were_Zompire_RPG
{
    class Battle
    {
        /// <summary>
        /// After Reset this always has five slots, and an empty string marks an unused one, so a
        /// three-monster battle leaves slots 3 and 4 as "".
        /// </summary>
        public string[] monster;
        public bool completed;
        public int reward;

        public Battle()
        {
            // Running Reset here means the array exists before any AddMonsters call fills it.
            Reset();
        }

        /// <summary>
        /// Reset leaves reward untouched, so only the AddMonsters overloads change it.
        /// </summary>
        public void Reset()
        {
            monster = new string[5];
            for (int i = 0; i < 5; i++ )
            {
                monster[i] = "";
            }
            completed = false;
        }

        /// <summary>
        /// Each overload calls Reset first, so no monster from an earlier battle remains. Monsters
        /// fill slots from 0 in order, and rewardCode is the code that RewardDesc reads.
        /// </summary>
        public void AddMonsters(int rewardCode, string monster1)
        {
            Reset();
            reward = rewardCode;
            monster[0] = monster1;
        }

        public void AddMonsters(int rewardCode, string monster1, string monster2)
        {
            Reset();
            reward = rewardCode;
            monster[0] = monster1;
            monster[1] = monster2;
        }

        public void AddMonsters(int rewardCode, string monster1, string monster2, string monster3)
        {
            Reset();
            reward = rewardCode;
            monster[0] = monster1;
            monster[1] = monster2;
            monster[2] = monster3;
        }

        public void AddMonsters(int rewardCode, string monster1, string monster2, string monster3, string monster4)
        {
            Reset();
            reward = rewardCode;
            monster[0] = monster1;
            monster[1] = monster2;
            monster[2] = monster3;
            monster[3] = monster4;
        }

        public void AddMonsters(int rewardCode, string monster1, string monster2, string monster3, string monster4, string monster5)
        {
            Reset();
            reward = rewardCode;
            monster[0] = monster1;
            monster[1] = monster2;
            monster[2] = monster3;
            monster[3] = monster4;
            monster[4] = monster5;
        }

        public string RewardDesc(int rewardCode)
        { 
            //0 = none, 1 = stun, 2 = double darkness, 3 = recoverMP, 4 = defense + 5, 5 = hit-all-enemies

            string description = "";

            // A code outside 0 to 5 matches no case, so description stays empty and the result is
            // just "Power-Up: ".
            switch (rewardCode)
            {
                case 0:
                    description = "None";
                    break;
                case 1:
                    description = "All enemies begin the battle stunned.";
                    break;
                case 2:
                    description = "Darkness attacks deal double damage.";
                    break;
                case 3:
                    description = "Recover all MP at the beggining of battle.";
                    break;
                case 4:
                    description = "All allies begin with +5 to Defense.";
                    break;
                case 5:
                    description = "Your regular attacks target all enemies.";
                    break;
            }

            // For example, code 2 gives "Power-Up: Darkness attacks deal double damage." The text
            // comes from the argument, not from the reward field.
            return ("Power-Up: " + description);
        }
    }
}
