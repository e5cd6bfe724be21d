/*
 * Keeps a race track's sections in order. In the editor it collects the child sections sorted by
 * numeric name, links each to its neighbours in a closed ring and totals their lengths. At race
 * start Initalize records the direction and walks the ring from sections[0] with Next, giving each
 * section its running distance. The editor step must come first, because the walk needs the links.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// 这个section管理类是游戏和编辑器共同维护
public class WMSectionManager : MonoBehaviour
{
	//所有section都要遵循顺序名字
	//编辑器维护
	public WMSection[] sections; //道路块
	public float roadLength; //当前的总共道路长度

	//当前游戏的状态
    public bool racingReverse = false;

    /// <summary>
    /// 这个只在编辑场景里面使用，用来初始化开始点
    /// </summary>
    public void Editor_InitializeFromInspector()
    {
        //排序
        sections = GetSortedComponentsInChildren(gameObject);

        //初始化
        int nsection = sections.Length;

        //获取前后块
	    for(int i=1; i<nsection-1; ++i)
	    {
	        // Interior sections only. Both ends are linked below so the ring closes, which needs
	        // at least two sections, since sections[1] is read.
	        sections[i].Editor_IntializeFromInspector(this, sections[i - 1], sections[i + 1]);
	    }
        //处理头尾
        sections[0].Editor_IntializeFromInspector(this,
            sections[nsection - 1], sections[1]);
        sections[nsection - 1].Editor_IntializeFromInspector(this,
            sections[nsection - 2], sections[0]);

        //获取总长度
	    roadLength = 0;
        for (int i = 0; i < nsection; ++i)
        {
            roadLength += sections[i].length;
        }
    }
        
	public WMSection GetSection(int index)
	{
	    return sections[index];
	}

	public static WMSection[] GetSortedComponentsInChildren(GameObject root)
	{
		var list = new List<Component>(root.GetComponentsInChildren<WMSection>());
		var sorted = list.ConvertAll<WMSection>(ConvertToSection);
		sorted.Sort(CompareByName);
		return sorted.ToArray();
	}
	
	public void Initalize(bool racingReverse)
	{
        this.racingReverse = racingReverse;
        
		var section = sections[0];
		section.distance = 0;
        section.Initialize();
		
		// The walk stops when it returns to sections[0]. Going forward with lengths 10, 20 and 30,
		// the distances become 0, 10 and 30.
		for (var bros = section.Next; bros != section; bros = bros.Next)
        {
            bros.Initialize();
            bros.distance = bros.Prev.distance + bros.Prev.length;
        }
	}

	private static WMSection ConvertToSection(Component component)
	{
		return (WMSection)component;
	}

	//按名字中的序号排序
	private static int CompareByName(WMSection a, WMSection b)
	{
		// Names must parse as integers, or Convert.ToInt32 throws. Numeric order puts "3" before
		// "12", unlike string order.
		return Convert.ToInt32(a.name).CompareTo(Convert.ToInt32(b.name));
	}

    public int SectionCount
    {
        get { return sections.Length; }
    }
    public WMSection StartSection
    {
        get { return sections[0]; }
    }
}
