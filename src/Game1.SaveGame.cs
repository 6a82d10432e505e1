using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using System.IO;


namespace Molly_the_Were_Zompire_RPG
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // Simple struct describing our game state.
        [Serializable]
        public struct SaveGameData
        {
            /// <summary>
            /// Sized by the constructor; DoSaveGame allocates 40 slots but fills only the first
            /// two, so the rest serialize as 0.
            /// </summary>
            public int[] Score;
            public int Count;

            /// <summary>
            /// XmlSerializer writes only public fields, so Score and Count must stay public to be
            /// saved.
            /// </summary>
            public SaveGameData(int count)
            {
                Score = new int[count];
                Count = count;
            }
        }

        static void DoCreate(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("StorageDemo");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "Molly.sav");
            // An existing save is left untouched; only a missing file is created, empty.
            if (!File.Exists(filename))
            {
                FileStream myFile = File.Create(filename);
                myFile.Close();
            }

            // Dispose the container.
            container.Dispose();
        }

        /// <summary>
        /// Helper for checking if a player can buy the game.
        /// </summary>
        public static bool CanPlayerBuyGame(PlayerIndex player)
        {
            // Find the signed-in gamer associated with our PlayerIndex.
            SignedInGamer gamer = Gamer.SignedInGamers[player];

            // Without a signed-in gamer nothing can be bought.
            if (gamer == null)
                return false;

            // A gamer signed in only locally cannot buy; Live sign-in is checked before privileges
            // are read.
            if (!gamer.IsSignedInToLive)
                return false;

            // See if we are allowed to purchase the game.
            return gamer.Privileges.AllowPurchaseContent;
        }

        void DoSaveGame(StorageDevice device)
        {
            // Create the data to save.
            SaveGameData data = new SaveGameData(40);
            data.Score[0] = mySys.score[0];
            data.Score[1] = mySys.score[1];

            // Open a storage container.
            StorageContainer container = device.OpenContainer("StorageDemo");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "Molly.sav");

            // Open the file, creating it or emptying it, so no part of a longer older save is left.
            FileStream stream = File.Open(filename, FileMode.Create);

            // Write the data to the file.
            XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
            serializer.Serialize(stream, data);
            stream.Close();

            // Dispose the container.
            container.Dispose();
        }

        void DoLoadGame(StorageDevice device)
        {
            // Open a storage container.
            StorageContainer container = device.OpenContainer("StorageDemo");

            // Get the path of the save game.
            string filename = Path.Combine(container.Path, "Molly.sav");

            // Check to see whether the save exists.
            if (!File.Exists(filename))
            {
                // With no save file, mySys.score keeps its current values.
                return;
            }

            // Open the file.
            FileStream stream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

            // Read the data from the file.
            XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
            SaveGameData data;
            try
            {
                data = (SaveGameData)serializer.Deserialize(stream);
            }
            finally
            {
                // Closed and disposed even when the file cannot be read.
                stream.Close();

                // Dispose the container.
                container.Dispose();
            }

            // Set the score.
            mySys.score[0] = data.Score[0];
            // Only slots 0 and 1 are copied back, matching the two slots DoSaveGame fills.
            mySys.score[1] = data.Score[1];
        }

        /// <summary>
        /// Callback for the storage device selector. A save request wins when both flags are set,
        /// and nothing happens if the selector was cancelled (no device) or the chosen device is
        /// disconnected. A request is cleared once it is served.
        /// </summary>
        void GetDevice(IAsyncResult result)
        {
            // Get the selected storage device and store it in a field.
            device = Guide.EndShowStorageDeviceSelector(result);

            // Save or load the game, whichever was requested.
            if (GameSaveRequested && device != null && device.IsConnected)
            {
                DoSaveGame(device);
                GameSaveRequested = false;
            }
            else if (GameLoadRequested && device != null && device.IsConnected)
            {
                DoLoadGame(device);
                GameLoadRequested = false;
            }
        }

        public void LetsMessage()
        {
            FitBoxReal();
            mySys.message = 1;
            mySys.finishMessage = 0;
        }
    }
}
