/*
 * Describes one avatar: its id, ordering, image, unlock level and price. UpdateIsOwned is its only
 * mutator and marks the avatar owned by default.
 */
using UnityEngine;

namespace BranoVex.Avatar
{
    public interface IAvatarData
    {
        long Id { get; }
        short Order { get; }
        bool IsOwned { get; }
        Texture Image { get; }
        int LevelRequired { get; }
        string DisplayName { get; }
        long CurrencyRequired { get; }
        CurrencyType CurrencyType { get; }

        void UpdateIsOwned(bool isOwned = true);
    }
}
