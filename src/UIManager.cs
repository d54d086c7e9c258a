/*
 * Maps string keys to panels set in the inspector and switches between them through FadeManager,
 * which is activated before each request; Start shows the "Home" panel without a fade.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    public List<PanelDetail> listOfPanels;

    [Serializable]
    public class PanelDetail
    {
        public string key;
        public GameObject panel;
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        ActivePanelForThisKeyWithoutFadding("Home");
    }

    public void ActivePanelForThisKeyWithFadding(string key)
    {
        // The first entry whose key matches exactly is used; an unknown key throws instead of
        // leaving the screen unchanged.
        var panel = listOfPanels.Find(c => c.key.Equals(key));
        if (panel != null)
        {
            FadeManager.Instance.gameObject.SetActive(true);
            FadeManager.Instance.ActiveThisWithFaddingEffect(panel.panel);

        }
        else
        {
            throw new Exception("key does not exist");
        }
    }

    public void ActivePanelForThisKeyWithoutFadding(string key)
    {
        // Same lookup and unknown-key rule as the faded version; only the FadeManager call
        // differs.
        var panel = listOfPanels.Find(c => c.key.Equals(key));
        if (panel != null)
        {
            FadeManager.Instance.gameObject.SetActive(true);
            FadeManager.Instance.ActiveThisWithoutFaddingEffect(panel.panel);

        }
        else
        {
            throw new Exception("key does not exist");
        }
    }

    public void InactiveAllWithFaddingEffect()
    {
        FadeManager.Instance.gameObject.SetActive(true);
        FadeManager.Instance.ActiveThisWithFaddingEffect(null);
    }

    public void InactiveAll()
    {
        // Deactivates every listed panel at once, with no fade and without going through
        // FadeManager.
        foreach(var t in listOfPanels){
            t.panel.SetActive(false);
        }
    }

    void ActiveAll()
    {
        foreach (var t in listOfPanels)
        {
            t.panel.SetActive(true);
        }
    }
}
