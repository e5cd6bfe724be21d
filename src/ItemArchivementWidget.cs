using UnityEngine;

/// <summary>
/// One rank of the archivement list: its medal, name and skill point threshold, in a column 120 apart.
/// </summary>
public class ItemArchivementWidget : AbstractWidget
{
	public UISprite imgIcon;
	public UILabel labelName;
	public UILabel labelSkillPoint;

	public static ItemArchivementWidget Create(GameObject parent, int index)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemArchivement"));
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(0f, -120f * index, 0f);
		go.transform.localScale = Vector3.one;
		ItemArchivementWidget item = go.GetComponent<ItemArchivementWidget>();
		ArchiveInfo info = ArchiveInfoData.datas[index];
		item.imgIcon.spriteName = info.Icon;
		item.labelName.text = info.ArchiveName;
		item.labelSkillPoint.text = info.SkillPoint.ToString();
		return item;
	}
}
