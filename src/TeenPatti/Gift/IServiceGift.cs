/*
 * Applies a gift to a seat for a remaining duration, and checks a received gift packet.
 */
using CmnTools.Suice;
using TeenPatti.Network.Packets;

namespace TeenPatti.Gift
{
	[ImplementedBy(typeof(ServiceGift))]
	public interface IServiceGift
	{
		void SetGift(int seatIndex, int giftId, int durationLeft);
		bool IsValidGift(GiftPacketData gift);
	}
}
