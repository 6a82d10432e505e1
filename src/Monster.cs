/*
 * Holds one enemy's combat state: base stats, current and maximum HP and MP, buff multipliers,
 * elemental and status resistances, status counters, and up to three named AI actions with powers.
 * CreateMonster is the main entry point. It calls Reset to return every field to a neutral
 * default, fills stats from a fixed table keyed by the monster's name, sets the display name
 * through Proper, and starts HP at MaxHP. LoseHP and GainHP keep HP within 0 and MaxHP; LoseMP and
 * GainMP do the same for MP. The True* methods combine each stat with its multiplier. The the and
 * The fields stay empty until Proper runs, so callers should build monsters through CreateMonster.
 */
using System;
using System.Resources;

namespace Molly_the_Were_Zompire_RPG
{
    class Monster
    {
        public String name;
        public String the;
        public String The;
        public Int32 LV;
        public Int32 Str;
        public Int32 Mag;
        public Int32 Agi;
        public Int32 Vit;
        public Int32 HP;
        public Int32 MaxHP;
        public Int32 MP;
        public Int32 MaxMP;
        public Int32 Def;
        public Int32 MDef;
        /// <summary>
        /// Elemental resistances are doubles that Reset sets to 1.0. CreateMonster changes some per
        /// monster, for example DarkRes 2.0 for the Berserker and Bandit Chief, and FireRes 0.5 for
        /// the Hedge Mage.
        /// </summary>
        public Double EarthRes;
        public Double FireRes;
        public Double WaterRes;
        public Double ElecRes;
        public Double DarkRes;
        public Double LightRes;
        /// <summary>
        /// Status resistances are integers, unlike the elemental ones. Reset sets them to 1, and
        /// only the Hedge Mage changes one, setting StunRes to 0.
        /// </summary>
        public Int32 CharmRes;
        public Int32 StunRes;
        public Int32 SleepRes;
        public Int32 PoisonRes;
        /// <summary>
        /// AIName and AIPower are parallel three-slot arrays. NumberAI counts how many leading
        /// slots hold an action: it is 1 by default and 2 for the Berserker, whose second slot is
        /// Wild Attack with power 25.
        /// </summary>
        public String [] AIName;
        public Int32 [] AIPower;
        public Int32 NumberAI;
        public Int32 Moved;
        public Int32 Defend;
        public Int32 Poison;
        public Int32 Charm;
        public Int32 Stun;
        public Int32 Blind;
        public Int32 Sleep;
        public Int32 Curse;
        /// <summary>
        /// Kaja fields are multipliers applied to Str, Mag, Agi, Def and MDef by the True* methods.
        /// A value of 1.0, set by Reset, leaves the stat unchanged.
        /// </summary>
        public Double StrKaja;
        public Double MagKaja;
        public Double AgiKaja;
        public Double DefKaja;
        public Double MDefKaja;

        public Monster()
        {
            // Reset allocates the AI arrays, so every new Monster has non-null AIName and AIPower
            // and empty action names.
            Reset();
        }

        public void Reset()
        {
            name = "";
            the = "";
            The = "";
            LV = 0;
            Str = 0;
            Mag = 0;
            Agi = 0;
            Vit = 0;
            HP = 0;
            MaxHP = 0;
            MaxMP = 0;
            MP = 0;
            Def = 0;
            MDef = 0;

            StrKaja = 1.0;
            MagKaja = 1.0;
            AgiKaja = 1.0;
            DefKaja = 1.0;
            MDefKaja = 1.0;

            EarthRes = 1.0;
            FireRes = 1.0;
            WaterRes = 1.0;
            ElecRes = 1.0;
            DarkRes = 1.0;
            LightRes = 1.0;
            CharmRes = 1;
            StunRes = 1;
            SleepRes = 1;
            PoisonRes = 1;

            Moved = 0;
            Defend = 0;
            Poison = 0;
            Charm = 0;
            Stun = 0;
            Blind = 0;
            Sleep = 0;
            Curse = 0;

            // New arrays are allocated on every Reset, so a reference to the old arrays held
            // elsewhere no longer tracks this monster.
            AIName = new String [3];
            AIPower = new Int32 [3];
            NumberAI = 1;
            for(int i = 0; i < 3; i++)
            {
                AIName[i] = "";
                AIPower[i] = 0;
            }
        }

        /// <summary>
        /// Passing true stores the bare name in both fields, for proper names. Passing false
        /// prefixes a lowercase and a capitalised article; for example, the Bandit gives "the
        /// Bandit" and "The Bandit". Call it after name is set, because it copies name at that
        /// moment.
        /// </summary>
        public void Proper(bool prop)
        {
            if (prop)
            {
                the = name;
                The = name;
            }
            else
            {
                the = "the " + name;
                The = "The " + name;
            }
        }

        /// <summary>
        /// Clamps at zero: with HP 10 and loss 15, HP becomes 0 rather than -5. When loss equals
        /// HP, the else branch also reaches 0.
        /// </summary>
        public void LoseHP(int loss)
        {
            if (loss > HP)
            {
                HP = 0;
            }
            else
            {
                HP -= loss;
            }
        }

        public void LoseMP(int loss)
        {
            if (loss > MP)
            {
                MP = 0;
            }
            else
            {
                MP -= loss;
            }
        }

        /// <summary>
        /// Caps at MaxHP after adding: with HP 20, MaxHP 25 and gain 10, HP becomes 30 and is then
        /// cut back to 25.
        /// </summary>
        public void GainHP(int gain)
        {
            HP += gain;
            if (HP > MaxHP)
                HP = MaxHP;
        }

        public void GainMP(int gain)
        {
            MP += gain;
            if (MP > MaxMP)
                MP = MaxMP;
        }

        /// <summary>
        /// Rounds down after scaling: Str 11 with StrKaja 1.5 gives 16.5, which becomes 16. The
        /// other True* methods work the same way on their own stat and multiplier.
        /// </summary>
        public int TrueStrength()
        {
            return (Int32)Math.Floor(Str * StrKaja);
        }


        public int TrueMagic()
        {
            return (Int32)Math.Floor(Mag * MagKaja);
        }


        public int TrueAgi()
        {
            return (Int32)Math.Floor(Agi * AgiKaja);
        }


        public int TrueDef()
        {
            return (Int32)Math.Floor(Def * DefKaja);
        }


        public int TrueMDef()
        {
            return (Int32)Math.Floor(MDef * MDefKaja);
        }

        public void CreateMonster(String whichMonster)
        {
            // Resetting first keeps a previous monster's buffs, statuses, resistances and AI slots
            // from carrying over to the new one.
            this.Reset();

            // Every monster starts with Attack in slot 0. Cases that need a different first action
            // overwrite it.
            AIName[0] = "Attack";
            name = whichMonster;

            switch(whichMonster)
            {
                case "Bandit":
                MaxHP = 25;
                Def = 1;
                MDef = 0;
                Agi = 4;
                Str = 11;
                Mag = 1;
                this.Proper(false);
                break;

                case "Berserker":
                MaxHP = 45;
                Def = 3;
                MDef = 1;
                Agi = 6;
                Str = 15;
                Mag = 2;

                //Add Wild Attack
                AIName[1] = "Wild Attack";
                AIPower[1] = 25;
                NumberAI = 2;

                DarkRes = 2.0;

                this.Proper(false);
                break;
                
                case "Hedge Mage":
                MaxHP = 15;
                Def = 0;
                MDef = 5;
                Agi = 7;
                Str = 10;
                Mag = 12;

                // The Hedge Mage replaces Attack with Fireball instead of adding a slot, so
                // NumberAI stays 1.
                AIName[0] = "Fireball";
                AIPower[0] = 12;

                FireRes = 0.5;
                StunRes = 0;

                this.Proper(false);
                break;

                case "Bandit Chief":
                MaxHP = 80;
                Def = 4;
                MDef = 2;
                Agi = 3;
                Str = 20;
                Mag = 4;

                DarkRes = 2.0;

                this.Proper(false);
                break;

                case "Punching Bag":
                MaxHP = 10000;
                Def = 0;
                MDef = 0;
                Agi = 1;
                Str = 0;
                Mag = 0;

                this.Proper(false);
                break;
            }

            // Monsters start at full health. A name not in the switch leaves MaxHP at 0, so HP is
            // 0 and the and The stay empty. No case sets MaxMP, so MP stays 0 for every listed
            // monster.
            HP = MaxHP;
        }

    }
}
