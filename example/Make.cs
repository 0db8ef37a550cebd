/*
 * Creates the objects the scene builders need: named GameObjects at a local position, box
 * colliders, UI Text and Image elements, and hidden dialogs. Each helper returns what it made, so
 * calls nest inside one another.
 */
using UnityEngine;
using UnityEngine.UI;

// Small helpers the scene builders share: objects as a scene file would hold them, with blank art.
public static class Make
{
    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        // SetParent with false keeps the local values, so the position set on the next line is
        // read relative to the parent. With no parent, the object stays at the scene root.
        if (parent) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    public static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    public static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    public static T Item<T>(string name, Transform parent, float x, float y, float z) where T : Component
    {
        GameObject go = Obj(name, parent, x, y, z);
        // Every item gets a solid 1×1×1 box and its own material before the requested component is
        // added.
        Box(go, 1, 1, 1);
        go.AddComponent<MeshRenderer>().material = new Material(name);
        return go.AddComponent<T>();
    }

    public static Text Text(string name, Transform parent, string text = "")
    {
        // The object is created with a RectTransform, so the text sits on a UI rect from the
        // start.
        var t = new GameObject(name, typeof(RectTransform)).AddComponent<Text>();
        t.transform.SetParent(parent, false);
        t.text = text;
        return t;
    }

    public static Image Image(string name, Transform parent)
    {
        var image = new GameObject(name, typeof(RectTransform)).AddComponent<Image>();
        image.transform.SetParent(parent, false);
        return image;
    }

    public static GameObject Dialog(string name, Transform parent)
    {
        return Off(Image(name, parent).gameObject);
    }
}
