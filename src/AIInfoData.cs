/// <summary>
/// The opponents of each level, one group a level, keyed by the LevelId of the group's first entry.
/// Arguments: id, GID, level id, AI level, car id, paint id, group, compensate, rotate, N2O, rhythm,
/// crush, block, unfollow, top speed, seconds to 100 km/h.
/// </summary>
public class AIInfoData
{
	/// <summary>
	/// Fifteen groups of three, so datas[n] holds the opponents of LevelId n and entry k of group n
	/// has id 3n + k and GID 20001 + id. Inside a group the slots repeat car 0, 1, 2 with paint 0,
	/// 3, 4, group 2, 2, 1 and rhythm Stale, Surpass, Stale, and top speed rises 5 km/h a slot.
	/// From group to group the speeds start 5 km/h higher, the AI level is n / 2, N2O is n / 4 + 1
	/// and the 0 to 100 time is 9 - n / 3. For example, datas[4][1] is id 13, GID 20014, AI level
	/// 2, N2O 2, 175 km/h, 8 s.
	/// </summary>
	public static readonly AIInfo[][] datas = {
		new AIInfo[] {
			new AIInfo(0, 20001, 0, 0, 0, 0, 2, 0, 10, 1, "Stale", 0, 0, 0, 150, 9),
			new AIInfo(1, 20002, 0, 0, 1, 3, 2, 0, 10, 1, "Surpass", 0, 0, 0, 155, 9),
			new AIInfo(2, 20003, 0, 0, 2, 4, 1, 0, 10, 1, "Stale", 0, 0, 0, 160, 9) },
		new AIInfo[] {
			new AIInfo(3, 20004, 1, 0, 0, 0, 2, 0, 10, 1, "Stale", 0, 0, 0, 155, 9),
			new AIInfo(4, 20005, 1, 0, 1, 3, 2, 0, 10, 1, "Surpass", 0, 0, 0, 160, 9),
			new AIInfo(5, 20006, 1, 0, 2, 4, 1, 0, 10, 1, "Stale", 0, 0, 0, 165, 9) },
		new AIInfo[] {
			new AIInfo(6, 20007, 2, 1, 0, 0, 2, 0, 10, 1, "Stale", 0, 0, 0, 160, 9),
			new AIInfo(7, 20008, 2, 1, 1, 3, 2, 0, 10, 1, "Surpass", 0, 0, 0, 165, 9),
			new AIInfo(8, 20009, 2, 1, 2, 4, 1, 0, 10, 1, "Stale", 0, 0, 0, 170, 9) },
		new AIInfo[] {
			new AIInfo(9, 20010, 3, 1, 0, 0, 2, 0, 10, 1, "Stale", 0, 0, 0, 165, 8),
			new AIInfo(10, 20011, 3, 1, 1, 3, 2, 0, 10, 1, "Surpass", 0, 0, 0, 170, 8),
			new AIInfo(11, 20012, 3, 1, 2, 4, 1, 0, 10, 1, "Stale", 0, 0, 0, 175, 8) },
		new AIInfo[] {
			new AIInfo(12, 20013, 4, 2, 0, 0, 2, 0, 10, 2, "Stale", 0, 0, 0, 170, 8),
			new AIInfo(13, 20014, 4, 2, 1, 3, 2, 0, 10, 2, "Surpass", 0, 0, 0, 175, 8),
			new AIInfo(14, 20015, 4, 2, 2, 4, 1, 0, 10, 2, "Stale", 0, 0, 0, 180, 8) },
		new AIInfo[] {
			new AIInfo(15, 20016, 5, 2, 0, 0, 2, 0, 10, 2, "Stale", 0, 0, 0, 175, 8),
			new AIInfo(16, 20017, 5, 2, 1, 3, 2, 0, 10, 2, "Surpass", 0, 0, 0, 180, 8),
			new AIInfo(17, 20018, 5, 2, 2, 4, 1, 0, 10, 2, "Stale", 0, 0, 0, 185, 8) },
		new AIInfo[] {
			new AIInfo(18, 20019, 6, 3, 0, 0, 2, 0, 10, 2, "Stale", 0, 0, 0, 180, 7),
			new AIInfo(19, 20020, 6, 3, 1, 3, 2, 0, 10, 2, "Surpass", 0, 0, 0, 185, 7),
			new AIInfo(20, 20021, 6, 3, 2, 4, 1, 0, 10, 2, "Stale", 0, 0, 0, 190, 7) },
		new AIInfo[] {
			new AIInfo(21, 20022, 7, 3, 0, 0, 2, 0, 10, 2, "Stale", 0, 0, 0, 185, 7),
			new AIInfo(22, 20023, 7, 3, 1, 3, 2, 0, 10, 2, "Surpass", 0, 0, 0, 190, 7),
			new AIInfo(23, 20024, 7, 3, 2, 4, 1, 0, 10, 2, "Stale", 0, 0, 0, 195, 7) },
		new AIInfo[] {
			new AIInfo(24, 20025, 8, 4, 0, 0, 2, 0, 10, 3, "Stale", 0, 0, 0, 190, 7),
			new AIInfo(25, 20026, 8, 4, 1, 3, 2, 0, 10, 3, "Surpass", 0, 0, 0, 195, 7),
			new AIInfo(26, 20027, 8, 4, 2, 4, 1, 0, 10, 3, "Stale", 0, 0, 0, 200, 7) },
		new AIInfo[] {
			new AIInfo(27, 20028, 9, 4, 0, 0, 2, 0, 10, 3, "Stale", 0, 0, 0, 195, 6),
			new AIInfo(28, 20029, 9, 4, 1, 3, 2, 0, 10, 3, "Surpass", 0, 0, 0, 200, 6),
			new AIInfo(29, 20030, 9, 4, 2, 4, 1, 0, 10, 3, "Stale", 0, 0, 0, 205, 6) },
		new AIInfo[] {
			new AIInfo(30, 20031, 10, 5, 0, 0, 2, 0, 10, 3, "Stale", 0, 0, 0, 200, 6),
			new AIInfo(31, 20032, 10, 5, 1, 3, 2, 0, 10, 3, "Surpass", 0, 0, 0, 205, 6),
			new AIInfo(32, 20033, 10, 5, 2, 4, 1, 0, 10, 3, "Stale", 0, 0, 0, 210, 6) },
		new AIInfo[] {
			new AIInfo(33, 20034, 11, 5, 0, 0, 2, 0, 10, 3, "Stale", 0, 0, 0, 205, 6),
			new AIInfo(34, 20035, 11, 5, 1, 3, 2, 0, 10, 3, "Surpass", 0, 0, 0, 210, 6),
			new AIInfo(35, 20036, 11, 5, 2, 4, 1, 0, 10, 3, "Stale", 0, 0, 0, 215, 6) },
		new AIInfo[] {
			new AIInfo(36, 20037, 12, 6, 0, 0, 2, 0, 10, 4, "Stale", 0, 0, 0, 210, 5),
			new AIInfo(37, 20038, 12, 6, 1, 3, 2, 0, 10, 4, "Surpass", 0, 0, 0, 215, 5),
			new AIInfo(38, 20039, 12, 6, 2, 4, 1, 0, 10, 4, "Stale", 0, 0, 0, 220, 5) },
		new AIInfo[] {
			new AIInfo(39, 20040, 13, 6, 0, 0, 2, 0, 10, 4, "Stale", 0, 0, 0, 215, 5),
			new AIInfo(40, 20041, 13, 6, 1, 3, 2, 0, 10, 4, "Surpass", 0, 0, 0, 220, 5),
			new AIInfo(41, 20042, 13, 6, 2, 4, 1, 0, 10, 4, "Stale", 0, 0, 0, 225, 5) },
		new AIInfo[] {
			new AIInfo(42, 20043, 14, 7, 0, 0, 2, 0, 10, 4, "Stale", 0, 0, 0, 220, 5),
			new AIInfo(43, 20044, 14, 7, 1, 3, 2, 0, 10, 4, "Surpass", 0, 0, 0, 225, 5),
			new AIInfo(44, 20045, 14, 7, 2, 4, 1, 0, 10, 4, "Stale", 0, 0, 0, 230, 5) }
	};
}
