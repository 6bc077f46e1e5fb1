/*
 * Holds one pot's result as given at construction: the seats involved, its winners and the amount
 * won, read through IPotResult; the arrays are returned as passed in.
 */
namespace TeenPatti.GameTable.Winnings
{
	public class PotData : IPotResult
	{
		private readonly byte[] seatsInvolved;

		private readonly byte[] winners;

		private readonly long potWinnings;

		public byte[] SeatsInvolved => seatsInvolved;

		public byte[] PotWinners => winners;

		public long Winnings => potWinnings;

		public PotData(byte[] seatsInvolved, byte[] winners, long potWinnings)
		{
			this.seatsInvolved = seatsInvolved;
			this.winners = winners;
			this.potWinnings = potWinnings;
		}
	}
}
