/*
 * Downloads a list of house ads at startup and picks one at random, weighted by each item's
 * chance. Start is a coroutine. It first builds defaultAd from defaultNADSTexture, then requests
 * the XML list for nadsIdentifier and parses each item element with TinyXmlReader. It downloads
 * each item's image into that item's own texture, and only after the loop replaces ads. getAd
 * returns defaultAd while ads is null or empty, and records in usingDefaultNAD which kind it
 * returned. Before Start has run, defaultAd is still null.
 */
using System;
using System.Collections;
using UnityEngine;

public class NADSManager : MonoBehaviour {
    public Texture2D defaultNADSTexture;

    private static volatile NADSManager _instance;
    private static object _lock = new object();
    private NADSManager() { }

    private string result;
    private NADSItem defaultAd;
    public NADSItem[] ads;

    public string appleNadsIdentifier = "YOUR_APPLE_APP_ID";
    public string androidNadsIdentifier = "YOUR_ANDROID_APP_ID";

    public bool usingDefaultNAD = true;

    public string nadsIdentifier = "YOUR_APPLE_APP_ID";

    public static NADSManager instance {
        get {
            if(_instance == null) {
                lock(_lock) {
                    GameObject go = new GameObject();
                    go.AddComponent("NADSManager");
                    _instance = go.GetComponent<NADSManager>();
                    go.name = _instance.GetType().ToString();
                }
            }

            return _instance;
        }
    }

    private void Awake() {
        // Same singleton rule as ChartboostManager: the first instance wins, and later copies
        // destroy their GameObject.
        if(_instance != null && _instance != this) {
            Destroy(this.gameObject);
            return;
        }

        if(_instance == null)
            _instance = GetComponent<NADSManager>();

        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    IEnumerator Start () {
        result = "Request not complete";

        // The Android identifier overwrites any inspector value of nadsIdentifier on every run,
        // and appleNadsIdentifier is not read in this file.
        nadsIdentifier = androidNadsIdentifier;

        defaultAd = new NADSItem();

        defaultAd.texture = new Texture2D(512, 256);
        Texture2D[] defaultTextures = new Texture2D[1];
        defaultTextures[0] = defaultNADSTexture;
        // PackTextures copies the source into the 512x256 texture and returns its area in UV
        // coordinates (0 to 1), which becomes rect.
        Rect[] defaultRects = defaultAd.texture.PackTextures(defaultTextures, 0);
        defaultAd.rect = defaultRects[0];


        // EscapeURL keeps characters in the identifier from breaking the query string.
        WWW nadsRequest = new WWW("https://nads.example/featureadsurl.php?id=" + WWW.EscapeURL(nadsIdentifier));
        while(!nadsRequest.isDone) {
            yield return nadsRequest;
        }

        result = nadsRequest.text;

        TinyXmlReader reader = new TinyXmlReader(result);

        ArrayList newAds = new ArrayList();

        while(reader.Read()) {
            if(reader.isOpeningTag && reader.tagName == "feature_ads_response") {
                while(reader.Read("feature_ads_response")) {
                    // Only opening tags with these names are acted on, so any other tag inside the
                    // response or an item is passed over.
                    if(reader.isOpeningTag && reader.tagName == "item") {
                        NADSItem item = new NADSItem();
                        while(reader.Read("item")) {
                            if(reader.isOpeningTag && reader.tagName == "app") {
                                item.app = reader.content;
                            } else if(reader.isOpeningTag && reader.tagName == "app_id") {
                                item.app_id = reader.content;
                            } else if(reader.isOpeningTag && reader.tagName == "image_url") {
                                item.image_url = reader.content;
                            } else if(reader.isOpeningTag && reader.tagName == "click_url") {
                                item.click_url = reader.content;
                            } else if(reader.isOpeningTag && reader.tagName == "chance") {
                                // Convert.ToInt32 throws on non-numeric text, which would end the
                                // coroutine before ads is replaced.
                                item.chance = Convert.ToInt32(reader.content);
                            }
                        }

                        // image_url is appended unescaped as a path under the same host.
                        WWW imageRequest = new WWW("https://nads.example/" + item.image_url);

                        while(!imageRequest.isDone) {
                            yield return nadsRequest;
                        }

                        item.texture = new Texture2D(512, 256);
                        Texture2D[] textures = new Texture2D[1];
                        textures[0] = imageRequest.texture;
                        Rect[] rects = item.texture.PackTextures(textures, 0);
                        item.rect = rects[0];

                        newAds.Add(item);
                    }
                }

            }
        }

        // ads is assigned only after the whole list is built, so getAd never sees a partly filled
        // array.
        NADSItem[] items = new NADSItem[newAds.Count];
        for(int i = 0; i < newAds.Count; i++) {
            items[i] = (NADSItem)newAds[i];
        }
        ads = items;
    }

    public NADSItem getAd() {
        if(ads == null || ads.Length == 0) {
            usingDefaultNAD = true;
            return defaultAd;
        }

        int totalChance = 0;
        foreach(NADSItem i in ads) {
            totalChance += i.chance;
        }

        // The int overload of Random.Range excludes its maximum, so rnd lies in 0..totalChance-1.
        // For example, chances 3 and 1 give a total of 4: rnd 0 to 2 picks the first ad and rnd 3
        // picks the second.
        int rnd = UnityEngine.Random.Range(0, totalChance);

        int index = 0;
        // Each step subtracts the skipped item's weight until rnd falls inside the current item's
        // band. With rnd 3 and chances 3 and 1: 3>=3, so rnd becomes 0 and index 1; then 0<1 stops
        // the loop at the second ad.
        while(index < ads.Length && rnd >= ads[index].chance) {
            rnd -= ads[index].chance;
            index++;
        }
        usingDefaultNAD = false;

        // index runs past the end when every chance is 0. In that case totalChance is 0,
        // Random.Range returns 0, and each 0>=0 test passes, so the first ad serves as the
        // fallback.
        if(index < ads.Length) {
            return ads[index];
        } else {
            return ads[0];
        }
    }
}
