/*
 * Provides a profile Material. The attribute names ProviderMaterial as the implementation.
 */
using UnityEngine;

[CmnTools.Suice.ImplementedBy(typeof(ProviderMaterial))]
public interface IProviderMaterial
{
    Material ProfileMatInstance();
}
