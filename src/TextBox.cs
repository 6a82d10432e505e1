/*
 * Holds the contents and position of an on-screen text box. It has two string arrays: text, with
 * 21 slots filled by the Change overloads, and line, with 117 slots filled by the ChangeL
 * overloads. Each Change overload wipes the box with ResetBox, copies its arguments in order
 * starting at text[0], and then sets fixed corner coordinates with SetXY. Each ChangeL overload
 * wipes the box and copies into line, but does not call SetXY, so its coordinates stay zero.
 * Determine chooses the content for a mode and page pair and may set pressA after filling the box.
 * The remaining bookkeeping integers are only ever zeroed by this class.
 */
using System.Resources;

namespace Molly_the_Were_Zompire_RPG
{
    class TextBox
    {
        /// <summary>
        /// The box corners are (myX1, myY1) and (myX2, myY2). They are zero after construction or
        /// ResetBox, and only SetXY gives them values.
        /// </summary>
        public int myX1;
        public int myY1;
        public int myX2;
        public int myY2;
        /// <summary>
        /// text has 21 slots, but the largest Change overload fills 20, so text[20] is always the
        /// empty string written by ResetBox.
        /// </summary>
        public string[] text;
        /// <summary>
        /// line has 117 slots, but the largest ChangeL overload fills 20, so every slot from
        /// line[20] upward stays empty.
        /// </summary>
        public string[] line;
        /// <summary>
        /// lastSpace, startText, startSpot, endText, endSpot, maxLines and startLine are set to 0
        /// in the constructor and ResetBox. Nothing in this class reads or advances them.
        /// </summary>
        public int lastSpace;
        public int startText;
        public int startSpot;
        public int endText;
        public int endSpot;
        public int maxLines;
        /// <summary>
        /// pressA is 0 after any reset. Determine sets it to 1 only for pages 2 and 3 of mode 0.
        /// </summary>
        public int pressA;
        public int startLine;

        /// <summary>
        /// Picks content by mode and then page. Only mode 0 with pages 0 to 3 does anything; any
        /// other combination leaves the box exactly as it was, including its text and pressA.
        /// </summary>
        public void Determine(int mode, int page)
        {
            switch (mode)
            {
                case 0:
                switch (page)
                {
                    case 0:
                    // Uses the three-argument Change, so text[0] to text[2] hold these strings and
                    // text[3] upward are empty.
                    Change("\"My name is Molly.  This is my story.\"", "Welcome to the Molly the Were-Zompire RPG.  Created by Jordan Ashcroft.", "Controls: Use the D-Pad to select an option.  The A button confirms a choice, the B button cancels.");
                    break;

                    case 1:
                    Change("Let's begin!");
                    break;

                    case 2:
                    
                    // Uses the eight-argument Change, so the eight passages land in text[0] to
                    // text[7].
                    Change("Far out in the uncharted backwaters of the unfashionable end of the western spiral arm of the Galaxy lies a small unregarded yellow sun.",
"Orbiting this at a distance of roughly ninety-two million miles is an utterly insignificant little blue green planet whose ape- descended life forms are so amazingly primitive that they still think digital watches are a pretty neat idea.",
"This planet has - or rather had - a problem, which was this: most of the people on it were unhappy for pretty much of the time. Many solutions were suggested for this problem, but most of these were largely concerned with the movements of small green pieces of paper, which is odd because on the whole it wasn't the small green pieces of paper that were unhappy.",
"And so the problem remained; lots of the people were mean, and most of them were miserable, even the ones with digital watches.",
"Many were increasingly of the opinion that they'd all made a big mistake in coming down from the trees in the first place. And some said that even the trees had been a bad move, and that no one should ever have left the oceans.",
"And then, one Thursday, nearly two thousand years after one man had been nailed to a tree for saying how great it would be to be nice to people for a change, one girl sitting on her own in a small cafe in Rickmansworth suddenly realized what it was that had been going wrong all this time, and she finally knew how the world could be made a good and happy place. This time it was right, it would work, and no one would have to get nailed to anything.",
"Sadly, however, before she could get to a phone to tell anyone about it, a terribly stupid catastrophe occurred, and the idea was lost forever.",
"This is not her story. Far out in the uncharted backwaters of the unfashionable end of the western spiral arm of the Galaxy lies a small unregarded yellow sun. Far out in the uncharted backwaters of the unfashionable end of the western spiral arm of the Galaxy lies a small unregarded yellow sun."
                    );
                    // This must come after Change, because Change calls ResetBox, which sets
                    // pressA back to 0. With the order reversed, the 1 would be lost.
                    pressA = 1;
                    break;

                    case 3:
                    Change("Let's press A!");
                    // Same ordering as page 2: the one-argument Change resets pressA, so the flag
                    // is set afterwards.
                    pressA = 1;
                    break;
                }
                break;
            }
        }

        /// <summary>
        /// Allocates both arrays and fills every slot with "" so that readers never meet null after
        /// construction. The coordinates start at 0 until a Change overload calls SetXY.
        /// </summary>
        public TextBox()
        {
            text = new string[21];
            line = new string[117];
            int i;

            for (i = 0; i < 21; i++)
            {
                text[i] = "";
            }
            for (i = 0; i < 117; i++)
            {
                line[i] = "";
            }
            lastSpace = 0;
            startText = 0;
            startSpot = 0;
            endText = 0;
            endSpot = 0;
            maxLines = 0;
            myX1 = 0;
            myX2 = 0;
            myY1 = 0;
            myY2 = 0;
            pressA = 0;
            startLine = 0;
        }

        /// <summary>
        /// Reuses the existing arrays rather than allocating new ones, blanking all 21 text slots
        /// and all 117 line slots and zeroing every integer field. Because it also zeroes the
        /// coordinates and pressA, any caller that wants them set must do so after this runs.
        /// </summary>
        public void ResetBox()
        {
            int i;

            for (i = 0; i < 21; i++)
            {
                text[i] = "";
            }
            for (i = 0; i < 117; i++)
            {
                line[i] = "";
            }
            lastSpace = 0;
            startText = 0;
            startSpot = 0;
            endText = 0;
            endSpot = 0;
            maxLines = 0;
            myX1 = 0;
            myX2 = 0;
            myY1 = 0;
            myY2 = 0;
            pressA = 0;
            startLine = 0;
        }

        /// <summary>
        /// These fixed corners give a box 998 units wide (1130 - 132) and 445 units tall (520 -
        /// 75). Every Change overload ends by calling this, because ResetBox has just zeroed them.
        /// </summary>
        public void SetXY()
        {
            myX1 = 132;
            myX2 = 1130;
            myY1 = 75;
            myY2 = 520;
        }

        /// <summary>
        /// The largest Change overload, filling text[0] to text[19]. Arguments are stored as given,
        /// so a null argument stays null in its slot.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN, string textO, string textP, string textQ, string textR, string textS, string textT)
        {
            // Clearing first means slots beyond the last argument are empty rather than holding
            // text from the previous page.
            ResetBox();

            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;
            text[8] = textI;
            text[9] = textJ;
            text[10] = textK;
            text[11] = textL;
            text[12] = textM;
            text[13] = textN;
            text[14] = textO;
            text[15] = textP;
            text[16] = textQ;
            text[17] = textR;
            text[18] = textS;
            text[19] = textT;

            // SetXY comes last because the ResetBox call above zeroed the coordinates.
            SetXY();
        }

        /// <summary>
        /// With 19 arguments, text[0] to text[18] are filled and text[19] and text[20] stay empty
        /// from ResetBox.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN, string textO, string textP, string textQ, string textR, string textS)
        {
            ResetBox();

            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;
            text[8] = textI;
            text[9] = textJ;
            text[10] = textK;
            text[11] = textL;
            text[12] = textM;
            text[13] = textN;
            text[14] = textO;
            text[15] = textP;
            text[16] = textQ;
            text[17] = textR;
            text[18] = textS;

            SetXY();
        }

        /// <summary>
        /// With 18 arguments, text[0] to text[17] are filled and the last three slots stay empty.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN, string textO, string textP, string textQ, string textR)
        {
            ResetBox();

            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;
            text[8] = textI;
            text[9] = textJ;
            text[10] = textK;
            text[11] = textL;
            text[12] = textM;
            text[13] = textN;
            text[14] = textO;
            text[15] = textP;
            text[16] = textQ;
            text[17] = textR;

            SetXY();
        }


        /// <summary>
        /// With 17 arguments, text[0] to text[16] are filled, leaving text[17] to text[20] empty.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN, string textO, string textP, string textQ)
        {
            ResetBox();

            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;
            text[8] = textI;
            text[9] = textJ;
            text[10] = textK;
            text[11] = textL;
            text[12] = textM;
            text[13] = textN;
            text[14] = textO;
            text[15] = textP;
            text[16] = textQ;

            SetXY();
        }
        
        /// <summary>
        /// With 16 arguments, text[0] to text[15] are filled, and the five slots after them stay
        /// empty.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN, string textO, string textP)
        {
            ResetBox();

            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;
            text[8] = textI;
            text[9] = textJ;
            text[10] = textK;
            text[11] = textL;
            text[12] = textM;
            text[13] = textN;
            text[14] = textO;
            text[15] = textP;

            SetXY();
        }

        /// <summary>
        /// With 15 arguments, text[0] to text[14] are filled.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN, string textO)
        {
            ResetBox();

            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;
            text[8] = textI;
            text[9] = textJ;
            text[10] = textK;
            text[11] = textL;
            text[12] = textM;
            text[13] = textN;
            text[14] = textO;

            SetXY();
        }

        /// <summary>
        /// With 14 arguments, text[0] to text[13] are filled.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN)
        {
            ResetBox();

            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;
            text[8] = textI;
            text[9] = textJ;
            text[10] = textK;
            text[11] = textL;
            text[12] = textM;
            text[13] = textN;

            SetXY();
        }

        /// <summary>
        /// With 13 arguments, text[0] to text[12] are filled.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM)
        {
            ResetBox();

            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;
            text[8] = textI;
            text[9] = textJ;
            text[10] = textK;
            text[11] = textL;
            text[12] = textM;

            SetXY();
        }

        /// <summary>
        /// With 12 arguments, text[0] to text[11] are filled.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL)
        {
            ResetBox();

            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;
            text[8] = textI;
            text[9] = textJ;
            text[10] = textK;
            text[11] = textL;

            SetXY();
        }

        /// <summary>
        /// With 11 arguments, text[0] to text[10] are filled.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK)
        {
            ResetBox();

            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;
            text[8] = textI;
            text[9] = textJ;
            text[10] = textK;

            SetXY();
        }

        /// <summary>
        /// With 10 arguments, text[0] to text[9] are filled and text[10] to text[20] stay empty.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ)
        {
            ResetBox();
            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;
            text[8] = textI;
            text[9] = textJ;

            SetXY();
        }

        /// <summary>
        /// With 9 arguments, text[0] to text[8] are filled.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI)
        {
            ResetBox();
            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;
            text[8] = textI;

            SetXY();
        }

        /// <summary>
        /// With 8 arguments, text[0] to text[7] are filled. Determine uses this form for page 2 of
        /// mode 0.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH)
        {
            ResetBox();
            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = textH;

            SetXY();
        }

        /// <summary>
        /// The overloads with seven or fewer arguments also write "" into the unused slots up to
        /// text[7]. Those slots already hold "" from ResetBox, so the result is the same either
        /// way.
        /// </summary>
        public void Change(string textA, string textB, string textC, string textD, string textE, string textF, string textG)
        {
            ResetBox();
            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = textG;
            text[7] = "";

            SetXY();
        }

        public void Change(string textA, string textB, string textC, string textD, string textE, string textF)
        {
            ResetBox();
            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = textF;
            text[6] = "";
            text[7] = "";

            SetXY();
        }

        public void Change(string textA, string textB, string textC, string textD, string textE)
        {
            ResetBox();
            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = textE;
            text[5] = "";
            text[6] = "";
            text[7] = "";

            SetXY();
        }

        public void Change(string textA, string textB, string textC, string textD)
        {
            ResetBox();
            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = textD;
            text[4] = "";
            text[5] = "";
            text[6] = "";
            text[7] = "";

            SetXY();
        }

        /// <summary>
        /// The three-argument form Determine uses for page 0 of mode 0: text[0] to text[2] are
        /// filled, and text[3] to text[7] are written as "".
        /// </summary>
        public void Change(string textA, string textB, string textC)
        {
            ResetBox();
            text[0] = textA;
            text[1] = textB;
            text[2] = textC;
            text[3] = "";
            text[4] = "";
            text[5] = "";
            text[6] = "";
            text[7] = "";

            SetXY();
        }

        public void Change(string textA, string textB)
        {
            ResetBox();
            text[0] = textA;
            text[1] = textB;
            text[2] = "";
            text[3] = "";
            text[4] = "";
            text[5] = "";
            text[6] = "";
            text[7] = "";

            SetXY();
        }

        /// <summary>
        /// The one-argument form Determine uses for pages 1 and 3 of mode 0. Only text[0] holds
        /// content afterwards.
        /// </summary>
        public void Change(string textA)
        {
            ResetBox();
            text[0] = textA;
            text[1] = "";
            text[2] = "";
            text[3] = "";
            text[4] = "";
            text[5] = "";
            text[6] = "";
            text[7] = "";

            SetXY();
        }

        /// <summary>
        /// Unlike Change, ChangeL does not call SetXY, so after any ChangeL overload all four
        /// coordinates are 0. Its ResetBox call also empties text, so a box holds content in only
        /// one of the two arrays at a time.
        /// </summary>
        public void ChangeL(string textA)
        {
            ResetBox();
            line[0] = textA;
        }

        /// <summary>
        /// Two arguments fill line[0] and line[1]; every other line slot is empty from ResetBox.
        /// </summary>
        public void ChangeL(string textA, string textB)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
        }

        public void ChangeL(string textA, string textB, string textC)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
        }

        public void ChangeL(string textA, string textB, string textC, string textD)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
        }

        public void ChangeL(string textA, string textB, string textC, string textD, string textE)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
        }

        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
        }

        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
        }

        /// <summary>
        /// Eight arguments fill line[0] to line[7]. The text array is blank and pressA is 0 after
        /// this call.
        /// </summary>
        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
        }

        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
            line[8] = textI;
        }

        /// <summary>
        /// Ten arguments fill line[0] to line[9]. Like every ChangeL overload, it stores null
        /// arguments as given.
        /// </summary>
        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
            line[8] = textI;
            line[9] = textJ;
        }

        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
            line[8] = textI;
            line[9] = textJ;
            line[10] = textK;
        }

        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
            line[8] = textI;
            line[9] = textJ;
            line[10] = textK;
            line[11] = textL;
        }

        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
            line[8] = textI;
            line[9] = textJ;
            line[10] = textK;
            line[11] = textL;
            line[12] = textM;
        }

        /// <summary>
        /// Fourteen arguments fill line[0] to line[13], leaving line[14] upward empty.
        /// </summary>
        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
            line[8] = textI;
            line[9] = textJ;
            line[10] = textK;
            line[11] = textL;
            line[12] = textM;
            line[13] = textN;
        }

        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN, string textO)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
            line[8] = textI;
            line[9] = textJ;
            line[10] = textK;
            line[11] = textL;
            line[12] = textM;
            line[13] = textN;
            line[14] = textO;
        }

        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN, string textO, string textP)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
            line[8] = textI;
            line[9] = textJ;
            line[10] = textK;
            line[11] = textL;
            line[12] = textM;
            line[13] = textN;
            line[14] = textO;
            line[15] = textP;
        }

        /// <summary>
        /// Seventeen arguments fill line[0] to line[16].
        /// </summary>
        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN, string textO, string textP, string textQ)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
            line[8] = textI;
            line[9] = textJ;
            line[10] = textK;
            line[11] = textL;
            line[12] = textM;
            line[13] = textN;
            line[14] = textO;
            line[15] = textP;
            line[16] = textQ;
        }

        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN, string textO, string textP, string textQ, string textR)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
            line[8] = textI;
            line[9] = textJ;
            line[10] = textK;
            line[11] = textL;
            line[12] = textM;
            line[13] = textN;
            line[14] = textO;
            line[15] = textP;
            line[16] = textQ;
            line[17] = textR;
        }

        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN, string textO, string textP, string textQ, string textR, string textS)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
            line[8] = textI;
            line[9] = textJ;
            line[10] = textK;
            line[11] = textL;
            line[12] = textM;
            line[13] = textN;
            line[14] = textO;
            line[15] = textP;
            line[16] = textQ;
            line[17] = textR;
            line[18] = textS;
        }

        /// <summary>
        /// The largest ChangeL overload fills line[0] to line[19]. Even at this size, line[20] to
        /// line[116] remain empty strings.
        /// </summary>
        public void ChangeL(string textA, string textB, string textC, string textD, string textE, string textF, string textG, string textH, string textI, string textJ, string textK, string textL, string textM, string textN, string textO, string textP, string textQ, string textR, string textS, string textT)
        {
            ResetBox();

            line[0] = textA;
            line[1] = textB;
            line[2] = textC;
            line[3] = textD;
            line[4] = textE;
            line[5] = textF;
            line[6] = textG;
            line[7] = textH;
            line[8] = textI;
            line[9] = textJ;
            line[10] = textK;
            line[11] = textL;
            line[12] = textM;
            line[13] = textN;
            line[14] = textO;
            line[15] = textP;
            line[16] = textQ;
            line[17] = textR;
            line[18] = textS;
            line[19] = textT;
        }
    }
}
