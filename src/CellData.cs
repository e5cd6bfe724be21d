/// <summary>
/// One cell of an online table: its text and, for icon cells, the sprite and its atlas.
/// </summary>
public class CellData
{
	public UIAtlas atlas;
	public string spriteName;
	public object value;

	public CellData(UIAtlas atlas, string spriteName, object value)
	{
		this.atlas = atlas;
		this.spriteName = spriteName;
		this.value = value;
	}
}
