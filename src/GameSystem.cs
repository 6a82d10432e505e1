namespace Molly_the_Were_Zompire_RPG
{
    /// <summary>
    /// The battle's running state: its modes, whose turn it is, the turn queue, the message flags
    /// and the score that is saved.
    /// </summary>
    class GameSystem
    {
        public string BattleMode;
        public string subMode;
        public int currentTurn;
        public int initialize;
        public int round;
        public int page;
        public int reward;
        public int whichBattle;
        public int whichmenu;
        public int extraLives;
        public int endlessnight;
        public int message;
        public int finishMessage;
        public int[] turn;
        public int[] score;

        public GameSystem()
        {
            Reset();
        }

        /// <summary>
        /// Empty modes, every number 0, nine turn slots and two score slots.
        /// </summary>
        public void Reset()
        {
            BattleMode = "";
            subMode = "";
            currentTurn = 0;
            initialize = 0;
            round = 0;
            page = 0;
            reward = 0;
            whichBattle = 0;
            whichmenu = 0;
            extraLives = 0;
            endlessnight = 0;
            message = 0;
            finishMessage = 0;
            turn = new int[9];
            score = new int[2];
        }
    }
}
