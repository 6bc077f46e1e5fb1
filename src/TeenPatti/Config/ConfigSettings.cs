using BranoVex.EventDispatcher;
using TeenPatti.Network.Packets;

namespace TeenPatti.Config
{
    /// <summary>
    /// Which lobby tiles and game variants the server's config turns on.
    /// </summary>
    public class ConfigSettings : DispatchedEvent
    {
        public readonly bool IsShowSNG;
        public readonly bool IsShowHighLimit;
        public readonly bool IsShowPrivateTables;
        public readonly bool IsShowRoyal;
        public readonly bool IsShowMuflis;
        public readonly bool IsShowBestOfFour;
        public readonly bool IsShowImagineOne;

        public ConfigSettings(SM_CONFIG config)
        {
            IsShowSNG = config.sng;
            IsShowHighLimit = config.nonLimitTables;
            IsShowPrivateTables = config.privateTablesEnabled;
            IsShowRoyal = config.royalGameTypeTables;
            IsShowMuflis = config.muflisGameTypeTables;
            IsShowBestOfFour = config.bestOfFourGameTypeTables;
            IsShowImagineOne = config.imagineOneGameTypeTables;
        }

        /// <summary>
        /// The variants panel shows when any variant besides the normal game is on.
        /// </summary>
        public bool IsShowVariations
        {
            get { return IsShowRoyal || IsShowMuflis || IsShowBestOfFour || IsShowImagineOne; }
        }
    }
}
