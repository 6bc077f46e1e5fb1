/*
 * Holds one player's profile and stats. Each value sits in a DataContainer, and one object serves
 * as all four player interfaces. The constructor fills every container except the two image
 * containers with a zero or empty value. The Update methods then overwrite the contents from
 * packet data instead of replacing the containers, so code that kept a container reference reads
 * the new values. The image containers stay null until the first UpdateFacebookImage or
 * UpdateAvatarImage call creates them.
 */
using BranoVex.Data;
using BranoVex.Player;
using TeenPatti.Network.Packets;
using UnityEngine;

namespace TeenPatti.Player
{
	public class PlayerData : IPlayerData, IPlayerInfo, IPlayerStat, IPlayerImage
	{
	    /// <summary>
	    /// Creating the containers here lets the Update methods assign .Data without null checks.
	    /// FacebookImage and AvatarImage are left null on purpose.
	    /// </summary>
	    public PlayerData()
	    {
            FacebookId = string.Empty;
            AvatarId = new DataContainer<int>(0);
	        Gold = new DataContainer<int>(0);
	        UniqueId = 0; 
            Exp = new DataContainer<long>(0);
            Chips = new DataContainer<long>(0);   
            TableChips = new DataContainer<long>(0); 
	        IsVip = new DataContainer<bool>(false);
	        IsOnline = new DataContainer<bool>(false);          
            DisplayName = new DataContainer<string>(string.Empty); 
	        RegistrationDate = 0;
            PotsWin = new DataContainer<int>(0);
            CountAllIn = new DataContainer<int>(0);
            CountPacked = new DataContainer<int>(0);
            GamesPlayed = new DataContainer<int>(0); 
            BiggestPotWin = new DataContainer<long>(0);
            BiggestChipsLevel = new DataContainer<long>(0);
            BiggestHand = new DataContainer<TeenpattiHand>(new TeenpattiHand());
        }

	    /// <summary>
	    /// All three views return this same object, so a change made through one interface shows
	    /// through the others.
	    /// </summary>
	    public IPlayerInfo PlayerInfo
	    { 
		    get { return this; }
	    }

	    public IPlayerStat PlayerStat 
	    { 
		    get { return this;}
	    }

	    public IPlayerImage PlayerImage 
	    { 
		    get { return this;}
	    }

	    public long UniqueId { get; private set; }
        public long RegistrationDate { get; private set; }
	    public DataContainer<int> Gold { get; private set; }
        public DataContainer<long> Exp { get; private set; }
        public DataContainer<long> Chips { get; private set; }
        public DataContainer<long> TableChips { get; private set; }
        public DataContainer<bool> IsVip { get; private set; }
        public DataContainer<int> PotsWin { get; private set; }
        public DataContainer<int> CountAllIn { get; private set; }
        public DataContainer<bool> IsOnline { get; private set; }
        public DataContainer<int> CountPacked { get; private set; }
        public DataContainer<int> GamesPlayed { get; private set; }
        public DataContainer<string> DisplayName { get; private set; }
        public DataContainer<long> BiggestPotWin { get; private set; }
        public DataContainer<long> BiggestChipsLevel { get; private set; }
        public DataContainer<TeenpattiHand> BiggestHand { get; private set; }
	    public string FacebookId { get; private set; }
	    public DataContainer<Texture> FacebookImage { get; private set; }
	    public DataContainer<int> AvatarId { get; private set; }
	    public DataContainer<Texture> AvatarImage { get; private set; }

	    /// <summary>
	    /// TableChips is filled from the same Chips value as Chips. Gold and FacebookId are not
	    /// touched here and keep their previous values.
	    /// </summary>
	    public void UpdatePlayerInfo(IPlayerInfoPacketData playerInfo)
	    {
	        Exp.Data = playerInfo.Exp;
	        Chips.Data = playerInfo.Chips;   
	        TableChips.Data = playerInfo.Chips; 
	        IsVip.Data = playerInfo.IsVip;
	        UniqueId = playerInfo.UniqueId;
	        IsOnline.Data = playerInfo.IsOnline;
	        DisplayName.Data = playerInfo.UserName;  
	    }

	    public void UpdatePlayerStats(IPlayerStatsPacketData playerStats)
	    {
	        PotsWin.Data = playerStats.PotsWon;
	        CountAllIn.Data = playerStats.CountAllIn;
	        CountPacked.Data = playerStats.CountPacked; 
	        GamesPlayed.Data = playerStats.GamesPlayed; 
	        BiggestPotWin.Data = playerStats.BiggestPotWon;
	        BiggestChipsLevel.Data = playerStats.BiggestChipsLevel;
	        // BiggestHand is read through IPublicPlayerStats, so a stats object that does not
	        // implement it throws InvalidCastException.
	        BiggestHand.Data = ((IPublicPlayerStats)playerStats).BiggestHand;
	        RegistrationDate = playerStats.RegistrationDate;
	    }
	    
	    public void UpdateFacebookImage(string id, Texture texture)
	    {
            FacebookId = id;
	        // The first call creates the container. Later calls reuse it, so anyone holding the
	        // container sees the new texture.
	        if (FacebookImage == null)
	        {
	            FacebookImage = new DataContainer<Texture>(texture);   
	        }
	        else
	        {
	            FacebookImage.Data = texture;
	        }
	    }

	    public void UpdateAvatarImage(int id, Texture texture)
	    {
	        AvatarId.Data = id;              
	        if (AvatarImage == null)
	        {
	            AvatarImage = new DataContainer<Texture>(texture);
	        }
	        else
	        {
	            AvatarImage.Data = texture;
	        }
	    }
    }
}
