/*
 * Switches UI panels, either at once or behind a fade. The fade raises the image's alpha from 0 to
 * 1 over fadeTime, swaps panels while it is opaque, then lowers alpha back to 0. Either way
 * UIManager.Instance.InactiveAll runs before the chosen panel is shown, and the fade object
 * switches itself off when done.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FadeManager : MonoBehaviour
{
    public static FadeManager Instance;
    public Image fadeImage;
    public float fadeTime = 0.25f;

    void Awake()
    {
        Instance = this;
    }

    public void ActiveThisWithFaddingEffect(GameObject panel)
    {
        StartCoroutine(Fade(panel));
    }

    public void ActiveThisWithoutFaddingEffect(GameObject panel)
    {
        SwitchTo(panel);
        gameObject.SetActive(false);
    }

    void SwitchTo(GameObject panel)
    {
        UIManager.Instance.InactiveAll();
        if (panel != null)
        {
            panel.SetActive(true);
        }
    }

    IEnumerator Fade(GameObject panel)
    {
        for (float t = 0; t < fadeTime; t += Time.deltaTime)
        {
            SetAlpha(t / fadeTime);
            yield return null;
        }
        SwitchTo(panel);
        for (float t = fadeTime; t > 0; t -= Time.deltaTime)
        {
            SetAlpha(t / fadeTime);
            yield return null;
        }
        // The falling loop stops while t is still just above 0, so alpha is set to exactly 0 here
        // before the object hides.
        SetAlpha(0);
        gameObject.SetActive(false);
    }

    void SetAlpha(float alpha)
    {
        Color color = fadeImage.color;
        color.a = alpha;
        fadeImage.color = color;
    }
}
