/*
 * Drives the open interface from text commands. Execute splits a line and sends it to Show, Click,
 * Type or an Escape key press, and returns the text to print, which is empty when there is nothing
 * to report. Every lookup starts from OpenViews, which walks the layer roots in SearchOrder, so
 * popups are listed and searched before the default layer. Click and Type find their target
 * through Find, which matches each path name depth first among active children. Type falls back to
 * Click for a button that opens the on-screen keyboard.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using BranoVex.Interface;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands a player's hands stand for: click, type, back and show. Names are GameObject (element)
/// names, searched in the open views, popups first. Each command returns what it prints.
/// </summary>
public static class HostConsole
{
    /// <summary>Layer roots in search order: what lies on top first.</summary>
    private static readonly string[] SearchOrder =
    {
        "SystemPopupInterface", "PopupInterface", "NotificationInterface", "LoadingInterface", "DefaultInterface"
    };

    public static string Execute(string line)
    {
        // The line splits into at most three words, so the third keeps the rest of the line: "type
        // Name hello world" gives the value "hello world".
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return "";
        }
        switch (words[0])
        {
            case "show": return Show();
            case "back": Engine.PressKey(KeyCode.Escape); return "";
            // A click with no name, or with more than one word after it, falls through to the
            // usage text, as does any unknown command; wait and quit are listed there because
            // Program handles them before Execute is called.
            case "click" when words.Length == 2: return Click(words[1]);
            // "type Name" with nothing after it types an empty string.
            case "type" when words.Length >= 2: return Type(words[1], words.Length == 3 ? words[2] : "");
            default: return "commands: click Name | click View/Name | type Name text | back | show | wait seconds | quit";
        }
    }

    /// <summary>The open views: active GameObjects with a GuiView right under the layer roots.</summary>
    public static List<GameObject> OpenViews()
    {
        List<GameObject> views = new List<GameObject>();
        foreach (string layer in SearchOrder)
        {
            // A layer root that is not found leaves root null, and the loop condition then skips
            // that layer instead of failing.
            GameObject root = GameObject.Find(layer);
            for (int i = 0; root != null && i < root.transform.childCount; i++)
            {
                GameObject view = root.transform.GetChild(i).gameObject;
                // Only direct children of a layer root count, and only while active in the whole
                // hierarchy, so a view under an inactive parent is left out.
                if (view.activeInHierarchy && view.GetComponent<GuiView>() != null)
                {
                    views.Add(view);
                }
            }
        }
        return views;
    }

    public static string Show()
    {
        StringBuilder text = new StringBuilder();
        foreach (GameObject view in OpenViews())
        {
            // Each view line names its layer root in brackets, for example "ViewCommonLobby
            // (DefaultInterface)".
            text.Append(view.name).Append(" (").Append(view.transform.parent.name).Append(")\n");
            ShowChildren(view.transform, "  ", text);
        }
        // The trailing newline is removed so the printed block does not end with a blank line.
        return text.Length == 0 ? "no open views" : text.ToString().TrimEnd('\n');
    }

    private static void ShowChildren(Transform parent, string indent, StringBuilder text)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            string state = State(child);
            bool subView = child.GetComponent<GuiView>() != null;
            // A plain container with no state and no GuiView is not printed, but its children are
            // still walked at the same indent, so layout-only levels vanish from the tree.
            if (state != null || subView)
            {
                text.Append(indent).Append(child.name).Append(state).Append(child.activeSelf ? "" : " hidden").Append('\n');
            }
            // An inactive child is printed with "hidden", but its subtree is skipped.
            if (child.activeSelf)
            {
                ShowChildren(child.transform, state != null || subView ? indent + "  " : indent, text);
            }
        }
    }

    /// <summary>The element's state, or null for an object that is neither an element nor a UI control.</summary>
    private static string State(GameObject obj)
    {
        StringBuilder state = new StringBuilder();
        Text label = obj.GetComponent<Text>();
        InputField input = obj.GetComponent<InputField>();
        Button button = obj.GetComponent<Button>();
        Toggle toggle = obj.GetComponent<Toggle>();
        Slider slider = obj.GetComponent<Slider>();
        RawImage picture = obj.GetComponent<RawImage>();
        // An InputField takes the place of a Text label, so a field prints as input "text" rather
        // than as its label.
        if (input != null)
        {
            state.Append(" input \"").Append(input.text).Append('"');
        }
        else if (label != null)
        {
            state.Append(" \"").Append(label.text).Append('"');
        }
        if (button != null)
        {
            state.Append(button.interactable ? " button" : " button disabled");
        }
        if (toggle != null)
        {
            state.Append(toggle.isOn ? " on" : " off");
        }
        if (slider != null)
        {
            // The invariant culture makes the value always print with a dot, e.g. 0.5.
            state.Append(" = ").Append(slider.value.ToString(CultureInfo.InvariantCulture));
        }
        if (picture != null && picture.texture != null)
        {
            state.Append(" image ").Append(picture.texture.name);
        }
        // A GuiElement with no control state returns the empty string rather than null, so it is
        // still listed, by name alone.
        return state.Length > 0 || obj.GetComponent<GuiElement>() != null ? state.ToString() : null;
    }

    public static string Click(string path)
    {
        GameObject obj = Find(path, out string error);
        if (obj == null)
        {
            return error;
        }
        Button button = obj.GetComponent<Button>();
        Toggle toggle = obj.GetComponent<Toggle>();
        // A Button wins over a Toggle on the same object; onClick is invoked directly, without
        // pointer events.
        if (button != null && button.interactable)
        {
            button.onClick.Invoke();
        }
        else if (toggle != null && toggle.interactable)
        {
            // Setting isOn flips the toggle as a click would; a disabled button or a disabled
            // toggle both end in the not-interactable message.
            toggle.isOn = !toggle.isOn;
        }
        else
        {
            return path + (button != null || toggle != null ? " is not interactable" : " is not a button");
        }
        // An empty result means success, so nothing is printed.
        return "";
    }

    public static string Type(string path, string value)
    {
        GameObject obj = Find(path, out string error);
        if (obj == null)
        {
            return error;
        }
        InputField input = obj.GetComponent<InputField>();
        Slider slider = obj.GetComponent<Slider>();
        if (input != null)
        {
            input.text = value;
            // onEndEdit is raised by hand with the same text, as it is when the player finishes
            // editing.
            input.onEndEdit.Invoke(value);
        }
        else if (slider != null && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
        {
            // A value that does not parse skips this branch and ends at the button check or at the
            // not-an-input-field message.
            slider.value = number;
        }
        else if (obj.GetComponent<Button>() != null)
        {
            // A button that opens the on-screen keyboard: the text is typed there and the keyboard closed with done.
            Engine.Keyboard = null;
            // Keyboard was cleared just before, so a non-null value after this click can only come
            // from the click itself.
            string clicked = Click(path);
            // This fails with the click's own message if the click failed, or with a no-keyboard
            // message if the click opened none.
            if (clicked.Length > 0 || Engine.Keyboard == null)
            {
                return clicked.Length > 0 ? clicked : path + " opens no keyboard";
            }
            Engine.Keyboard.text = value;
            // done is set only after text, so the keyboard closes holding the typed value.
            Engine.Keyboard.done = true;
        }
        else
        {
            return path + " is not an input field";
        }
        return "";
    }

    /// <summary>
    /// Finds the active GameObject at "Name" or "View/Name" (more levels allowed) in the open views, popups first.
    /// A name matches a GameObject's name or a GuiElement's custom key.
    /// </summary>
    public static GameObject Find(string path, out string error)
    {
        // "ViewCommonLobby/Panel/Play" splits into three names; "Play" on its own is a single name
        // searched in every open view.
        string[] names = path.Split('/');
        IEnumerable<GameObject> scope = OpenViews();
        string viewName = names[0];
        // If the first name matches an open view, the search is limited to views of that name and
        // the name is dropped; otherwise it is treated as an element name and all views are
        // searched.
        if (scope.Any(view => view.name == viewName))
        {
            scope = scope.Where(view => view.name == viewName);
            names = names.Skip(1).ToArray();
        }
        foreach (GameObject view in scope)
        {
            Transform found = view.transform;
            foreach (string name in names)
            {
                // Each name is looked up under the match for the previous one, and only the first
                // depth-first match is kept; once one name fails, the rest of the path stays null.
                found = found == null ? null : FindActive(found, name);
            }
            if (found != null)
            {
                error = null;
                return found.gameObject;
            }
        }
        // The error message lists the open views so it shows what was searched.
        error = "no active element " + path + " in the open views (" + string.Join(", ", OpenViews().Select(v => v.name)) + ")";
        return null;
    }

    private static Transform FindActive(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            // An inactive child and its whole subtree are skipped.
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            GuiElement element = child.GetComponent<GuiElement>();
            // The GameObject name is tested first, and the custom key is compared only when
            // UseCustomKey is set.
            if (child.name == name || element != null && element.UseCustomKey && element.CustomKey == name)
            {
                return child;
            }
            // The search is depth first: a child's whole subtree is searched before its next
            // sibling.
            Transform found = FindActive(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
