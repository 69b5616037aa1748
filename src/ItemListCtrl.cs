/*
 * Rebuilds a horizontal row of item buttons from item records by cloning a hidden template, one
 * clone per record; Garage.FreashPage drives it for each part list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GameDataEditor;

public class ItemListCtrl : MonoBehaviour {
    public RectTransform plane;
    public GameObject copyobj;
    public List<GameObject> list = new List<GameObject>();
    public float InitX = 50,dis = 59.5f;

	void Start () {
        copyobj.SetActive(false);
    }

    /// <summary>
    /// Destroys the old clones first. It then sizes the panel at 100 units per item and places
    /// clone i at InitX + i * dis; the third clone lands at 50 + 2 × 59.5 = 169.
    /// </summary>
    public void CreatList(List<GDEItemData> datas) {
        foreach (GameObject item in list)
        {
            Destroy(item);
        }
        list = new List<GameObject>();
        plane.sizeDelta = new Vector2(datas.Count*100,100);
        for (int i = 0; i < datas.Count; i++) {
            GameObject item = Instantiate(copyobj);
            item.transform.SetParent(plane);
            item.transform.localScale = Vector3.one;
            item.SetActive(true);
            item.GetComponent<RectTransform>().anchoredPosition = new Vector2(InitX + i * dis,0);
            item.GetComponent<ItemBuyButton>().LoadData(datas[i]);
            list.Add(item);
        }
    }
}
