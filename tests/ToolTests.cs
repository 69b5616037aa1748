/*
 * Exercises the UITween show and hide animations and the GameObjectSelector cull conditions
 * against the loaded "Shop" scene, checking positions, scales and names. Every test first calls a
 * helper that reloads the scene and configures a panel or selector. Tween tests advance time with
 * Engine.Run and compare the rect or transform with expected points. Each CullResult narrows the
 * selector's existing results, so tests call Select again to refill the list before trying the
 * next filter.
 */
using System.Linq;
using UnityEditor;
using UnityEngine;
using Xunit;

public class ToolTests
{
    /// <summary>
    /// Gives "Panel" a show target of (100,0,0) over one second and runs one frame before the test
    /// starts timing.
    /// </summary>
    static UITween Panel()
    {
        Play.Load("Shop");
        UITween panel = Scenes.Tween("Panel", null);
        panel.showTargetPosition = new Vector3(100, 0, 0);
        panel.showTime = 1;
        Engine.RunFrame();
        return panel;
    }

    [Fact]
    public void ShowAndHideMoveOverTimeAndSetsJump()
    {
        UITween panel = Panel();
        RectTransform rect = panel.GetRectTrandform();
        UITween.ShowTween("Panel");
        Engine.Run(0.5f);
        // Half of the one-second show has passed, so x should be near 50; the 45 to 55 range
        // allows for frame-step slack.
        Assert.InRange(rect.anchoredPosition.x, 45, 55);
        Assert.True(UITween.GetIsTweening("Panel"));
        // 0.5 plus 0.6 seconds is past the one-second show, so the panel must sit exactly on its
        // target.
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(100, 0, 0), rect.anchoredPosition3D);
        Assert.False(UITween.GetIsTweening("Panel"));
        UITween.HideTween("Panel");
        Engine.Run(0.25f);
        // The asserts expect the hide to reach its (0,-1000,0) position by 0.55 seconds and to be
        // near -500 at 0.25.
        Assert.InRange(rect.anchoredPosition.y, -550, -450);
        Engine.Run(0.3f);
        Assert.Equal(new Vector3(0, -1000, 0), rect.anchoredPosition3D);
        // SetTweenTarget jumps straight to the show target and marks the panel shown, without any
        // frames running.
        UITween.SetTweenTarget("Panel");
        Assert.Equal(new Vector3(100, 0, 0), rect.anchoredPosition3D);
        Assert.True(panel.isShow);
        UITween.ShowTween("Panel");
        Engine.Run(0.2f);
        // Jumping to the shown state in the middle of a show leaves the rect at Vector3.zero, not
        // at showTargetPosition.
        UITween.SetTweenShow("Panel");
        Engine.Run(0.2f);
        Assert.Equal(Vector3.zero, rect.anchoredPosition3D);
        UITween.SetTweenHide("Panel");
        Assert.Equal(new Vector3(0, -1000, 0), rect.anchoredPosition3D);
        Assert.True(panel.isHide);
        // A hide started 0.2 seconds into a show takes over and still ends at the hide position.
        UITween.ShowTween("Panel");
        Engine.Run(0.2f);
        UITween.HideTween("Panel");
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(0, -1000, 0), rect.anchoredPosition3D);
        // A tween built at runtime with isTransfromPosition moves transform.localPosition, and the
        // SetTweenHide jump still wins over the show started just before it.
        UITween cube = new GameObject("Cube").AddComponent<UITween>();
        cube.tweenName = "Cube";
        cube.isTransfromPosition = true;
        cube.hidePosition = new Vector3(0, -1000, 0);
        UITween.ShowTween("Cube");
        UITween.SetTweenHide("Cube");
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(0, -1000, 0), cube.transform.localPosition);
    }

    [Fact]
    public void RelativeTweensStartWhereTheyAreAndChainedIdsFollowCompletion()
    {
        UITween panel = Panel();
        // With isRelated, the target is added to the start position: (10,5) plus (100,0,0) gives
        // (110,5,0).
        panel.isRelated = true;
        panel.useTweenOverCall = true;
        panel.ShowOverNextIDToPlayer = "Badge";
        UITween badge = Scenes.Tween("Badge", null);
        badge.tweenType = UITween.UITweenType.uiScale;
        badge.showTargetScale = new Vector3(2, 2, 2);
        panel.GetRectTrandform().anchoredPosition = new Vector2(10, 5);
        UITween.ShowTween("Panel");
        // Badge is chained to the end of Panel's show, so at 0.9 seconds it has not started, and
        // by 1.1 seconds it has.
        Engine.Run(0.9f);
        Assert.False(badge.isShow);
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(110, 5, 0), panel.GetRectTrandform().anchoredPosition3D);
        Assert.True(badge.isShow);
        Engine.Run(0.6f);
        Assert.Equal(Vector3.one * 2, badge.transform.localScale);
    }

    /// <summary>
    /// Loads the scene and fills results with the objects matching the given type name.
    /// </summary>
    static GameObjectSelector Selector(string type)
    {
        Play.Load("Shop");
        GameObjectSelector selector = Scenes.BuildSelector();
        selector.targetTypeName = type;
        selector.Select();
        return selector;
    }

    static string Names(GameObjectSelector selector)
    {
        // Joins the names in result order, so the asserts check both membership and order.
        return string.Join(",", selector.results.Select(r => r.name));
    }

    [Fact]
    public void NamesCullByParentExceptAndExpectWords()
    {
        GameObjectSelector selector = Selector("Renderer");
        SelectorNameCondition condition = selector.GetComponent<SelectorNameCondition>();
        Assert.Same(selector, condition.targetSelector);
        Assert.Equal("Body,Wheel,Glass", Names(selector));
        // Adding "Selector" as a parent key word drops Wheel.
        condition.parentKeyWords.Add("Selector");
        condition.CullResult();
        Assert.Equal("Body,Glass", Names(selector));
        condition.selfExceptWords.Add("");
        condition.selfExceptWords.Add("Gla");
        condition.CullResult();
        Assert.Equal("Body", Names(selector));
        // Refills the list and destroys Body. The expect words "Whe" and "Bo" then leave only
        // Wheel, so the destroyed entry is removed even though "Bo" matches it.
        selector.Select();
        UnityEngine.Object.Destroy(selector.results[0]);
        condition.parentKeyWords.Clear();
        condition.selfExceptWords.Clear();
        condition.selfExpectWords.AddRange(new[] { "Whe", "Bo" });
        condition.CullResult();
        Assert.Equal("Wheel", Names(selector));
        Selection.objects = new UnityEngine.Object[] { selector.results[0].gameObject, new Material { name = "Paint" } };
        // Selection holds a GameObject and a Material. Calling this twice still gives one entry
        // per name.
        condition.AddNameToExceptList();
        condition.AddNameToExceptList();
        Assert.Equal(new[] { "Wheel", "Paint" }, condition.selfExceptWords);
    }

    [Fact]
    public void RenderersCullByMaterialAndTexture()
    {
        GameObjectSelector selector = Selector("Renderer");
        SelectorRendererCondition condition = selector.GetComponent<SelectorRendererCondition>();
        Renderer body = (Renderer)selector.results[0], wheel = (Renderer)selector.results[1];
        // Excluding Body's first shared material drops Body.
        condition.exceptMaterials.Add(body.sharedMaterials[0]);
        condition.CullResult();
        Assert.Equal("Wheel,Glass", Names(selector));
        selector.Select();
        condition.exceptMaterials.Clear();
        condition.expectMaterials.Add(wheel.sharedMaterials[0]);
        condition.expectMaterials.Add(null);
        condition.CullResult();
        Assert.Equal("Wheel,Glass", Names(selector));
        selector.Select();
        condition.expectMaterials.Clear();
        // Expecting the "_MainTex" texture of Wheel's material keeps only Wheel.
        condition.expectTextures.Add(wheel.sharedMaterials[0].GetTexture("_MainTex"));
        condition.CullResult();
        Assert.Equal("Wheel", Names(selector));
        selector.Select();
        condition.expectTextures.Clear();
        // An excluded null texture removes nothing.
        condition.exceptTextures.Add(null);
        condition.CullResult();
        Assert.Equal("Body,Wheel,Glass", Names(selector));
    }

    [Fact]
    public void TagsAndLayersCullAndEmptyMasksKeepAll()
    {
        GameObjectSelector selector = Selector("Renderer");
        SelectorTagAndLayerCondition condition = selector.GetComponent<SelectorTagAndLayerCondition>();
        // With every tag list and layer mask empty, culling keeps all three objects.
        condition.CullResult();
        Assert.Equal("Body,Wheel,Glass", Names(selector));
        condition.exceptTags.Add("Car");
        condition.CullResult();
        Assert.Equal("Glass", Names(selector));
        selector.Select();
        condition.exceptTags.Clear();
        condition.expectTags.Add("Car");
        condition.CullResult();
        Assert.Equal("Body,Wheel", Names(selector));
        selector.Select();
        condition.expectTags.Clear();
        // Expecting the layer-8 bit keeps only Body. Excluding that bit keeps the other two.
        condition.expectLayers = 1 << 8;
        condition.CullResult();
        Assert.Equal("Body", Names(selector));
        selector.Select();
        // An expect mask of zero does not cull, so only the except mask applies.
        condition.expectLayers = 0;
        condition.exceptLayers = 1 << 8;
        condition.CullResult();
        Assert.Equal("Wheel,Glass", Names(selector));
    }

    [Fact]
    public void TextsCullByFontAndTransformsByValue()
    {
        GameObjectSelector selector = Selector("Text");
        SelectorTextCondition fonts = selector.GetComponent<SelectorTextCondition>();
        // The first Text result is Title, as the expect assert below confirms.
        Font bold = ((UnityEngine.UI.Text)selector.results[0]).font;
        fonts.exceptFonts.Add(bold);
        fonts.CullResult();
        Assert.Equal("Note", Names(selector));
        selector.Select();
        fonts.exceptFonts.Clear();
        fonts.expectFonts.Add(bold);
        fonts.CullResult();
        Assert.Equal("Title", Names(selector));
        // Switches the selector to renderers and refills it before testing transform values.
        selector.targetTypeName = "Renderer";
        selector.Select();
        SelectorTransformCondition values = selector.GetComponent<SelectorTransformCondition>();
        values.targetValue = 0.5f;
        values.flag = 1;
        values.CullTranformLocalPositionX();
        Assert.Equal("Body", Names(selector));
        selector.Select();
        values.targetValue = 0;
        values.flag = 0;
        values.CullTranformLocalPositionX();
        Assert.Equal("Wheel,Glass", Names(selector));
        values.flag = 2;
        // With flag 2 and a target of zero, the local-scale-Y cull leaves no results.
        values.CullTranformLocalScaleY();
        Assert.Empty(selector.results);
    }
}
