using UnityEngine;

/// <summary>
/// One cross-promotion ad of NADSManager's list, with its image packed into texture at rect.
/// </summary>
public class NADSItem {
    public string app;
    public string app_id;
    public string image_url;
    public string click_url;
    public int chance;
    public Texture2D texture;
    public Rect rect;
}
