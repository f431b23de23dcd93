/*
 * Loads the game's JSON configuration and stores it on the GameManager instance. Start picks the
 * source. When NetSecurityProtocol.POST is true it downloads from gConfigURL in a coroutine;
 * otherwise it reads a TextAsset from Resources. Both paths end in parse_config, which keeps the
 * result only if it has at least one IP entry and then clears the "CStateDownload" preference. The
 * serializable classes give the JSON shapes that JsonUtility fills in.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// One entry of the ip_data list; JsonUtility matches the JSON keys "ip" and "port" to these public
/// fields by name.
/// </summary>
[System.Serializable]
public class IPData
{
    [SerializeField]
    public string ip;
    [SerializeField]
    public int port;
}

/// <summary>
/// Root shape of the config JSON; each field name must equal its JSON key exactly, since
/// JsonUtility maps by name and leaves unmatched fields at their defaults.
/// </summary>
[System.Serializable]
public class JosnConfigData
{
    [SerializeField]
    public string version;
    [SerializeField]
    public string build_mode;

    [SerializeField]
    public string manifest_url;
    [SerializeField]
    public string asserts_url;
    [SerializeField]
    public string assetbundle_url;
    [SerializeField]
    public List<IPData> ip_data; 
}

[System.Serializable]
public class AssetBundleJsonBody
{
    [SerializeField]
    public string game_id;
    [SerializeField]
    public string version;
    [SerializeField]
    public bool dowload_limit;

    [SerializeField]
    public string manifest_url;
    [SerializeField]
    public string asserts_url;
}

/// <summary>
/// JsonUtility cannot parse a top-level JSON array, so game entries arrive as an object whose array
/// sits under the key GameList.
/// </summary>
[System.Serializable]
public class AssetBundleJson
{
    public AssetBundleJsonBody[] GameList;
}

public class UILogo : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (NetSecurityProtocol.POST)
        {
            // Seconds since 1970-01-01, with the epoch converted to local time; appended as a
            // query value so each request URL differs from earlier ones.
            double timeStamp = (System.DateTime.Now - new System.DateTime(1970, 1, 1).ToLocalTime()).TotalSeconds;
            string url = NetSecurityProtocol.gConfigURL + "?time=" + timeStamp;
            StartCoroutine(post_cofig(url));
        }
        else
        {
            string file_path = NetSecurityProtocol.gLocalConfigPath;
            // Resources.Load takes a path relative to a Resources folder without the file
            // extension, and gives null when no TextAsset is found there.
            TextAsset data = Resources.Load(file_path) as TextAsset;
            if (data != null)
            {
                parse_config(data.text);
            }
            else
            {
                Debug.Log(" Local data is null !!! ");
            }
        }
    }

    void OnDestroy()
    {
    }

    IEnumerator post_cofig(string url)
    {
        WWW www = new WWW(url);

        // Suspends the coroutine until the download finishes, so the checks below run with the
        // response complete.
        yield return www;
        if (www !=null && www.isDone)
        {
            if (www.error != null)
            {
                Debug.LogError(www.error);
            }
            else
            {
                // 更新数据
                parse_config(www.text);
            }
        }
        else
        {
            Debug.LogError(" postData is null !!! ");
        }
    }

    void parse_config(string json_str)
    {
        if (json_str != null && json_str.Length > 0)
        {
            JosnConfigData jsonConfigData = JsonUtility.FromJson<JosnConfigData>(json_str);
            // A config with an empty ip_data list is rejected and nothing is stored on
            // GameManager.
            if (jsonConfigData != null && jsonConfigData.ip_data.Count > 0)
            {
                RenteZo<GameManager>.GetInstance().ConfigData = jsonConfigData;
                // 完成资源更新
                PlayerPrefsHelper.SetBool("CStateDownload", false);
            }
            else
            {
                Debug.LogError(" JosnConfigData parse error !!! ");
            }
        }
        else
        {
            Debug.LogError(" postData.text is null !!! ");
        }

    }

}
