/** 波打ち動作の種類 */
public enum eMoveMethod {
	/** x≠0,y=0の場合はx、x=0,y≠0の場合はy、x≠0,y≠0の場合はxyで波打つ */
	LeftRight,
	/** x=y(=0を除く)の場合xy */
	UpDown,
	/// <summary>
	/// Values are implicit, so inserting a member renumbers every later one.
	/// </summary>
	CircularXY_Clockwise,
	CircularXY_CounterClockwise,
	CircularXZ_Clockwise,
	CircularXZ_CounterClockwise,
	CircularYZ_Clockwise,
	CircularYZ_CounterClockwise,
};
