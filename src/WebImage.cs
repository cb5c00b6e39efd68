using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Shows a picture from the web on this object's Image; a new Load replaces one still on its way.
/// </summary>
public class WebImage : MonoBehaviour {

    Image image;
    Coroutine loading;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    public void Load(string url)
    {
        if (loading != null) StopCoroutine(loading);
        loading = StartCoroutine(load(url));
    }

    IEnumerator load(string url)
    {
        WWW www = new WWW(url);
        while (!www.isDone)
        {
            yield return null;
        }
        loading = null;
        if (www.error != null)
        {
            Debug.LogWarningFormat("WebImage {0}: {1}", url, www.error);
            yield break;
        }
        Texture2D texture = www.texture;
        image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
    }
}
