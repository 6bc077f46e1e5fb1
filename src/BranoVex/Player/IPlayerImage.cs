/*
 * Player pictures: the Facebook and avatar images sit in DataContainer wrappers. Each update
 * method takes an id together with its matching texture.
 */
using BranoVex.Data;
using UnityEngine;

namespace BranoVex.Player
{
  public interface IPlayerImage
  {
    string FacebookId { get; }
    DataContainer<Texture> FacebookImage { get; }
    DataContainer<int> AvatarId { get; }
    DataContainer<Texture> AvatarImage { get; }

    void UpdateAvatarImage (int id, Texture texture);
    void UpdateFacebookImage(string id, Texture texture);
  }
}
