/*
 * Provides avatar textures either directly or through a callback, and loads social profile
 * pictures by callback. The token variant passes the friend back, so the caller can match each
 * result to its request.
 */
using System;
using CmnTools.Suice;
using UnityEngine;

namespace BranoVex.Image
{
    [ImplementedBy(typeof(ServiceImage))]
    public interface IServiceImage
    {
        Texture GetAvatar(long avatarId);
        Texture GetSideAvatar(long avatarId);
        void GetAvatar(long avatarId, Action<Texture> onTextureLoaded);
        void GetFacebook(string facebookId, Action<Texture, string> onTextureLoaded);
        void GetFacebookWithToken(FacebookFriend friend, Action<Texture, FacebookFriend> onTextureLoaded);
    }
}
