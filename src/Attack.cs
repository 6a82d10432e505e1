namespace Molly_the_Were_Zompire_RPG
{
    /// <summary>
    /// The move being made this turn. posTarget says whom it hits: 0 the user, 1 one enemy, 10 all
    /// enemies, 2 one ally, 20 all allies.
    /// </summary>
    class Attack
    {
        public string name;
        public string type;
        public string element;
        public int posTarget;
        public int power;
        public int MPCost;
        public int target;

        public Attack()
        {
            Reset();
        }

        /// <summary>
        /// A target of 100 means no target has been chosen yet.
        /// </summary>
        public void Reset()
        {
            name = "";
            type = "";
            element = "";
            posTarget = 0;
            power = 0;
            MPCost = 0;
            target = 100;
        }

        /// <summary>
        /// Leaves target as it is, so a pick already made stands.
        /// </summary>
        public void SetUp(string attackName, int attackPosTarget, string attackType, string attackElement, int attackPower, int attackMPCost)
        {
            name = attackName;
            posTarget = attackPosTarget;
            type = attackType;
            element = attackElement;
            power = attackPower;
            MPCost = attackMPCost;
        }
    }
}
