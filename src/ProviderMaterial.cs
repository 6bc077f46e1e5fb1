using CmnTools.Suice;
using UnityEngine;

/// <summary>
/// Hands out copies of the profile picture material, so each user can set its own texture.
/// </summary>
[Singleton]
public class ProviderMaterial : IProviderMaterial
{
    private readonly Material profileMaterial = new Material();

    public Material ProfileMatInstance()
    {
        return new Material(profileMaterial);
    }
}
