using System;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using UnityEngine;

/// <summary>
/// The first scene as the Unity player would load it: the interface-layer roots with the precached views under them,
/// the pool holders, and last the GameObject with TeenPattiInjector (its Awake finds all of them).
/// A file that does not exist yet is skipped with a note, so the scene holds what exists.
/// </summary>
public static class HostScene
{
    /// <summary>Layer root and view name of each precached view (the controllers' InterfaceLayerData and GetViewName).</summary>
    public static readonly string[] PrecachedViews =
    {
        "LoadingInterface/ViewCommonLoading", "DefaultInterface/ViewCommonLobby",
        "LoadingInterface/ViewCommonNotification", "PopupInterface/ViewNotificationJoinFriend"
    };

    /// <summary>The tags the pool managers look up; the item prefab of each is the file Pools/tag.</summary>
    public static readonly string[] PoolTags =
    {
        "PlayingCards", "Leaderboard", "GiftItem", "GameRequest", "SNG_GroupPayout", "IAPPacks", "InviteFriend", "PDM"
    };

    public static Action<string> Log = Console.WriteLine;

    /// <summary>Builds the scene; with withInjector false, the caller adds TeenPattiInjector (AddInjector) itself.</summary>
    public static void Build(bool withInjector = true)
    {
        foreach (InterfaceLayer layer in Enum.GetValues(typeof(InterfaceLayer)))
        {
            GameObject root = new GameObject(layer.ToString(), typeof(RectTransform));
            root.tag = layer.ToString();
        }
        foreach (string entry in PrecachedViews)
        {
            string[] parts = entry.Split('/');
            GameObject view = Instantiate("Views/" + parts[1], GameObject.Find(parts[0]).transform, "skipped");
            if (view != null)
            {
                view.name = parts[1];
            }
        }
        foreach (string tag in PoolTags)
        {
            GameObject holder = new GameObject(tag, typeof(RectTransform));
            holder.tag = tag;
            holder.SetActive(false);
            GameObject item = Instantiate("Pools/" + tag, holder.transform, "an empty item instead");
            if (item == null)
            {
                item = new GameObject(tag + "Item", typeof(RectTransform), typeof(GuiView));
                item.transform.SetParent(holder.transform, false);
            }
            ElementPooledItem pool = holder.AddComponent<ElementPooledItem>();
            pool.PrefabToClone = item;
            pool.PrefabItems = new GameObject[0];
            holder.SetActive(true);
        }
        if (withInjector)
        {
            AddInjector();
        }
    }

    public static TeenPattiInjector AddInjector()
    {
        return new GameObject("TeenPattiInjector").AddComponent<TeenPattiInjector>();
    }

    private static GameObject Instantiate(string path, Transform parent, string note)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            Log("host: no file Resources/" + path + ".json, " + note);
            return null;
        }
        GameObject obj = (GameObject)UnityEngine.Object.Instantiate(prefab);
        obj.transform.SetParent(parent, false);
        return obj;
    }
}
