/*
 * Editor filters that each trim the results list of a shared targetSelector in place. A CullResult
 * first drops null entries. Its "except" passes then remove any item that matches any listed
 * value, and its "expect" passes keep only items that match at least one listed value; an empty
 * expect list skips that pass. The conditions cover object and parent names, renderer materials
 * and textures, tags and layers, Text fonts, and transform components compared against one number.
 * Context menu items fill the lists from the current editor selection through GameObjectSelector.
 * Because the list is shared, running several conditions narrows it step by step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// Names match by substring through string.Contains, which is case-sensitive and ordinal, so "Tree"
/// matches "PineTree" but not "pinetree".
/// </summary>
public class SelectorNameCondition : SelectorCondition
{
    /// <summary>
    /// A result whose parent's name contains none of these words is removed. Results with no parent
    /// are kept.
    /// </summary>
    public List<string> parentKeyWords = new List<string>();
    public List<string> selfExceptWords = new List<string>();
    public List<string> selfExpectWords = new List<string>();
    public override void Reset()
    {
        base.Reset();
    }
    [ContextMenu("Cull Result")]
    public void CullResult()
    {
        if (targetSelector == null)
            return;
        ExtensityMethodLibrary.ExtensityMethod.ClearNullItem<Component>(ref targetSelector.results);
        // Each pass only removes items, based on that item alone, so the final set is the same in
        // any order of passes.
        if (parentKeyWords.Count > 0)
            CullObjectByParentName(parentKeyWords);
        // Each except word runs as its own pass, so a name containing any one of them is removed.
        for (int i = 0; i < selfExceptWords.Count; i++)
        {
            CullObjectByExceptSelfName(selfExceptWords[i]);
        }
        if (selfExpectWords.Count > 0)
            CullObjectByExpectSelfName(selfExpectWords);
    }
    void CullObjectByExceptSelfName(string exceptWord)
    {
        if (!string.IsNullOrEmpty(exceptWord))
        {
            for (int i = 0; i < targetSelector.results.Count; i++)
            {
                if (targetSelector.results[i].name.Contains(exceptWord))
                {
                    // Stepping i back after RemoveAt makes the loop read the item that slid into
                    // slot i. Without it, the item after each removed one would be skipped.
                    targetSelector.results.RemoveAt(i);
                    i--;
                }
            }
        }
    }
    void CullObjectByParentName(List<string> parentWords)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // Parentless items are never removed by this pass.
            if (targetSelector.results[i].transform.parent != null)
            {
                bool isOutOfParentWords = true;
                for (int j = 0; j < parentWords.Count; j++)
                {
                    if (targetSelector.results[i].transform.parent.name.Contains(parentWords[j]))
                    {
                        isOutOfParentWords = false;
                        break;
                    }
                }
                if (isOutOfParentWords)
                {
                    targetSelector.results.RemoveAt(i);
                    i--;
                }
            }
        }
    }
    void CullObjectByExpectSelfName(List<string> expectWords)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // An item is kept only if its own name contains at least one word. For example, the
            // words {"Door","Gate"} keep "IronGate01" and remove "Wall".
            bool isOutOfExpectWords = true;
            for (int j = 0; j < expectWords.Count; j++)
            {
                if (targetSelector.results[i].name.Contains(expectWords[j]))
                {
                    isOutOfExpectWords = false;
                    break;
                }

            }

            if (isOutOfExpectWords)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    [ContextMenu("AddNameToExceptList")]
    public void AddNameToExceptList()
    {
        // Selected objects' full names are added and duplicates are skipped. Later, any result
        // whose name contains one of them is removed.
        var cacheObjList = GameObjectSelector.GetSelectedTypeObject<UnityEngine.Object>();
        for (int i = 0; i < cacheObjList.Count; i++)
        {
            if (!selfExceptWords.Contains(cacheObjList[i].name))
                selfExceptWords.Add(cacheObjList[i].name);
        }
    }
    [ContextMenu("AddNameToExpectList")]
    public void AddNameToExpectList()
    {
        // Feeds the expect pass instead, which keeps only names containing one of these.
        var cacheObjList = GameObjectSelector.GetSelectedTypeObject<UnityEngine.Object>();
        for (int i = 0; i < cacheObjList.Count; i++)
        {
            if (!selfExpectWords.Contains(cacheObjList[i].name))
                selfExpectWords.Add(cacheObjList[i].name);
        }
    }

}

/// <summary>
/// Each result is cast with "as Renderer", which depends on the selector collecting Renderer
/// components, the type this Reset sets.
/// </summary>
public class SelectorRendererCondition : SelectorCondition
{
    public List<Material> exceptMaterials = new List<Material>();
    public List<Material> expectMaterials = new List<Material>();
    public List<Texture> exceptTextures = new List<Texture>();
    public List<Texture> expectTextures = new List<Texture>();
    /// <summary>
    /// Shader texture property that both texture passes read from every shared material.
    /// </summary>
    public string texturePropertyName = "_MainTex";
    public override void Reset()
    {
        base.Reset();
        // Reset is the Unity editor callback for adding or resetting the component; here it also
        // sets the selector's type name.
        targetSelector.targetTypeName = "Renderer";
    }
    [ContextMenu("Cull Result")]
    public override void CullResult()
    {
        if (targetSelector == null)
            return;
        ExtensityMethodLibrary.ExtensityMethod.ClearNullItem<Component>(ref targetSelector.results);
        // The material passes run before the texture passes, and each pass works on what the
        // earlier ones left.
        for (int i = 0; i < exceptMaterials.Count; i++)
        {
            CullObjectByExceptMaterial(exceptMaterials[i]);
        }
        if (expectMaterials.Count > 0)
            CullObjectByExpectMaterial(expectMaterials);
        for (int i = 0; i < exceptTextures.Count; i++)
        {
            CullObjectByExceptTexture(texturePropertyName, exceptTextures[i]);
        }
        if (expectTextures.Count > 0)
            CullObjectByExpectTexture(texturePropertyName, expectTextures);
    }
    void CullObjectByExceptMaterial(Material exceptMaterial)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            var renderer = targetSelector.results[i] as Renderer;
            if (ContainTargetMaterial(renderer, exceptMaterial))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    /// <summary>
    /// A renderer survives if any of its slots holds any listed material. For example, the list
    /// {A,B} keeps a renderer with slots {C,B}.
    /// </summary>
    void CullObjectByExpectMaterial(List<Material> expectMaterialList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            var renderer = targetSelector.results[i] as Renderer;
            bool isOutOfExpectList = true;
            for (int j = 0; j < expectMaterialList.Count; j++)
            {
                if (ContainTargetMaterial(renderer, expectMaterialList[j]))
                {
                    isOutOfExpectList = false;
                    break;
                }
            }
            if (isOutOfExpectList)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    /// <summary>
    /// A renderer with several material slots matches if any slot holds the material. Comparison is
    /// by object identity, so a duplicated material with equal settings does not match.
    /// sharedMaterials is read, which does not create material instances.
    /// </summary>
    public bool ContainTargetMaterial(Renderer targetRenderer, Material targetMaterial)
    {
        bool isContain = false;
        for (int i = 0; i < targetRenderer.sharedMaterials.Length; i++)
        {
            if (targetRenderer.sharedMaterials[i] == targetMaterial)
            {
                isContain = true;
                break;
            }
        }
        return isContain;
    }

    void CullObjectByExceptTexture(string targetPropertyName, Texture exceptTexture)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            var renderer = targetSelector.results[i] as Renderer;
            if (ContainTargetTexture(renderer, targetPropertyName, exceptTexture))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    void CullObjectByExpectTexture(string targetPropertyName, List<Texture> expectTextureList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            var renderer = targetSelector.results[i] as Renderer;
            bool isOutOfExpectList = true;
            for (int j = 0; j < expectTextureList.Count; j++)
            {
                if (ContainTargetTexture(renderer, targetPropertyName, expectTextureList[j]))
                {
                    isOutOfExpectList = false;
                    break;
                }
            }
            if (isOutOfExpectList)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    public bool ContainTargetTexture(Renderer targetRenderer, string propertyName, Texture targetTexture)
    {
        bool isContain = false;
        for (int i = 0; i < targetRenderer.sharedMaterials.Length; i++)
        {
            // Empty material slots are skipped before GetTexture is called on them.
            if (targetRenderer.sharedMaterials[i] == null)
                continue;
            // Matches when any slot's texture under propertyName is the given texture asset.
            if (targetRenderer.sharedMaterials[i].GetTexture(propertyName) == targetTexture)
            {
                isContain = true;
                break;
            }

        }
        return isContain;
    }
    [ContextMenu("AddMaterialToExceptList")]
    public void AddMaterialToExceptList()
    {
        // AddRange does not skip entries already in the list, unlike the name lists.
        exceptMaterials.AddRange(GameObjectSelector.GetSelectedTypeObject<Material>());
    }
    [ContextMenu("AddMaterialToExpectList")]
    public void AddMaterialToExpectList()
    {
        expectMaterials.AddRange(GameObjectSelector.GetSelectedTypeObject<Material>());
    }
    [ContextMenu("AddTextureToExceptList")]
    public void AddTextureToExceptList()
    {
        exceptTextures.AddRange(GameObjectSelector.GetSelectedTypeObject<Texture>());
    }
    [ContextMenu("AddTextureToExpectList")]
    public void AddTextureToExpectList()
    {
        expectTextures.AddRange(GameObjectSelector.GetSelectedTypeObject<Texture>());
    }

}

/// <summary>
/// Tag tests use substring Contains like the name filter, so the except tag "Enemy" also removes
/// "EnemyBoss".
/// </summary>
public class SelectorTagAndLayerCondition : SelectorCondition
{
    public List<string> exceptTags = new List<string>();
    public List<string> expectTags = new List<string>();
    public LayerMask exceptLayers;
    public LayerMask expectLayers;
    public override void Reset()
    {
        base.Reset();
    }
    [ContextMenu("Cull Result")]
    public void CullResult()
    {
        if (targetSelector == null)
            return;
        ExtensityMethodLibrary.ExtensityMethod.ClearNullItem<Component>(ref targetSelector.results);
        for (int i = 0; i < exceptTags.Count; i++)
        {
            CullObjectByExceptTag(exceptTags[i]);
        }
        if (expectTags.Count > 0)
            CullObjectByExpectTag(expectTags);
        // A mask value of 0 means no layer is chosen, and the pass is skipped. Running it anyway
        // would remove every result in the expect pass.
        if (exceptLayers.value != 0)
            CullObjectByExceptLayer(exceptLayers);
        if (expectLayers.value != 0)
            CullObjectByExpectLayer(expectLayers);
    }
    void CullObjectByExceptTag(string exceptTag)
    {
        if (!string.IsNullOrEmpty(exceptTag))
        {
            for (int i = 0; i < targetSelector.results.Count; i++)
            {
                if (targetSelector.results[i].tag.Contains(exceptTag))
                {
                    targetSelector.results.RemoveAt(i);
                    i--;
                }
            }
        }
    }
    void CullObjectByExpectTag(List<string> expectTags)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            bool isOutOfExpectList = true;
            for (int j = 0; j < expectTags.Count; j++)
            {

                // An item is kept when its tag contains any of the listed strings.
                if (targetSelector.results[i].tag.Contains(expectTags[j]))
                {
                    isOutOfExpectList = false;
                    break;
                }
            }
            if (isOutOfExpectList)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    void CullObjectByExceptLayer(LayerMask exceptLayer)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // Removes results on any layer set in the mask. For example, a mask with bits 0 and 8
            // removes objects on layer 0 and layer 8.
            if (IsInLayerMask(targetSelector.results[i].gameObject, exceptLayer))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    void CullObjectByExpectLayer(LayerMask expectLayer)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // Only results whose layer is set in the mask survive.
            if (!IsInLayerMask(targetSelector.results[i].gameObject, expectLayer))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    public bool IsInLayerMask(GameObject obj, LayerMask layerMask)
    {
        // Turns the layer index into its bit, so layer 8 gives 256. A nonzero AND with the mask
        // means the layer is in it.
        int objLayerMark = 1 << obj.layer;
        return (layerMask.value & objLayerMark) > 0;
    }

}
/// <summary>
/// Results are cast as Text, the type this Reset sets. Fonts are compared by object identity.
/// </summary>
public class SelectorTextCondition : SelectorCondition
{
    public List<Font> exceptFonts = new List<Font>();
    public List<Font> expectFonts = new List<Font>();
    public override void Reset()
    {
        base.Reset();
        targetSelector.targetTypeName = "Text";
    }
    [ContextMenu("Cull Result")]
    public void CullResult()
    {
        if (targetSelector == null)
            return;
        ExtensityMethodLibrary.ExtensityMethod.ClearNullItem<Component>(ref targetSelector.results);
        for (int i = 0; i < exceptFonts.Count; i++)
        {
            CullObjectByExceptFont(exceptFonts[i]);
        }
        if (expectFonts.Count > 0)
            CullObjectByExpectFont(expectFonts);
    }
    void CullObjectByExceptFont(Font exceptFont)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            if ((targetSelector.results[i] as Text).font == exceptFont)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    void CullObjectByExpectFont(List<Font> expectFontList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            var cacheSelectText = (targetSelector.results[i] as Text);
            bool isOutOfExpectList = true;
            for (int j = 0; j < expectFontList.Count; j++)
            {
                if (cacheSelectText.font == expectFontList[j])
                {
                    isOutOfExpectList = false;
                    break;
                }
            }
            if (isOutOfExpectList)
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    [ContextMenu("AddToExceptSpriteList")]
    public void AddToExceptSpriteList()
    {
        exceptFonts.AddRange(GameObjectSelector.GetSelectedTypeObject<Font>());
    }
    [ContextMenu("AddToExpectSpriteList")]
    public void AddToExpectSpriteList()
    {
        expectFonts.AddRange(GameObjectSelector.GetSelectedTypeObject<Font>());
    }
}


/// <summary>
/// Removes results whose chosen local position, Euler rotation or scale component fails the
/// comparison with targetValue under flag. Each menu item runs one axis once, and repeated items
/// narrow the list further.
/// </summary>
public class SelectorTransformCondition : SelectorCondition
{
    public float targetValue = 0;
    /// <summary>
    /// A value of 0 keeps values equal to targetValue, 1 keeps greater ones and -1 keeps smaller
    /// ones. Any other value matches nothing, so that pass removes every result.
    /// </summary>
    public int flag = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    [ContextMenu("CullTranformLocalPositionX")]
    public void CullTranformLocalPositionX()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // For example, with targetValue 0 and flag 1, an x of 2.5 stays while x values of 0
            // and -1 are removed.
            if (!CompareFloat(targetSelector.results[i].transform.localPosition.x, targetValue, flag))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalPositionY")]
    public void CullTranformLocalPositionY()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            if (!CompareFloat(targetSelector.results[i].transform.localPosition.y, targetValue, flag))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalPositionZ")]
    public void CullTranformLocalPositionZ()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            if (!CompareFloat(targetSelector.results[i].transform.localPosition.z, targetValue, flag))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalRotationX")]
    public void CullTranformLocalRotationX()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // Euler angles fall in 0 to 360, so -90 shows up as 270.
            if (!CompareFloat(targetSelector.results[i].transform.localEulerAngles.x, targetValue, flag))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalRotationY")]
    public void CullTranformLocalRotationY()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            if (!CompareFloat(targetSelector.results[i].transform.localEulerAngles.y, targetValue, flag))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalRotationZ")]
    public void CullTranformLocalRotationZ()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            if (!CompareFloat(targetSelector.results[i].transform.localEulerAngles.z, targetValue, flag))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalScaleX")]
    public void CullTranformLocalScaleX()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            // Scale is local, so a parent's scale does not affect the test.
            if (!CompareFloat(targetSelector.results[i].transform.localScale.x, targetValue, flag))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalScaleY")]
    public void CullTranformLocalScaleY()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            if (!CompareFloat(targetSelector.results[i].transform.localScale.y, targetValue, flag))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    [ContextMenu("CullTranformLocalScaleZ")]
    public void CullTranformLocalScaleZ()
    {
        for (int i = 0; i < targetSelector.results.Count; i++)
        {
            if (!CompareFloat(targetSelector.results[i].transform.localScale.z, targetValue, flag))
            {
                targetSelector.results.RemoveAt(i);
                i--;
            }
        }
    }
    public bool CompareFloat(float a,float b,int flag)
    {
        bool isMatch = false;
        if (flag == 0)
        {
            // Equality is exact, so a value stored as 0.9999999 that the Inspector rounds to 1
            // does not match 1.
            if (a == b)
                isMatch = true;
        }
        else if(flag == 1)
        {
            if (a > b)
                isMatch = true;
        }
        else if(flag == -1)
        {
            if (a < b)
                isMatch = true;
        }
        return isMatch;
    }

}
