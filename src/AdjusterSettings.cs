/*
 * Carries option flags as public fields; SaveAll is the only one that can still be changed after
 * construction, the others are readonly.
 */
namespace ZalviRa
{
    public sealed class AdjusterSettings
    {
        public bool SaveAll;

        public readonly bool WithoutModem;
        public readonly bool ChangeInternalTemp;
        public readonly bool ChangeIdNum;
        public readonly bool ChangeUbat;
        public readonly bool ChangeUext;

        /// <summary>
        /// Leaves the four Change flags at false; only the six-argument constructor below sets
        /// them.
        /// </summary>
        public AdjusterSettings(bool withoutModem, bool saveAll)
        {
            WithoutModem = withoutModem;
            SaveAll = saveAll;
        }

        public AdjusterSettings(bool withoutModem, bool saveAll, bool changeInternalTemp, bool changeIdNum, bool changeUbat, bool changeUext)
        {
            SaveAll = saveAll;
            WithoutModem = withoutModem;
            ChangeInternalTemp = changeInternalTemp;
            ChangeIdNum = changeIdNum;
            ChangeUbat = changeUbat;
            ChangeUext = changeUext;
        }
    }
}
