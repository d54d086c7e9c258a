/*
 * Plays a short end-of-level effect on this object, then opens the Fail or Success panel; effect
 * picks both the panel and the tint, red or green.
 */
using System.Collections;
using UnityEngine;
public class RotatorEffect : MonoBehaviour
{
    public static RotatorEffect Instance;
    public enum Effect
    {
        GameOver, LevelClear
    }
    public Effect effect;
    private string PanelName{
        get{
            if(effect == Effect.GameOver)   return "Fail";
            else return "Success";
        }
    }
    private Color ColorValue{
        get{
            if(effect == Effect.GameOver)   return Color.red;
            else return Color.green;
        }
    }
    void Awake(){
        Instance = this;
    }

    public void ApplyEffect(){
       StartCoroutine(ApplyEffectAndSetPanel()); 
    }
    IEnumerator ApplyEffectAndSetPanel(){
        float count = 0;
        float rate = 2;
        Color targetColor = ColorValue;
        targetColor.a = 0.5f;
        Vector3 startScale = transform.localScale;
        Vector3 endScale = Vector3.one * 2;

        Vector3 startPosition = transform.position;
        Vector3 endPosition = Vector3.zero;

        PoolManager.Instance.InactivePool();

        // count climbs by 2 per second, so the loop lasts about half a second. Scale goes to 2,
        // position to the origin and colour to the same tint at half alpha, while the object spins
        // 360 degrees per second, about half a turn in all.
        while (count < 1)
        {
            count += Time.deltaTime * rate;
            transform.localScale = Vector3.Lerp(startScale, endScale, count);
            transform.position = Vector3.Lerp(startPosition, endPosition, count);
            GetComponent<Renderer>().material.color = Color.Lerp(ColorValue, targetColor, count);
            transform.Rotate(0, 0, Time.deltaTime * 360);
            yield return null;
        }
        UIManager.Instance.ActivePanelForThisKeyWithFadding(PanelName);
    }
}
