/*
 * Holds one avatar's display data and unlock requirements (level, currency amount and type); every
 * value is fixed at construction except IsOwned, which UpdateIsOwned can change later.
 */
using CmnTools.Suice;
using UnityEngine;
using BranoVex.Shutdown;
using BranoVex.Data;

namespace BranoVex.Avatar
{
	public class AvatarData : IAvatarData
	{
	    public AvatarData(int levelRequired, long currencyRequired, CurrencyType currencyType, bool isOwned, short order, long id, string displayName ,Texture image)
	    {
	        Id = id;
	        Image = image;
	        Order = order;
            IsOwned = isOwned;
            DisplayName = displayName;
            CurrencyType = currencyType;
            LevelRequired =  levelRequired;
            CurrencyRequired = currencyRequired;
        }

	    public long Id { get; private set; }
	    public short Order { get; private set; }
	    public bool IsOwned { get; private set; }
	    public Texture Image { get; private set; }
	    public int LevelRequired { get; private set; }
	    public string DisplayName { get; private set; }
	    public long CurrencyRequired { get; private set; }
	    public CurrencyType CurrencyType { get; private set; }
	    
		/// <summary>
		/// The default of true means a call without arguments marks the avatar as owned; passing
		/// false removes ownership.
		/// </summary>
		public void UpdateIsOwned(bool isOwned = true)
		{
			IsOwned = isOwned;
		}
    }
}
