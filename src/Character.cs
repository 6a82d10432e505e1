using System;

namespace Molly_the_Were_Zompire_RPG
{
    /// <summary>
    /// An ally: a Monster's stats and statuses, with a defense bonus and four effect slots (0 fan,
    /// 1 groupie, clones or Chosen One, 2 Arr! or Power Chord, 3 Jam Session).
    /// </summary>
    class Character : Monster
    {
        public int DefPower;
        public string[] EffectName;
        public double[] EffectPower;

        public Character()
        {
            Reset();
        }

        public new void Reset()
        {
            base.Reset();

            DefPower = 0;
            EffectName = new string[4];
            EffectPower = new double[4];
            for (int i = 0; i < 4; i++)
            {
                EffectName[i] = "";
                EffectPower[i] = 0;
            }
        }

        /// <summary>
        /// A fan (Sign Autograph, Star Presence) has every stat 25% higher.
        /// </summary>
        double Fan()
        {
            if (EffectName[0] == "Fan")
            {
                return 1.25;
            }

            return 1.0;
        }

        public new int TrueStrength()
        {
            return (Int32)Math.Floor(Str * StrKaja * Fan());
        }

        public new int TrueMagic()
        {
            return (Int32)Math.Floor(Mag * MagKaja * Fan());
        }

        public new int TrueAgi()
        {
            return (Int32)Math.Floor(Agi * AgiKaja * Fan());
        }

        /// <summary>
        /// DefPower is added before the multiplier: Def 4 with DefPower 5 and DefKaja 1.25 gives 11.
        /// </summary>
        public new int TrueDef()
        {
            return (Int32)Math.Floor((Def + DefPower) * DefKaja * Fan());
        }

        public new int TrueMDef()
        {
            return (Int32)Math.Floor(MDef * MDefKaja * Fan());
        }
    }
}
