/*
 * Passes each drag message its GameObject receives on to every object in the objects list, with
 * the same argument.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForwardMessages : MonoBehaviour {
	public List<GameObject> objects;
	/// <summary>
	/// DontRequireReceiver skips a target that has no method of that name instead of causing an
	/// error.
	/// </summary>
	private void OnDrag(Vector2 delta) { objects.ForEach((GameObject obj) => obj.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver)); }
	private void OnDragStart() { objects.ForEach((GameObject obj) => obj.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver)); }
	private void OnDragEnd() { objects.ForEach((GameObject obj) => obj.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver)); }
	private void OnDragOver(GameObject go) { objects.ForEach((GameObject obj) => obj.SendMessage("OnDragOver", go, SendMessageOptions.DontRequireReceiver)); }
}
