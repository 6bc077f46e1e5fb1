/*
 * Holds one friend's identity and presence. Id, name and Facebook id are fixed at construction,
 * while the online and playing flags sit in DataContainers, so ServiceFriend can change them in
 * place on status updates.
 */
using BranoVex.Data;

namespace BranoVex.Friend{
	public class FriendData : IFriendData {
		public long Id { get; private set; }
		public string Name { get; private set; }
		public string FacebookId { get; private set; }
		public DataContainer<bool> Online { get; private set; }
		public DataContainer<bool> IsPlayingGame { get; private set; }

		public FriendData(long id, string name, string facebookId, bool online, bool isPlayingGame) {
			Id = id;
			Name = name;
			Online = new DataContainer<bool>(online);
			FacebookId = facebookId;			
			IsPlayingGame = new DataContainer<bool>(isPlayingGame);
		}
	}
}
