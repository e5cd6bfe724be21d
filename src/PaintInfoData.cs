/// <summary>
/// Paints by car id: datas[carId] holds that car's paints, the free one first. Shop good 47 is free,
/// 48 and 49 are bought with coins.
/// </summary>
public class PaintInfoData
{
	/// <summary>
	/// Every paint of every car, scanned row by row by PaintInfoManager. Row 0 holds three paints
	/// and each of the other fifteen rows holds one, so there are 18 paints in all. The first
	/// argument runs from 0 to 17 with no repeats, and the third equals the row's index. The GIDs
	/// run from 42001 to 42018, each used once, so GetPaintIdByGid matches at most one paint; when
	/// a GID matches none, it falls back to the paint at datas[0][0], whose id is 0. The last
	/// argument is the shop good. It is 47 for the first paint of every row, and 48 and 49 appear
	/// only on car 0's other two paints. GetUnlockedPaints and GetUnlockedPaintsWealth visit the
	/// paints in this same order.
	/// </summary>
	public static readonly PaintInfo[][] datas = {
		new PaintInfo[] {
			new PaintInfo(0, 42001, 0, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47),
			new PaintInfo(1, 42002, 0, 741, 220, 30, 30, 230, 40, 40, 150, 20, 20, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 48),
			new PaintInfo(2, 42003, 0, 742, 30, 80, 220, 40, 90, 230, 20, 50, 150, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 49)
		},
		new PaintInfo[] { new PaintInfo(3, 42004, 1, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(4, 42005, 2, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(5, 42006, 3, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(6, 42007, 4, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(7, 42008, 5, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(8, 42009, 6, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(9, 42010, 7, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(10, 42011, 8, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(11, 42012, 9, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(12, 42013, 10, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(13, 42014, 11, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(14, 42015, 12, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(15, 42016, 13, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(16, 42017, 14, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) },
		new PaintInfo[] { new PaintInfo(17, 42018, 15, 740, 255, 255, 255, 240, 240, 240, 200, 200, 200, "MatelPic01", 40, 40, 40, 20, 20, 20, "GlassPic01", 47) }
	};
}
