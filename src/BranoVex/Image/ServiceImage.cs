/*
 * Supplies textures for profile pictures and avatars. Facebook pictures are delivered through
 * callbacks: the caller first receives a default texture, loaded once in Initialize, and then
 * downloaded images as they arrive through the task manager. Avatar and side-avatar textures are
 * loaded from Resources by id.
 */
using System;
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Localization;
using BranoVex.SocialPlatforms.Facebook;
using BranoVex.Util.TaskManager;
using UnityEngine;
using BranoVex.Util;
using TeenPatti.Network.Packets;

namespace BranoVex.Image {
	[Singleton]
	public class ServiceImage : GameData, InitializeDependency, IServiceImage {
		private const string NO_FACEBOOK_ID = "";

		private readonly IUnityTaskManager taskManager;
        private Texture defaultFBImage;
		[Inject]
		public ServiceImage(IUnityTaskManager taskManager, IMappedGameDataManager mappedGameDataManager, ILocalizationManager localizationManager) : base(mappedGameDataManager, localizationManager) {
			this.taskManager = taskManager;
		}

		public void Initialize() {
			defaultFBImage = Resources.Load<Texture>("FBDefaultImage");
		}

		public void GetFacebook(string facebookId, Action<Texture, string> onTextureLoaded) {
			// For one call the callback can run up to three times: default image, small picture,
			// then large picture. Initialize must have run first, or the default texture is null.
			onTextureLoaded(defaultFBImage, facebookId);

			if (facebookId != NO_FACEBOOK_ID) {
				Action<FacebookImageSize, Action<Texture, string>> loadFBImage = null;
				loadFBImage = (FacebookImageSize imageSize, Action<Texture, string> callback) => {
					string fbImageUrl = string.Format("http://graph.facebook.com/{0}/picture?height={1}&width={1}&type=normal", facebookId, (int)imageSize);
					this.taskManager.LoadWWW(fbImageUrl, (WWW www) => {
						if (www.size > 0)
						{
							callback(www.texture, facebookId);
						}
						else
						{
							Debug.LogError("Failed to load Facebook Image, url: " + fbImageUrl + " error: " + www.error);
						}
					});
				};					

				// The large picture is requested only after the small one loads, so a failed small
				// download also skips the large one; each failure is only logged.
				loadFBImage(FacebookImageSize.SMALL, (Texture texture, string fbId) => {
					onTextureLoaded(texture, facebookId);
					loadFBImage(FacebookImageSize.LARGE, onTextureLoaded);
				});
			}
		}

		public void GetFacebookWithToken(FacebookFriend friend, Action<Texture, FacebookFriend> onTextureLoaded) {
			onTextureLoaded(defaultFBImage, friend);
			// Silhouette pictures are not downloaded, so the caller keeps the default texture.
			if (!friend.picture.data.is_silhouette) {
				this.taskManager.LoadWWW(friend.picture.data.url, (WWW www) => {
					if (www.size > 0) {
						onTextureLoaded(www.texture, friend);
					}
					else {
						Debug.LogError("Failed to load Facebook Image, url: " + www.url + " error: " + www.error);
					}
				});
			}
		}        

		public void GetAvatar(long avatarId, Action<Texture> onTextureLoaded) {
			onTextureLoaded(GetAvatar(avatarId));
		}

		public Texture GetAvatar(long avatarId) {
			// For example, avatarId 7 loads the resource named avatarID_7; Resources.Load returns
			// null if no such texture exists.
			return Resources.Load<Texture>(string.Format("avatarID_{0}", avatarId));
		}

		public Texture GetSideAvatar(long avatarId) {
			return Resources.Load<Texture>(string.Format("side_{0}", avatarId));
		}
	}
}
