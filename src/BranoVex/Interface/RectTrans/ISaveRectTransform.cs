/*
 * Looks up RectData by a string key and sets a rect transform from a key.
 */
namespace BranoVex.Interface.RectTrans {

    public interface ISaveRectTransform {
        RectData GetRectData (string key);
        void SetRectTransform(string key);
    }
}
