/*
 * Drives a loading bar every frame from Loading.value: it sets the image fill and slides rectpos
 * along x between MinPos and MaxPos.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoadingPos : MonoBehaviour {
    public Loading loadvulae;//加载百分比
    public float MaxPos;//进度条移动最大值
    public float MinPos;//进度条移动最小值
    public Image schledule;//进度条图片
    public RectTransform rectpos;

    //设置更新进度条位置
    public void SetPos(float value){
	    if(rectpos)
        {
            // Linear interpolation with y kept. For example, MinPos -200, MaxPos 200 and value 0.5
            // give x 0.
            Vector2 pos = new Vector2( MinPos +(MaxPos - MinPos) * value,rectpos.anchoredPosition.y);
            rectpos.anchoredPosition = pos;
           
        }
        schledule.fillAmount = value;
    }

    // Update is called once per frame
    void Update () {
        SetPos (loadvulae.value);
	}
    /// <summary>
    /// Both menu items record rectpos's current x, so place the marker at each end and capture each
    /// one.
    /// </summary>
    [ContextMenu("获取MinPos")]
    public void GetCurrentPos()
    {
        MinPos = rectpos.anchoredPosition.x;
    }
    [ContextMenu("获取MaxPos")]
    public void GetCurrentPos2()
    {
        MaxPos = rectpos.anchoredPosition.x;
    }
}
