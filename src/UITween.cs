/*
 * Drives one DOTween animation of a UI element or sprite for position, rotation, scale, rect size
 * or colour. The start, target and hide values come from the Inspector. Show animates from start
 * to target, Hide animates from target to hide, and SetShow, SetTarget and SetHide jump to one
 * state with no animation. Components are grouped by tweenName: each static method finds every
 * active UITween with a given name and calls the same instance method on each. When a tween
 * finishes, TweenOver can chain to another named group, so show and hide steps form a sequence.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UITween : MonoBehaviour
{
    /// <summary>
    /// 设置是否显示测试信息..
    /// </summary>
    public static bool ShowDebug = true;

    /// <summary>
    /// UI类型设定.
    /// </summary>
    public enum UITweenType
    {
        /// <summary>
        /// UI位移设定.
        /// </summary>
        uiPosition = 0,
        /// <summary>
        /// UI缩放.
        /// </summary>
        uiScale,
        /// <summary>
        /// UI旋转.
        /// </summary>
        uiRotate,
        /// <summary>
        /// UI变形.
        /// </summary>
        uiRectTransfrom,
        /// <summary>
        /// UI颜色.
        /// </summary>
        uiColor,

    }

    /// <summary>
    /// UI动画类型设定.
    /// </summary>
    public UITweenType tweenType = UITweenType.uiPosition;

    /// <summary>
    /// Group key matched by the static methods; all components with the same name are driven
    /// together.
    /// </summary>
    public string tweenName = string.Empty;                                         /*动画标识*/
    public float showTime = 0.5f;                                                   /*显示时间*/
    public float hideTime = 0.5f;                                                   /*隐藏时间*/
    public float showDelayTime = 0f;                                                /*显示延迟时间*/
    public float hideDelayTime = 0f;                                                /*隐藏延迟时间*/
    /// <summary>
    /// When true, the matching AnimationCurve replaces the Ease value for that direction.
    /// </summary>
    public bool useShowAnmation = false;                                           /*是否启用显示动画曲线*/
    public bool useHideAnmation = false;                                           /*是否启用隐藏动画曲线*/
    public Ease showEase = Ease.Linear;                                            /*显示动画类型*/
    public AnimationCurve showAnimationCurve = new AnimationCurve();               /*显示动画曲线*/
    public AnimationCurve hideAnimationgCurve = new AnimationCurve();              /*隐藏动画曲线*/
    public Ease hideEase = Ease.Linear;                                             /*隐藏动画类型*/
    public LoopType showLoopType = LoopType.Restart;                               /*显示动画循环类型*/
    public LoopType hideLoopType = LoopType.Restart;                               /*隐藏动画循环类型*/
    /// <summary>
    /// autoPlay shows only this component in Start; autoPlayThisID shows its whole name group.
    /// </summary>
    public bool autoPlay = false;                                                /*是否自动播放*/
    public bool autoPlayThisID = false;                                          /*根据ID播放确定是播放冒泡*/
    /// <summary>
    /// When true, the tweens and delayed calls run independently of Time.timeScale, so they still
    /// play while it is 0.
    /// </summary>
    public bool ignoreTimeScale = true;                                            /*是否忽略时间缩放 默认等于true*/
    /// <summary>
    /// Show or Hide sets this to true when they build a tween; TweenOver or any Set method clears
    /// it. GetIsTweening reads it.
    /// </summary>
    public bool isTweening = false;                                              /*是否在动画播放状态*/
    /// <summary>
    /// Passed to SetLoops: 1 plays once. DOTween's -1 loops forever, so OnComplete, and with it
    /// TweenOver, never runs.
    /// </summary>
    public int showLoopTime = 1;
    public int hideLoopTime = 1;
    /// <summary>
    /// When true, the start value is not applied and SetRelative turns each target into an offset
    /// from the current value. For example, a position of (0,100,0) with showTargetPosition
    /// (0,-50,0) ends at (0,50,0).
    /// </summary>
    public bool isRelated = false;

    /// <summary>
    /// Switches the position mode from RectTransform.anchoredPosition3D to Transform.localPosition.
    /// </summary>
    public bool isTransfromPosition = false;                                       /*是否使用transfrom代替相关位移*/
    /// <summary>
    /// Switches the colour mode from the Graphic on this object to its SpriteRenderer.
    /// </summary>
    public bool isSprite = false;                                                  /*是否是Sprite*/

    // 是否显示中.
    public bool isShow;
    // 是否隐藏中.
    public bool isHide;

    /*位置设定*/
    public Vector3 showStartPosition = Vector3.zero;                               /*位置显示开始位置*/
    /// <summary>
    /// Unless isRelated is set, Show starts from showStartPosition and Hide starts from this
    /// target, not from wherever the element is.
    /// </summary>
    public Vector3 showTargetPosition = Vector3.zero;                              /*位置显示目标位置*/
    public Vector3 hidePosition = Vector3.zero;                                    /*位置隐藏开始位置*/

    /*旋转设定 三维变量 */
    public Vector3 showStartAngle = Vector3.zero;                                  /*显示开始的角度*/
    public Vector3 showTargetAngle = Vector3.zero;                                 /*显示通知角度*/
    public Vector3 hideAngle = Vector3.zero;                                       /*隐藏角度*/
    public Vector3 showStartScale = Vector3.zero;                                  /*显示开始比例*/
    public Vector3 showTargetScale = Vector3.zero;                                 /*显示目标比例*/
    /// <summary>
    /// For uiScale, Hide runs from showTargetScale to hideScale; with the zero default, a target of
    /// (1,1,1) shrinks to nothing over hideTime.
    /// </summary>
    public Vector3 hideScale = Vector3.zero;                                       /*隐藏比例*/

    /*矩形框大小设定 二维量 */
    public Vector2 showStartSize = Vector2.zero;                                   /*显示开始大小*/
    public Vector2 showTargetSize = Vector2.zero;                                  /*显示目标大小*/
    public Vector2 hideSize = Vector2.zero;                                        /*隐藏大小*/

    /*颜色设定, 默认color是白色*/
    public Color showStartColor = Color.white;                                     /*显示开始颜色*/
    public Color showTargetColor = Color.white;                                    /*显示目标颜色*/
    /// <summary>
    /// All colours default to white, so a colour tween needs at least one of them changed to show
    /// any effect.
    /// </summary>
    public Color hideColor = Color.white;                                          /*隐藏颜色*/

    /*标识是否使用动画完成后调用信号调用*/
    public bool useTweenOverCall = false;

    /*需要使用tween 那么此属性可以访问到, Id标识. */
    public string ShowOverNextIDToPlayer = string.Empty;
    /// <summary>
    /// Name of the group to play once a show or hide finishes. It is read only when
    /// useTweenOverCall is true; an empty name means no chaining.
    /// </summary>
    public string HideOverNextIDToPlayer = string.Empty;
    /// <summary>
    /// Seconds to wait before chaining; exactly 0 chains inside the same TweenOver call.
    /// </summary>
    public float ShowOverNextIDToPlayerDelay = 0f;
    public float HideOverNextIDToPlayerDelay = 0f;
    /// <summary>
    /// Chooses whether the chained group is shown (true) or hidden (false) after this one's show or
    /// hide, respectively.
    /// </summary>
    public bool showOverIsUseShow = true;
    public bool HideOverIsUseShow = true;

    // 特效类型.
    public UITween saveInPlay;

    // 父节点对象引用.
    private RectTransform rectTransform;
    private Graphic image;
    /// <summary>
    /// The one tween this component owns; each Show or Hide kills it before building a new one.
    /// </summary>
    private Tweener tweener;

    // Use this for initialization.
    void Awake()
    {
        // Resets the flag at load, whatever value was serialized.
        this.isTweening = false;
        // Cached here; GetRectTrandform fetches it again while null. It returns null on an object
        // without a RectTransform, which the RectTransform-based modes require.
        this.rectTransform = this.GetComponent<RectTransform>();
    }

    // Use this for initialization.
    void Start()
    {
        // With both flags set, Show runs twice on this object: once directly and once through
        // ShowTween, which reaches it by name. The second call kills the first tween.
        if (this.autoPlay)
        {
            Show();
        }

        if (this.autoPlayThisID)
        {
            ShowTween(this.tweenName);
        }
    }

    // 获取RectTransform.
    public RectTransform GetRectTrandform()
    {
        if (this.rectTransform == null)
        {
            rectTransform = this.GetComponent<RectTransform>();
        }
        return this.rectTransform;
    }

    // 获取Image.
    public Graphic GetImage()
    {
        if (this.image == null)
        {
            this.image = this.GetComponent<Graphic>();
        }
        return this.image;
    }
    /// <summary>
    /// Not cached, so each call does a new GetComponent lookup.
    /// </summary>
    public SpriteRenderer GetSpriteRender()
    {

        return (this.GetComponent<SpriteRenderer>());
    }

    // 完成UI显示和隐藏.
    public void Show()
    {
        this.isShow = true;
        this.isHide = false;
        // After the same delay as the tween, SendMessage reaches every script on this GameObject.
        // DontRequireReceiver avoids an error when none handles it, and SetLink kills the call if
        // the GameObject is destroyed. A later Show or Hide does not cancel this pending message.
        DOVirtual.DelayedCall(showDelayTime, () => SendMessage("YILIUIShow", SendMessageOptions.DontRequireReceiver), ignoreTimeScale).SetLink(gameObject);
        // The earlier show or hide stops here, so its completion cannot clear isTweening or chain early.
        if (tweener != null) tweener.Kill();

        // Unless isRelated is set, each case first snaps to the start value at once, then tweens
        // to the target over showTime with the shared delay, loop and time-scale settings.
        // TweenOver is called at the end.
        switch (this.tweenType)
        {
            // 位置.
            case UITweenType.uiPosition:
                if (!isTransfromPosition)
                {
                    if (!isRelated)
                    {
                        GetRectTrandform().anchoredPosition3D = this.showStartPosition;
                    }

                    // The delay applies only to the tween; the snap above happens immediately, so
                    // a positive showDelayTime holds the element at its start value until the
                    // tween begins.
                    tweener = GetRectTrandform().DOAnchorPos3D(this.showTargetPosition, this.showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                    this.isTweening = true;
                }
                else
                {
                    if (!isRelated)
                    {
                        transform.localPosition = this.showStartPosition;
                    }

                    tweener = transform.DOLocalMove(this.showTargetPosition, this.showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                    this.isTweening = true;
                }

                break;

            // 角度.
            case UITweenType.uiRotate:
                if (!isRelated)
                {
                    transform.localEulerAngles = this.showStartAngle;
                }
                // Angles are local Euler angles in degrees.
                tweener = transform.DOLocalRotate(this.showTargetAngle, this.showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                this.isTweening = true;
                break;

            // 尺寸.
            case UITweenType.uiScale:
                if (!isRelated)
                {
                    // With the zero default showStartScale, the element is invisible when Show
                    // begins, until the tween grows it.
                    transform.localScale = this.showStartScale;
                }
                tweener = transform.DOScale(this.showTargetScale, this.showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                this.isTweening = true;
                break;

            // 大小.
            case UITweenType.uiRectTransfrom:
                if (!isRelated)
                {
                    GetRectTrandform().sizeDelta = this.showStartSize;
                }
                tweener = GetRectTrandform().DOSizeDelta(this.showTargetSize, this.showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                this.isTweening = true;
                break;
            case UITweenType.uiColor:
                if (!isSprite)
                {
                    if (!isRelated)
	                {
                        GetImage().color = showStartColor;
	                }
                    
                    // Graphic covers Image, Text and other UI graphics; GetImage caches the first
                    // one found.
                    tweener = GetImage().DOColor(showTargetColor, showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                    this.isTweening = true;
                }
                else
                {
                    if (!isRelated)
                    {
                        GetSpriteRender().color = showStartColor;
                    }

                    tweener = GetSpriteRender().DOColor(showTargetColor, showTime).SetDelay(showDelayTime).SetLoops(showLoopTime, showLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                    this.isTweening = true;
                }
                break;
        }

        if (tweener != null)
        {
            // A curve enabled by useShowAnmation replaces showEase for this tween.
            if (this.useShowAnmation)
            {
                tweener.SetEase(showAnimationCurve); /*设置动画曲线*/
            }
            else
            {
                tweener.SetEase(showEase); /*设置动画类型*/
            }
        }



    }

    /// <summary>
    /// Mirrors Show: marks the element hidden, sends YILIUIHide after hideDelayTime, and tweens
    /// from the show target values to the hide values with the hide timings, eases and loops.
    /// </summary>
    public void Hide()
    {
        this.isShow = false;
        this.isHide = true;
        DOVirtual.DelayedCall(hideDelayTime, () => SendMessage("YILIUIHide", SendMessageOptions.DontRequireReceiver), ignoreTimeScale).SetLink(gameObject);
        // Killed before the switch for the same reason as in Show.
        if (tweener != null) tweener.Kill();

        // 类型.
        switch (this.tweenType)
        {
            // 位置.
            case UITweenType.uiPosition:
                if (!isTransfromPosition)
                {
                    if (!isRelated)
                    {
                        GetRectTrandform().anchoredPosition3D = this.showTargetPosition;
                    }

                    // Example: showTargetPosition (0,0,0) and hidePosition (0,-300,0) slide the
                    // element 300 units down over hideTime. With isRelated, the snap is skipped
                    // and it moves 300 down from its current place.
                    tweener = GetRectTrandform().DOAnchorPos3D(this.hidePosition, this.hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                    this.isTweening = true;
                }
                else
                {
                    if (!isRelated)
                    {
                        transform.localPosition = this.showTargetPosition;

                    }

                    tweener = transform.DOLocalMove(this.hidePosition, this.hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                    this.isTweening = true;
                }


                break;

            // 角度.
            case UITweenType.uiRotate:
                if (!isRelated)
                {
                    transform.localEulerAngles = this.showTargetAngle;
                }
                tweener = transform.DOLocalRotate(this.hideAngle, this.hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                this.isTweening = true;
                break;

            // 比例.
            case UITweenType.uiScale:
                if (!isRelated)
                {
                    transform.localScale = this.showTargetScale;
                }
                tweener = transform.DOScale(this.hideScale, this.hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                this.isTweening = true;
                break;

            // 大小.
            case UITweenType.uiRectTransfrom:
                if (!isRelated)
                {
                    GetRectTrandform().sizeDelta = this.showTargetSize;
                }
                tweener = GetRectTrandform().DOSizeDelta(this.hideSize, this.hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                this.isTweening = true;
                break;


            // 颜色.
            case UITweenType.uiColor:
                if (!isSprite)
                {
                    if (!isRelated)
                    {
                        GetImage().color = showTargetColor;
                    }

                    // DOColor also tweens alpha, so a hideColor with alpha 0 fades the element
                    // out.
                    tweener = GetImage().DOColor(hideColor, hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                    this.isTweening = true;
                }
                else
                {
                    if (!isRelated)
	                {
                          GetSpriteRender().color = showTargetColor;
	                }
                    
                  tweener = GetSpriteRender().DOColor(hideColor, hideTime).SetDelay(hideDelayTime).SetLoops(hideLoopTime, hideLoopType).SetUpdate(ignoreTimeScale).SetRelative(isRelated).OnComplete(() => this.TweenOver());
                  this.isTweening = true;
                }
                break;
        }

        // 是否定义了动作.
        if (tweener != null)
        {
            // A curve enabled by useHideAnmation replaces hideEase.
            if (this.useHideAnmation)
            {
                tweener.SetEase(hideAnimationgCurve); /*设置动画曲线*/
            }
            else
            {
                tweener.SetEase(hideEase); /*设置动画类型*/
            }
        }
    }

    // 设置立即显示状态.
    public void SetShow()
    {
        // Jumps to the start values without a tween. DOKill(false) removes every tween on the
        // Transform, including ones started elsewhere, without completing them, so TweenOver does
        // not run. isShow and isHide are left unchanged.
        switch (this.tweenType)
        {
            // 位置.
            case UITweenType.uiPosition:
                this.transform.DOKill(false);
                if (!isTransfromPosition)
                {
                    GetRectTrandform().anchoredPosition3D = this.showStartPosition;
                }
                else
                {
                    transform.localPosition = this.showStartPosition;
                }

                this.isTweening = false;
                break;

            // 旋转.
            case UITweenType.uiRotate:
                this.transform.DOKill(false);
                transform.localEulerAngles = this.showStartAngle;
                this.isTweening = false;
                break;

            // 缩放.
            case UITweenType.uiScale:
                this.transform.DOKill(false);
                transform.localScale = this.showStartScale;
                this.isTweening = false;
                break;

            // 大小.
            case UITweenType.uiRectTransfrom:
                // Killing by target removes every tween whose target is this RectTransform,
                // including anchored-position tweens, not only size tweens.
                DOTween.Kill(GetRectTrandform(), false);
                GetRectTrandform().sizeDelta = this.showStartSize;
                this.isTweening = false;
                break;

            // 颜色.
            case UITweenType.uiColor:
                if (!isSprite)
                {
                    DOTween.Kill(GetImage(), false);
                    GetImage().color = this.showStartColor;
                    this.isTweening = false;
                }
                else
                {
                    DOTween.Kill(GetSpriteRender(), false);
                    GetSpriteRender().color = this.showStartColor;
                    this.isTweening = false;
                }
                break;
        }
    }

    // 设置目标状态.
    public void SetTarget()
    {
        // Jumps to the show target values and marks the element shown; as in SetShow, killed
        // tweens never call TweenOver, so no chain follows.
        this.isShow = true;
        this.isHide = false;
        switch (this.tweenType)
        {
            // 位置.
            case UITweenType.uiPosition:
                this.transform.DOKill(false);
                if (!isTransfromPosition)
                {
                    GetRectTrandform().anchoredPosition3D = this.showTargetPosition;
                }
                else
                {
                    transform.localPosition = this.showTargetPosition;
                }

                this.isTweening = false;
                break;

            // 角度.
            case UITweenType.uiRotate:
                this.transform.DOKill(false);
                transform.localEulerAngles = this.showTargetAngle;
                this.isTweening = false;
                break;

            // 比例.
            case UITweenType.uiScale:
                this.transform.DOKill(false);
                transform.localScale = this.showTargetScale;
                this.isTweening = false;
                break;

            // 尺寸.
            case UITweenType.uiRectTransfrom:
                DOTween.Kill(this.GetRectTrandform(), false);
                GetRectTrandform().sizeDelta = this.showTargetSize;
                this.isTweening = false;
                break;

            // 颜色.

            case UITweenType.uiColor:
                if (!isSprite)
                {
                    DOTween.Kill(this.GetImage(), false);
                    GetImage().color = this.showTargetColor;
                    this.isTweening = false;
                }
                else
                {
                    DOTween.Kill(this.GetSpriteRender(), false);
                    GetSpriteRender().color = this.showTargetColor;
                    this.isTweening = false;
                }
                break;
        }
    }

    // 设置隐藏状态.
    public void SetHide()
    {
        // Jumps to the hide values and marks the element hidden, with the same kill rules as
        // SetShow.
        this.isShow = false;
        this.isHide = true;
        switch (this.tweenType)
        {
            // 位置.
            case UITweenType.uiPosition:
                this.transform.DOKill(false);
                if (!isTransfromPosition)
                {
                    GetRectTrandform().anchoredPosition3D = this.hidePosition;
                }
                else
                {
                    transform.localPosition = this.hidePosition;
                }
                this.isTweening = false;
                break;

            // 角度.
            case UITweenType.uiRotate:
                this.transform.DOKill(false);
                transform.localEulerAngles = this.hideAngle;
                this.isTweening = false;
                break;

            // 比例.
            case UITweenType.uiScale:
                this.transform.DOKill(false);
                transform.localScale = this.hideScale;
                this.isTweening = false;
                break;

            // 尺寸.
            case UITweenType.uiRectTransfrom:
                DOTween.Kill(GetRectTrandform(), false);
                GetRectTrandform().sizeDelta = this.hideSize;
                this.isTweening = false;
                break;

            // 颜色.
            case UITweenType.uiColor:
                if (!isSprite)
                {
                    DOTween.Kill(GetImage(), false);
                    GetImage().color = this.hideColor;
                    this.isTweening = false;
                }
                else
                {
                    DOTween.Kill(GetSpriteRender(), false);
                    GetSpriteRender().color = this.hideColor;
                    this.isTweening = false;
                }
                break;
        }
    }

    /// <summary>
    /// Shows every active component sharing this tweenName, this one included; HideUIByName hides
    /// them the same way.
    /// </summary>
    public void ShowUIByName()
    {
        ShowTween(this.tweenName);
    }
    public void HideUIByName()
    {
        HideTween(this.tweenName);
    }

    /*动画播放完成调用*/
    void TweenOver()
    {
        // Runs only from a tween's OnComplete, so after all loops; a killed tween never reaches
        // it.
        this.isTweening = false;

        //使用完成后信号调用.
        if (useTweenOverCall /*是否使用TweenOverCall*/)
        {
            // isShow and isHide pick the chain: Show and SetTarget set isShow, while Hide and
            // SetHide set isHide. They are never both true, so at most one branch runs.
            if (isShow && ShowOverNextIDToPlayer != string.Empty)
            {
                if (ShowOverNextIDToPlayerDelay != 0)
                {
                    // The wait uses the same time-scale setting as the tween.
                    DOVirtual.DelayedCall(ShowOverNextIDToPlayerDelay, ShowOverPlayNextTween, ignoreTimeScale);
                }
                else
                {
                    ShowOverPlayNextTween();
                }

            }
            if (isHide && HideOverNextIDToPlayer != string.Empty)
            {
                if (HideOverNextIDToPlayerDelay != 0)
                {
                    DOVirtual.DelayedCall(HideOverNextIDToPlayerDelay, HideOverPlayNextTween, ignoreTimeScale);
                }
                else
                {
                    HideOverPlayNextTween();
                }
            }

        }
    }

    /// <summary>
    /// Chained groups are found by name through the static methods, so they can include this
    /// component; a chain that names this group again repeats the sequence.
    /// </summary>
    void ShowOverPlayNextTween()
    {
        if (showOverIsUseShow)
        {
            ShowTween(ShowOverNextIDToPlayer);
        }
        else
        {
            HideTween(ShowOverNextIDToPlayer);
        }

    }
    void HideOverPlayNextTween()
    {
        if (HideOverIsUseShow)
        {
            ShowTween(HideOverNextIDToPlayer);
        }
        else
        {
            HideTween(HideOverNextIDToPlayer);
        }

    }

    /*静态函数调用*/
    public static void ShowTween(string tweenId)
    {
        // FindObjectsOfType returns only active, loaded components and scans the scene on each
        // call; a name with no match does nothing.
        UITween[] tween = FindObjectsOfType<UITween>();

        for (int i = 0; i < tween.Length; i++)
        {
            if (tween[i].tweenName == tweenId)
            {
                tween[i].Show();
            }
        }
    }

    /// <summary>
    /// Same lookup as ShowTween, calling Hide on each match.
    /// </summary>
    public static void HideTween(string tweenId)
    {
        UITween[] tween = FindObjectsOfType<UITween>();

        for (int i = 0; i < tween.Length; i++)
        {
            if (tween[i].tweenName == tweenId)
            {
                tween[i].Hide();
            }
        }
    }

    /// <summary>
    /// Returns true if any component in the group is still tweening; returns false when none is
    /// tweening or none match.
    /// </summary>
    public static bool GetIsTweening(string tweenId)
    {
        UITween[] tween = FindObjectsOfType<UITween>();

        for (int i = 0; i < tween.Length; i++)
        {
            if (tween[i].tweenName == tweenId && tween[i].isTweening == true)
            {
                return true;
            }
        }

        return false;
    }

    /*设置直接到达状态*/
    public static void SetTweenShow(string tweenId)
    {
        // Same lookup as ShowTween, but each match jumps to its start values through SetShow.
        UITween[] tween = FindObjectsOfType<UITween>();

        for (int i = 0; i < tween.Length; i++)
        {
            if (tween[i].tweenName == tweenId)
            {
                tween[i].SetShow();
            }
        }
    }

    /*设置直接到达目标状态*/
    public static void SetTweenTarget(string tweenId)
    {
        // Each match jumps to its show target values through SetTarget.
        UITween[] tween = FindObjectsOfType<UITween>();

        for (int i = 0; i < tween.Length; i++)
        {
            if (tween[i].tweenName == tweenId)
            {
                tween[i].SetTarget();
            }
        }
    }

    /*设置直接到达隐藏状态*/
    public static void SetTweenHide(string tweenId)
    {
        // Each match jumps to its hide values through SetHide.
        UITween[] tween = FindObjectsOfType<UITween>();

        for (int i = 0; i < tween.Length; i++)
        {
            if (tween[i].tweenName == tweenId)
            {
                tween[i].SetHide();
            }
        }
    }
}
