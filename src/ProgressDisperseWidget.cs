/*
 * Segmented level bar. ResetLayout rebuilds a row of background sprites, one per level, evenly
 * spaced across a total width. SetValue paints the segments up to the given level with the
 * foreground sprite and shows a localized caption picked from showArray. ResetLayout must run
 * before SetValue.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProgressDisperseWidget : AbstractWidget
{
    private int fullLevel;
    private int space;
    private int widthTotal;
    private int widthItem;
    private int[] showArray;

    public UIAtlas atlas;
    public string imgBackground;
    public string imgForeground;
    public UILabel labelItem;
    public UILabel labelValue;
    public GameObject parentProgress;
    private List<UISprite> itemList = new List<UISprite>();

    private void Awake()
    {
        this.AdaptView();
    }

    public void Init(string itemStr)
    {
        this.SetLabelItem(itemStr);
    }

    public void ResetLayout(int fullLevel, int space, int widthTotal, int[] showArray, int? fixFullLevel)
    {
        // fixFullLevel lets the segment width be computed for a different count than the number of
        // segments created. For example, widthTotal 500, space 10 and 5 levels give (500 - 40) / 5
        // = 92 pixels each, and integer division drops any remainder.
        int realFullLevel = fixFullLevel.HasValue ? fixFullLevel.Value : fullLevel;
        this.fullLevel = fullLevel;
        this.space = space;
        this.widthTotal = widthTotal;
        this.widthItem = (this.widthTotal - this.space * (realFullLevel - 1)) / realFullLevel;
        this.showArray = showArray;

        // Old segments are destroyed before new ones are created, so repeated layouts do not stack
        // sprites.
        foreach (UISprite sprite in this.itemList)
        {
            MonoBehaviour.DestroyObject(sprite.gameObject);
        }
        this.itemList = new List<UISprite>();

        for (int i = 0; i < fullLevel; i++)
        {
            UISprite item = NGUITools.AddSprite(parentProgress, atlas, imgBackground);
            item.type = UIBasicSprite.Type.Sliced;
            item.pivot = UIWidget.Pivot.Left;
            item.transform.localPosition = new Vector3(i * (this.widthItem + this.space), 0, 0);
            item.depth = 15;
            item.width = this.widthItem;
            item.height = atlas.GetSprite(imgBackground).height;
            this.itemList.Add(item);
        }
    }

    public void SetLabelItem(string str)
    {
        this.labelItem.text = str;
    }

    public void SetValue(int val)
    {
        // val is a zero-based level index, so val 2 paints segments 0 to 2; segments painted by an
        // earlier, larger value are not set back to the background.
        for (int i = 0; i < val + 1; i++) {
            this.itemList[i].spriteName = this.imgForeground;
        }
        // showArray maps each level index to an i18n string id.
        this.labelValue.text = i18n.GetString(this.showArray[val]);
    }

    public override void Start()
    {
    }
}
