/*
 * Holds progress state for a playthrough: a mode string, chapter and page numbers, twenty integer
 * flags, five charSpot slots paired with five missingChar names, frontline, and a running totalXP.
 * The constructor starts every number at 0 and every string at empty.
 */
using System;
using System.Resources;

namespace Molly_the_Were_Zompire_RPG
{
    class quest
    {
        public String mainMode;
        public Int32 chapter;
        public Int32[] flag;
        public Int32 page;
        public Int32 frontline;
        public Int32 [] charSpot;
        public Int32 totalXP;
        public String [] missingChar;

        public quest()
        {
            mainMode = "";
            chapter = 0;
            page = 0;
            frontline = 0;
            totalXP = 0;

            flag = new Int32[20];
            charSpot = new Int32[5];
            missingChar = new String[5];

            for (int i = 0; i < 20; i++)
            {
                flag[i] = 0;
            }

            for (int i = 0; i < 5; i++)
            {
                charSpot[i] = 0;
                missingChar[i] = "";
            }


        }
    }
}
